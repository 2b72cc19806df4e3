/*
 * Navigation modes as single bits from None 0x1 to NotScheduledPunchAttempt 0x20000, plus aliases
 * and OR-combined composites. The enum has no [Flags] attribute, so ToString of a combination
 * prints a number unless it matches a named member.
 */
namespace PC600.Infrastructure.Constants
{
    public enum NavigationType
    {
        /// <summary>
        /// None is 0x0001, not 0, so default(NavigationType) matches no member.
        /// </summary>
        None = 0x0001,
        Employee = 0x0002,
        EmployeePINRegistration = 0x0004,
        EmployeeBadgeSwipe = 0x0008,
        Supervisor = 0x0010,
        SupervisorOverriding = 0x0020,
        Administrator = 0x0040,
        ViewTotals = 0x0080,
        Departments = 0x0100,
        Amounts = 0x0200,
        Enroll = 0x0400,
        FingerprintRegistration = 0x0800,
        FaceRegistration = 0x1000,
        StickyPIN_Mask = 0x2000,
        AdminRead_Mask = 0x4000,
        DeviceSupervisor = 0x8000,
        LockView = 0x10000,
        NotScheduledPunchAttempt = 0x20000,
        PIN_Mask = Supervisor,
        EmployeeLockPIN = PIN_Mask,
        DoPunch = Employee,
        PunchBoundary = DoPunch,
        RetryPunchIfFailed = DoPunch,
        PunchNotPerformed = DoPunch,
        /// <summary>
        /// Management = 0x10 | 0x02 = 0x12; HomeLeft aliases it.
        /// </summary>
        Management = PIN_Mask | DoPunch,
        HomeLeft = Management,
        /// <summary>
        /// PIN_Punch = 0x10 | 0x02 | 0x2000 = 0x2012; Default and HomeFull alias it.
        /// </summary>
        PIN_Punch = PIN_Mask | DoPunch | StickyPIN_Mask,
        Default = PIN_Punch,
        HomeFull = PIN_Punch,
        /// <summary>
        /// BadgePunch = 0x10 | 0x02 | 0x08 = 0x1A.
        /// </summary>
        BadgePunch = PIN_Mask | DoPunch | EmployeeBadgeSwipe,
        Supervisor_Punch = DeviceSupervisor,
        ManageEmployee = DeviceSupervisor,
        ShowEmployeeAdminView = DeviceSupervisor,
        DeviceAdministrator = Administrator,
        Admin_Punch = Administrator,
        AdministerEmployee = Administrator,
        Jump = Administrator,
        SupervisorPIN = SupervisorOverriding,
        OverrideDown_Punch = SupervisorOverriding,
        EmployeeLockFingerprint = FingerprintRegistration,
        Totals = ViewTotals,
        PublicMenu = None,
        Deactivate = None,
        QualifiesForSupervisorMode = None
    }
}

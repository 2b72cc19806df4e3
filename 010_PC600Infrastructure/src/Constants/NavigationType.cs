namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Screen flows. Each value is a separate bit.
    /// </summary>
    public enum NavigationType
    {
        /// <summary>
        /// None is 0x0001, not zero.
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
    }
}

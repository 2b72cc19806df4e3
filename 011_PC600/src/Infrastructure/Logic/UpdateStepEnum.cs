/*
 * Lists the stages of an update; values count up from zero in declaration order, so inserting or
 * reordering members shifts every later value.
 */
namespace PC600.Infrastructure.Logic
{
    public enum UpdateStepEnum
    {
        /// <summary>
        /// CacheEmpData is pinned to 0, and the members run up to FingerTemplates at 23.
        /// </summary>
        CacheEmpData = 0,
        SystemInfo,
        AudioCues,
        Benefits,
        Company,
        DayOfWeek,
        Messages,
        MessageRanges,
        SupervisorOverrideCodes,
        TransactionTypes,
        Departments,
        EmployeeClasses,
        EmployeeTypes,
        Environments,
        Payclasses,
        Employees,
        SupervisedEmployees,
        CustomMessages,
        EmployeeAllowedDepartments,
        EmployeeBenefits,
        EnvironmentMessageRanges,
        Lockouts,
        WorkedHours,
        FingerTemplates
    }
}

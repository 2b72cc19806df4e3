namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Reasons shown on the error screen. The explicit numbers keep each value fixed.
    /// </summary>
    public enum StopUserErrorType
    {
        NotFound = 0,
        PINDuplicate = 1,
        BadgeDuplicate = 2,
        EmployeeMax = 3,
        DepartmentTransferDuplicate = 4,
        PunchDuplicateAsEmployee = 5,
        PunchDuplicateAsSupervisor = 6
    }
}

/*
 * Error kinds used as INotFoundPresenter's DisplayMode, with explicit values 0 to 9 and many
 * aliases.
 */
namespace PC600.Infrastructure.Constants
{
    public enum StopUserErrorType
    {
        NotFound = 0,
        PINDuplicate = 1,
        BadgeDuplicate = 2,
        EmployeeMax = 3,
        DepartmentTransferDuplicate = 4,
        PunchDuplicateAsEmployee = 5,
        PunchDuplicateAsSupervisor = 6,
        /// <summary>
        /// Aliases share values, so UserInfoNotFound, JobCodeNotFound and NotFound can't be told
        /// apart once stored, and a switch can hold only one of them as a case.
        /// </summary>
        UserInfoNotFound = NotFound,
        JobCodeNotFound = NotFound,
        DuplicatePIN = PINDuplicate,
        PINAssignedToAnotherEmployee = PINDuplicate,
        WRONG_PIN = PINDuplicate,
        DuplicateBadge = BadgeDuplicate,
        BadgeAssignedToAnotherEmployee = BadgeDuplicate,
        WRONG_BADGE = BadgeDuplicate,
        MaxEmployeesReached = EmployeeMax,
        DuplicateDepartmentTransfer = DepartmentTransferDuplicate,
        IllegalRepunch = DepartmentTransferDuplicate,
        DuplicatePunch = PunchDuplicateAsEmployee,
        AddedAsDuplicate = PunchDuplicateAsEmployee,
        WRONG_SUPER_PUNCH = PunchDuplicateAsSupervisor,
        DupedAlreadyExists = 7,
        WRONG_CORRECT = DupedAlreadyExists,
        WRONG_SUPER_PIN = 8,
        /// <summary>
        /// MAX_ERROR (9) is the highest value.
        /// </summary>
        MAX_ERROR = 9
    }
}

/*
 * Employee error result codes 0 to 7, with many aliases sharing those values.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Values are sequential codes, not single bits: under [Flags], DuplicateBadge (3) contains the
    /// Unspecified (1) and DuplicatePIN (2) bits, so test them with equality rather than HasFlag.
    /// </summary>
    [Flags]
    public enum EmployeeErrorType
    {
        Success = 0x00,
        Unspecified = 0x01,
        DuplicatePIN = 0x02,
        DuplicateBadge = 0x03,
        DuplicateGuid = 0x04,
        MaxEmployees = 0x05,
        NullGuid = 0x06,
        None = Success,
        PIN = DuplicatePIN,
        BadgeNumber = DuplicateBadge,
        GUID = DuplicateGuid,
        MaximumEmployees = MaxEmployees,
        DatabaseError = 0x07,
        NONE = Success,
        NONFATAL = Unspecified,
        NotUniquePin = DuplicatePIN,
        NotUniqueBadge = DuplicateBadge,
        NoError = Success,
        DuplicateAuthValue = DuplicatePIN,
        DuplicateCard = DuplicateBadge,
        LocksConflict = DuplicateBadge,
        DuplicateAlreadyExists = DuplicateGuid
    }
}

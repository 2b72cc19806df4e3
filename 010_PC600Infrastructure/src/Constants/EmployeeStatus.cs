/*
 * Status bit flags Active 1, Inactive 2 and New 4; no member is 0, so an empty value has no name.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    [Flags]
    public enum EmployeeStatus
    {
        Active = 0x01,
        Inactive = 0x02,
        New = 0x04
    }
}

/*
 * Lockout flags In 1, Out 2, Host 4 and Punch 8, with aliases; no member is 0.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    [Flags]
    public enum LockoutType
    {
        In = 0x01,
        Out = 0x02,
        IN = In,
        OUT = Out,
        Start = In,
        End = Out,
        Host = 0x04,
        Punch = 0x08,
    }
}

using System;

namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Punch directions that a lockout can block.
    /// </summary>
    [Flags]
    public enum LockoutType
    {
        In = 0x01,
        Out = 0x02,
    }
}

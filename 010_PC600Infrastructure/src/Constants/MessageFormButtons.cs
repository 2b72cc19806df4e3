using System;

namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Button sets available in a message dialog.
    /// </summary>
    [Flags]
    public enum MessageFormButtons
    {
        None = 0x00,
        YesNo = 0x01,
        Cancel = 0x02,
        OK = 0x03,
    }
}

/*
 * Button-set codes; under [Flags], OK (3) contains both the No (1) and Cancel (2) bits.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    [Flags]
    public enum ButtonTypes
    {
        Yes = 0x00,
        No = 0x01,
        Cancel = 0x02,
        OK = 0x03,
        OKCancel = Cancel
    }
}

/*
 * Button layouts; under [Flags], OK (3) holds the YesNo (1) and Cancel (2) bits, and OKCancel,
 * Ignore and others alias it.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    [Flags]
    public enum MessageFormButtons
    {
        None = 0x00,
        YesNo = 0x01,
        Cancel = 0x02,
        OK = 0x03,
        Ok = OK,
        DisplayOk = OK,
        DisplayOkSrc = OK,
        OKCancel = OK,
        Ignore = OK,
        BackToForm = OK,
        DisplayYesNo = YesNo,
        ContinueCancel = Cancel,
        Blank = None
    }
}

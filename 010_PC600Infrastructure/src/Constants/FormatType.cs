/*
 * Regional format codes with aliases; under [Flags], English is 0, so HasFlag(English) is true for
 * every value.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    [Flags]
    public enum FormatType
    {
        English = 0x00,
        Spanish = 0x01,
        FrenchCanada = 0x02,
        US = English,
        Mexico = Spanish,
        NorthAmerica = FrenchCanada
    }
}

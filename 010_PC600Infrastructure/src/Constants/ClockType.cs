/*
 * Two time display formats, Regular (0) and TwentyFourHour (1), with many aliases. Because aliases
 * share values, a switch can list only one of them as a case, and ToString may return any alias
 * for a value.
 */
namespace PC600.Infrastructure.Constants
{
    public enum ClockType
    {
        Regular,
        TwentyFourHour,
        Clock12Hours = Regular,
        TwelveHour = Regular,
        Standard = Regular,
        Military = TwentyFourHour,
        TwelveHourClock = Regular,
        Clock12hr = Regular,
        FormatAmPm = Regular,
        Clock24hr = TwentyFourHour,
        C24 = TwentyFourHour,
        H24 = TwentyFourHour,
        FormatMilitary = TwentyFourHour,
        Analog = Regular
    }
}

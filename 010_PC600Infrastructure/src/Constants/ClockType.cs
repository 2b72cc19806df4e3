namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Chooses between 12-hour and 24-hour time display.
    /// </summary>
    public enum ClockType
    {
        Regular,
        TwentyFourHour,
        Clock12Hours = Regular,
        Military = TwentyFourHour
    }
}

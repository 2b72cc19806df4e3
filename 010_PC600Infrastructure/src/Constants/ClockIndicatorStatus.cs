namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// State shown by the clock's status indicator.
    /// </summary>
    public enum ClockIndicatorStatus
    {
        None,
        Ready,
        Success,
        Fail
    }
}

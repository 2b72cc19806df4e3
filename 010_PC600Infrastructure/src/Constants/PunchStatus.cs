namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Direction of the last punch. Offline is a separate state.
    /// </summary>
    public enum PunchStatus
    {
        In,
        Out,
        Offline
    }
}

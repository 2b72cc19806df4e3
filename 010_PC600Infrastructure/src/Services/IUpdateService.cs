namespace PC600.Infrastructure.Services
{
    /// <summary>
    /// Result of checking for software updates; ServerUnreachable means the check could not
    /// complete.
    /// </summary>
    public enum UpdateAvailableStatus
    {
        UpToDate,
        UpdateAvailable,
        ServerUnreachable,
        RebootRequired
    }
    public interface IUpdateService
    {
        UpdateAvailableStatus IsUpdateAvailable();
        void BeginUpdate();
        void Initialize();
    }
}

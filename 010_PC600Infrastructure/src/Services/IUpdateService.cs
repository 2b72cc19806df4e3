/*
 * Reports whether an update is available, begins an update, and initializes the service; the
 * status enum has alias names.
 */
namespace PC600.Infrastructure.Services
{
    public enum UpdateAvailableStatus
    {
        UpToDate,
        UpdateAvailable,
        ServerUnreachable,
        RebootRequired,
        /// <summary>
        /// Aliases share values with the first four members, for example Yes equals UpdateAvailable
        /// and No equals UpToDate, so a switch cannot list both names and ToString may return
        /// either.
        /// </summary>
        Yes = UpdateAvailable,
        UpdatesAvailable = UpdateAvailable,
        No = UpToDate,
        NoUpdatesAvailable = UpToDate,
        NotFound = ServerUnreachable,
        UpdateCheckFailure = ServerUnreachable
    }
    public interface IUpdateService
    {
        UpdateAvailableStatus IsUpdateAvailable();
        void BeginUpdate();
        void Initialize();
    }
}

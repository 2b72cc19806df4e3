/*
 * Outcome of an update check, whether from a USB folder or the update web service.
 */
namespace PC600.Infrastructure.Shared.Models
{
    public class UpdateCheckResult
    {
        public bool ConnectionError { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Stays null when the web check hits a connection error, so null means unknown rather than
        /// no.
        /// </summary>
        public bool? IsUpdateAvailable { get; set; }
        public bool IsThumbDriveUpdate { get; set; }
        public string FileName { get; set; }
        public string UpdatePath { get; set; }
        public bool SimulateFailure { get; set; }
    }
}

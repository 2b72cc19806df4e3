/*
 * Event topic names for the updater, each prefixed with "event:"; publisher and subscriber must
 * use the same constant for a match.
 */
namespace PC600.Updater.Constants
{
    public static class EventNames
    {
        public const string ViewChangeRequest = "event:ViewChangeRequest";
        public const string InstallStateChanged = "event:InstallStateChanged";
        public const string InstallSourceChanged = "event:InstallSourceChanged";
        public const string InstallError = "event:InstallError";
        public const string CopyProgress = "event:CopyProgress";
    }
}

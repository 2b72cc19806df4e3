namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Some constants used to synchronize events, access resources, etc
    /// for the PC600 application
    /// </summary>
    public static class SystemNames
    {

        /// <summary>
        /// Name of the event that indicates that the PC600 application should
        /// shutdown.
        /// </summary>
        public const string PC600ShutdownEvent = "PC600_SHUTDOWN_EVENT";

        /// <summary>
        /// Name of the event that indicates that the application is done starting.
        /// </summary>
        public const string PC600StartedEvent = "PC600_STARTED_EVENT";

        /// <summary>
        /// Name of the mutex that indicates that the PC600 application is running.
        /// </summary>
        public const string PC600RunningMutex = "PC600_RUNNING_MUTEX";

        /// <summary>
        /// Location of the PC600Updater application code
        /// </summary>
        public const string PC600UpdaterLocation = "\\FlashDisk\\Updater";

        /// <summary>
        /// "Application" for the updater - i.e. the name of the exe we will execute on run
        /// </summary>
        public const string PC600UpdaterApp = "PC600.Updater.exe";

        /// <summary>
        /// Key that we use to encrypt the connection to the PC600 - i.e. environmental password.
        /// </summary>
        public const string DatabasePassword = "DATABASE_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Location of the encrypted database file.
        /// </summary>
        public const string DatabaseLocation = "\\FlashDisk\\PC600.sdf";

        /// <summary>
        /// Location of temporary update files
        /// </summary>
        public const string UpdateFilesPath = "\\FlashDisk\\Files";

        /// <summary>
        /// Key name for RequestClick
        /// </summary>
        public const string RequestClick = "PC600_CLICK_EVENT";

        /// <summary>
        /// The file that we log unhandled exceptions to.
        /// </summary>
        public const string UnhandledExceptionFilename = "\\FlashDisk\\uhexception.txt";

        /// <summary>
        /// Returns the same folder as UpdateFilesPath. The path constants above are absolute
        /// Windows CE paths. Event and mutex names must match exactly in every process that opens
        /// them.
        /// </summary>
        public static string PC600UpdateTempFolder
        {
            get
            {
                return UpdateFilesPath;
            }
        }
    }
}

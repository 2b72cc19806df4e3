/*
 * Fixed paths, service addresses and codes used by the update and install code. IsTestMode chooses
 * between the live and test update service addresses each time UpdateServiceUri or
 * UpdateFileRootUri is read.
 */
namespace PC600.Infrastructure.Shared
{
    public static class UpdateConstants
    {
        /// <summary>
        /// A mutable static, so setting it affects every later read of the two Uri properties
        /// across the process.
        /// </summary>
        public static bool IsTestMode = false;

        /// <summary>
        /// Sent together with ApplicationCode to the update web service when UpdateHelper asks
        /// whether an update exists.
        /// </summary>
        public static int ProgramCode
        {
            get { return 1; }
        }

        public const string UpdateServiceUriString = @"http://www.swdistribution.example/UpdateWebService.asmx";
        public const string UpdateFileRootUriString = @"http://www.swdistribution.example/CT7X/Updates/";
        public static string UpdateServiceUri
        {
            get
            {
                if (IsTestMode)
                {
                    return UpdateTestServiceUriString;
                }
                else
                {
                    return UpdateServiceUriString;
                }
            }
        }
        public static string UpdateFileRootUri
        {
            get
            {
                if (IsTestMode)
                {
                    return UpdateTestFileRootUriString;
                }
                else
                {
                    return UpdateFileRootUriString;
                }
            }
        }

        public const string UpdateTestServiceUriString = @"http://www.test.swdistribution.example/UpdateWebService.asmx";
        public const string UpdateTestFileRootUriString = @"http://www.test.swdistribution.example/CT7X/Updates/";

        public const string BackupRoot = @"\FlashDisk\Backups\";
        /// <summary>
        /// Combined with BackupRoot this gives \FlashDisk\Backups\PC600.sdf.bak.
        /// </summary>
        public static string DatabaseBackupName = BackupRoot + @"PC600.sdf.bak";
        public static string AppBackupFolder = BackupRoot + @"PC600bak";
        public const string PC600IniFileName = @"\FlashDisk\PC600.ini";
        /// <summary>
        /// UpdateStartupApp rewrites every ini line that begins with this text.
        /// </summary>
        public const string AppNameHeader = "APP_NAME";
        public const string UpdaterAppPath = @"\FlashDisk\Updater\PC600.Updater.exe";
        public const string ClockAppPath = @"\FlashDisk\PC600\CT7X.Shell.exe";
        public const string AppConfigPath = @"\FlashDisk\PC600\CT7X.Shell.exe.config";
        public const string DatabaseSourceName = @"\FlashDisk\PC600.sdf";
        public const string AppSourceFolder = @"\FlashDisk\PC600";

        /// <summary>
        /// A USB folder counts as an update source only when it holds this file.
        /// </summary>
        public const string UpdateScriptFileName = @"UpdateScript.xml";

        /// <summary>
        /// 65536 bytes, that is 64 KiB.
        /// </summary>
        public const int DownloadBufferSize = 65536;
        public const int ApplicationCode = 11;
    }
}

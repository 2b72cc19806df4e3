namespace PC600.Infrastructure.Shared.Install
{
    /// <summary>
    /// Fixed paths and placeholder values for device information.
    /// </summary>
    public static class InstallConstants
    {
        /// <summary>
        /// Path for the Mfginfo file.
        /// </summary>
        internal const string MfgInfoPath = "\\FlashDisk\\boot\\mfginfo.dat";

        /// <summary>
        /// A default value for sysinfo data.
        /// </summary>
        public const string DefaultValue = "<unknown>";
    }
}

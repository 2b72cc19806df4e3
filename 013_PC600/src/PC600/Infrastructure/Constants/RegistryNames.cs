/*
 * Collects registry key paths and value names as shared constants, so every reader and writer of
 * these entries uses the same spelling.
 */
namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// Contains custom (non-Microsoft) names of registry keys and values.
    /// </summary>
    public static class RegistryNames
    {
        public const string PC600Key = @"Software\Ralnenex\PC600";
        public const string MicrosoftClockKey = @"Software\Microsoft\Clock";
        /// <summary>
        /// Unlike the two keys above, this path starts with its hive, so it fits APIs that take a
        /// full key path rather than a subkey opened under a root key.
        /// </summary>
        public const string MicrosoftVolumeKey = @"HKEY_CURRENT_USER\ControlPanel\Volume";
        public const string ResetRequestedValue = "ResetRequested";
        public const string LastRESTUpdateValue = "LastRESTUpdate";
        public const string LastWCFUpdateValue = "LastWCFUpdate";
        public const string AutoDSTValue = "AutoDST";
        public const string UpdateInProgressValue = "UpdateInProgress";
        public const string IdleScreenEnabledValue = "IdleScreenEnabled";
    }
}

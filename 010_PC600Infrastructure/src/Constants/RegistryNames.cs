/*
 * Registry key paths and value names as const strings. PC600Key and MicrosoftClockKey are subkey
 * paths without a hive, while MicrosoftVolumeKey starts with HKEY_CURRENT_USER, so it is a full
 * path and the other two must be opened under a root key.
 */
namespace PC600.Infrastructure.Constants
{
    public static class RegistryNames
    {
        public const string PC600Key = @"Software\Ralnenex\PC600";
        public const string MicrosoftClockKey = @"Software\Microsoft\Clock";
        public const string MicrosoftVolumeKey = @"HKEY_CURRENT_USER\ControlPanel\Volume";
        public const string ResetRequestedValue = "ResetRequested";
        public const string LastRESTUpdateValue = "LastRESTUpdate";
        public const string LastWCFUpdateValue = "LastWCFUpdate";
        public const string AutoDSTValue = "AutoDST";
        public const string UpdateInProgressValue = "UpdateInProgress";
        public const string IdleScreenEnabledValue = "IdleScreenEnabled";
    }
}

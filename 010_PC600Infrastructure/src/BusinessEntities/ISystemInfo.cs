/*
 * Entity contract holding the device-wide settings as one record: network addressing, timeouts,
 * display, audio, validation, relay and host-sync options. Each is a read-write property, so a
 * single object can be loaded, edited and saved as a whole.
 */
using System;

namespace PC600.Infrastructure.BusinessEntities
{
    public interface ISystemInfo : IEntity
    {
        string DatabaseVersion { get; set; }
        /// <summary>
        /// Plain int; casting it to an enum type does no range check, so out-of-range values pass
        /// through unchanged.
        /// </summary>
        int SupportedUserValidationTypes { get; set; }
        bool UseTips { get; set; }
        int GlobalEnvironmentID { get; set; }
        string DeviceSerialNumber { get; set; }
        int CommunicationMode { get; set; }
        bool Clock24Hour { get; set; }
        int TimeSyncMode { get; set; }
        string AdminPassword { get; set; }
        int Volume { get; set; }
        int PowerSaveMode { get; set; }
        bool DSTMode { get; set; }
        string TimeZone { get; set; }
        string IPAddress { get; set; }
        string HostIPAddress { get; set; }
        string Subnet { get; set; }
        string Gateway { get; set; }
        bool DHCPEnabled { get; set; }
        int MaxEmployees { get; set; }
        int DefaultScreenTimeout { get; set; }
        int ElevatedUserScreenTimeout { get; set; }
        int IdleMessageTimeout { get; set; }
        int AutoScrollInterval { get; set; }
        int DoublePunchRestrictionTime { get; set; }
        int DefaultHomeScreen { get; set; }
        int FingerprintValidationThreshold { get; set; }
        string LanguageCultureName { get; set; }
        int ProgramMemoryThreshhold { get; set; }
        int AmountDecimals { get; set; }
        bool UseTransfers { get; set; }
        int HostTimeout { get; set; }
        int IsAvailableTimeout { get; set; }
        int HostDataCheckInterval { get; set; }
        int MaxPunchAge { get; set; }
        /// <summary>
        /// Uses RelayMode, where Signal and LegacyValue2 share the value 2, so a stored 2 reads
        /// back under either name.
        /// </summary>
        PC600.Infrastructure.Constants.RelayMode RelayMode { get; set; }
        int SignalDuration { get; set; }
        bool IsHostedMode { get; set; }
        bool UseLiveResultMode { get; set; }
        string ModelNumber { get; set; }
        /// <summary>
        /// Nullable, so an unset value is null rather than DateTime.MinValue; readers must check
        /// HasValue before using Value.
        /// </summary>
        DateTime? LastSyncDateTime { get; set; }
    }
}

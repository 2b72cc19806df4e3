/*
 * Presenter contract behind the administrator menus. Most members are Request...View calls that
 * ask for a screen change. Others read device status, set time, zone and format, and switch
 * between local and hosted server modes; the rest run host sync, manage relay events and read or
 * apply network settings.
 */
using System;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF.WindowsCE;
using OpenNETCF.Net.NetworkInformation;
using System.Net;
using PC600.Infrastructure.Constants;
using OpenNETCF;
using OpenNETCF.Schedule;

namespace PC600.Infrastructure.Presenters
{
    public interface IAdminMenuPresenter
    {
        /// <summary>
        /// Declared here as a plain event with no topic attribute.
        /// </summary>
        event EventHandler<GenericEventArgs<IPAddress>> IPAddressChanged;

        EventObject SelectedEvent { get; set; }
        string CompanyName { get; }
        string LicenseID { get; }
        int FreeRAMPercent { get; }
        int UsedStorageSpace { get; }
        string DeviceID { get; }
        string PC600Version { get; }
        TimeZoneInformation CurrentTZ { get; }
        bool AutoDST { get; set; }
        ClockType ClockType { get; set; }
        bool LiveSync { get; set; }
        bool IsHostedMode { get; }
        TimeSource TimeSyncType { get; set; }

        void ScreenTimeout();
        void RequestNetworkSetupHostIPView();
        void RequestNetworkLocalHostDefineView();
        void RequestNetworkDefineHostedView();
        /// <summary>
        /// Takes both outcomes of a hosted setup attempt: whether it succeeded and whether the
        /// terminal already exists.
        /// </summary>
        void RequestNetworkHostedResultView(bool succeeded, bool terminalExists);
        void RequestNetworkDefineHostView();
        void RequestDeviceInformationView();
        void RequestNetworkSetupView();
        void RequestTestConnectionView();
        void RequestSupportMenuView();
        void RequestNetworkSetupIPView();
        void RequestNetworkSetupGatewayView();
        void RequestNetworkSetupSubnetView();
        void RequestTimeSetupView();
        void RequestErrorLogView();
        void RequestResetClockView();
        void RequestAdminHome();
        void RequestAdminDateSetView();
        void RequestAdminClockSetView();
        void RequestEntryErrorView();
        void RequestTimeZonePickerView();
        void RequestWifiConfigView();
        void ConfigureLocalMode();
        void ConfigureHostedMode();
        void PromptServerSourceChange(bool IsLocal);


        ISystemInfo GetSystemInfo();
        void PromptUserReset();

        IEventLogItem[] GetErrors();
        bool TestHostedConnection();
        bool DoesTerminalExist();

        void SetTime(DateTime date);
        void SetTimeZone(String tzDisplay);
        /// <summary>
        /// Overloads: one sets the zone from its display string alone, the other also passes the
        /// OpenNETCF TimeZoneInformation.
        /// </summary>
        void SetTimeZone(TimeZoneInformation tzi, String tzDisplay);
        string GetTimeZoneDisplay();
        void SetFormat(FormatType region);
        string GetCultureName(FormatType fmt);
        DateTime CurrentTime { get; }
        string GetCurrentTime(ClockType clockType);
        string GetCurrentDate();

        void HostSyncNow();
        void ForceHostSyncNow();
        void CheckForSoftwareUpdates();
        /// <summary>
        /// Out parameters: callers pass three variables, and a normal return leaves each assigned,
        /// as C# requires of out arguments.
        /// </summary>
        void GetIpInformation(out string IpAddress, out string SubnetMask, out string Gateway);
        void RequestWiFiConnection(IAccessPoint accessPoint, string passcode);

        /// <summary>
        /// Event deletion is prompted by Guid, while AddRelayEvent and DeleteRelayEvent take the
        /// RecurringEvent object itself.
        /// </summary>
        void PromptEventDelete(Guid toDelete);
        void RequestAddNewEvent();
        void RequestEditEvent();
        void RequestSignalEventSchedule();
        void RequestRelaySettings();
        int RelayDurationSeconds { get; set; }
        void AddRelayEvent(RecurringEvent re);
        /// <summary>
        /// Set-only: callers can switch scheduling on or off but can't read the state back through
        /// this interface.
        /// </summary>
        bool SchedulerEnabled { set; }
        void DeleteRelayEvent(RecurringEvent re);
        int GetRelayEventCount();
        void FireRelay();
        void RestartClock();
        RelayMode RelayMode { get; set; }
        string GetSystemLanguage();

        bool WifiEnabled { get; }

        void ResetWifiAdapter();

        void DoHostSync();
        /// <summary>
        /// UpdateNIC returns an INetworkInterface; GetNetworkInfo and SetNetworkInfo take one
        /// explicitly, and SetNetworkInfo reports success as a bool.
        /// </summary>
        INetworkInterface UpdateNIC();
        INetworkInterface LastNIC { get; }
        Services.NetworkInformation GetLastNetworkInfo();
        Services.NetworkInformation GetNetworkInfo(INetworkInterface nic);
        bool SetNetworkInfo(INetworkInterface nic, Services.NetworkInformation ni);
        /// <summary>
        /// Warning and error memory levels are reported by two separate flags, and rebooting is its
        /// own call.
        /// </summary>
        bool IsMemoryUsageInWarningMode { get; }
        bool IsMemoryUsageInErrorMode { get; }
        void RebootDueToMemoryUsage();
        void StartUpdateProcess();
    }
}

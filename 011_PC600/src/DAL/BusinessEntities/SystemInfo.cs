using System;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using OpenNETCF.IoC;
using PC600.Infrastructure.Services;
using System.Diagnostics;

namespace PC600.DAL.BusinessEntities
{
    /// <summary>
    /// This class stores the Configurations for the application. (EE_System_Info)
    /// </summary>
    public class SystemInfo : EntityBase, ISystemInfo
    {
        string m_sn;
        int m_hostCheckInterval;
        private int m_volume;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemInfo"/> class.
        /// </summary>
        public SystemInfo()
        {
            // Every instance starts with factory defaults, so a loader only needs to overwrite
            // stored fields.
            this.SetDefaults();
        }

        /// <summary>
        /// Sets the defaults for the system info as taht would be done on a brand new PC600.
        /// </summary>
        private void SetDefaults()
        {
            // The connectivity service is fetched from the IoC root but not used by any default
            // set below.
            IConnectivityService service = RootWorkItem.Services.Get<IConnectivityService>();
            
            // Placeholder serial until the real device value is loaded.
            this.DeviceSerialNumber = "NewDevice";
            this.DatabaseVersion = "2.1.0";
            this.AdminPassword = "99999";
            // Kept at 2 to respect the documented maximum of 2 decimals.
            this.AmountDecimals = 2;
            this.DHCPEnabled = true;
            this.DSTMode = true;
            this.Clock24Hour = false;
            this.CommunicationMode = 0;
            this.DefaultHomeScreen = 0;
            // Timeouts and intervals here are in milliseconds: 30000 is 30 seconds, 45000 is 45
            // seconds.
            this.DefaultScreenTimeout = 30000;
            this.FingerprintValidationThreshold = 5;
            this.GlobalEnvironmentID = 1;
            this.HostIPAddress = "localhost";
            this.MaxEmployees = 10;
            this.TimeZone = "(GMT-05:00) Eastern Time (US & Canada)";
            this.AutoScrollInterval = 750;
            this.ElevatedUserScreenTimeout = 45000;
            this.Gateway = "Unknown";
            // 300000 ms is 5 minutes between host data checks.
            this.HostDataCheckInterval = 300000;
            this.IsAvailableTimeout = 5000;
            this.HostTimeout = 5000;
            this.IdleMessageTimeout = 6000;
            this.IPAddress = "Unknown";
            this.LanguageCultureName = "en-us";
            this.PowerSaveMode = 1;
            this.TimeSyncMode = 0;
            // The comment gives this value as 40%; it is passed through unchanged by the Volume
            // property.
            this.Volume = 0x66666666;  //40%
            this.ProgramMemoryThreshhold = 50;
            this.Subnet = "Unknown";
            // Matches the badge, fingerprint or both choice on Employee; stored here as a plain
            // int.
            this.SupportedUserValidationTypes = 3;
            this.UseTips = true;
            this.UseTransfers = true;
            // Punches older than this are not added; unit is not set here.
            this.MaxPunchAge = 90;
            this.RelayMode = RelayMode.StandardDuty;
            // Seconds, per the SignalDuration property.
            this.SignalDuration = 5;
            this.ModelNumber = "PC600";

        }
        /// <summary>
        /// Gets or sets the device serial number.
        /// </summary>
        /// <value>The device serial number.</value>
        public string DeviceSerialNumber
        {
            get { return m_sn; }
            set { m_sn = value; }
        }

        /// <summary>
        /// Gets or sets the database version.
        /// </summary>
        /// <value>The database version.</value>
        public string DatabaseVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the admin password.
        /// </summary>
        /// <value>The admin password.</value>
        public string AdminPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the supported user validation types.
        /// </summary>
        /// <value>The supported user validation types.</value>
        public int SupportedUserValidationTypes
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the device is set to use tips.
        /// </summary>
        /// <value><c>true</c> if using tips; otherwise, <c>false</c>.</value>
        public bool UseTips
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the environment id used when the device is in global environment mode.
        /// </summary>
        /// <value>The global environment ID.</value>
        public int GlobalEnvironmentID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the IP address of the remote (host) PC600 Host.
        /// </summary>
        /// <value>The server IP.</value>
        public string ServerIP
        {
            // Not given a default, so it stays null until loaded; HostIPAddress defaults to
            // "localhost" instead.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the communication mode.
        /// </summary>
        /// <value>The communication mode.</value>
        public int CommunicationMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the clock should be set to a 24 hour clock.
        /// </summary>
        /// <value><c>true</c> if clock 24-hour; otherwise, <c>false</c>.</value>
        public bool Clock24Hour
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the time sync mode (on, off, or server PC synchronize).
        /// </summary>
        /// <value>The time sync mode.</value>
        public int TimeSyncMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the power save mode.
        /// </summary>
        /// <value>The power save mode.</value>
        public int PowerSaveMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not use use "Daylight Savings Time".
        /// </summary>
        /// <value><c>true</c> if using DST; otherwise, <c>false</c>.</value>
        public bool DSTMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the time zone.
        /// </summary>
        /// <value>The time zone.</value>
        public string TimeZone
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the IP address of the PC600.
        /// </summary>
        /// <value>The IP address.</value>
        public string IPAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the IP address of the host.
        /// </summary>
        /// <value>The host IP address.</value>
        public string HostIPAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the subnet.
        /// </summary>
        /// <value>The subnet.</value>
        public string Subnet
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the gateway IP.
        /// </summary>
        /// <value>The gateway.</value>
        public string Gateway
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not DHCP is enabled.
        /// </summary>
        /// <value><c>true</c> if DHCP enabled; otherwise, <c>false</c>.</value>
        public bool DHCPEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the maximum employees to be downloaded to the device from the host.
        /// </summary>
        /// <value>The max employees.</value>
        public int MaxEmployees
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the default screen timeout.
        /// </summary>
        /// <value>The default screen timeout.</value>
        public int DefaultScreenTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the elevated user screen timeout.
        /// </summary>
        /// <value>The elevated user screen timeout.</value>
        public int ElevatedUserScreenTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the idle message timeout.
        /// </summary>
        /// <value>The idle message timeout.</value>
        public int IdleMessageTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the auto scroll interval.
        /// </summary>
        /// <value>The auto scroll interval.</value>
        public int AutoScrollInterval
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number of decimals to display in amounts such as tipped amount and breaks
        /// </summary>
        /// <remarks>
        /// Maximum of 2.
        /// </remarks>
        /// <value>The amount decimals.</value>
        public int AmountDecimals
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the double punch restriction time.
        /// </summary>
        /// <value>The double punch restriction time.</value>
        public int DoublePunchRestrictionTime
        {
            // Not given a default, so it starts at 0.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the default home screen ui. (Time, Date or Both).
        /// </summary>
        /// <value>The default home screen.</value>
        public int DefaultHomeScreen
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the fingerprint validation threshold.
        /// </summary>
        /// <value>The fingerprint validation threshold.</value>
        public int FingerprintValidationThreshold
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the language culture name.
        /// </summary>
        /// <value>The language culture.</value>
        public string LanguageCultureName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the program memory threshhold for event log logging. (default=50%)
        /// </summary>
        /// <value>The program memory threshhold.</value>
        public int ProgramMemoryThreshhold
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to use transfers.
        /// </summary>
        /// <value><c>true</c> if using Transfers; otherwise, <c>false</c>.</value>
        public bool UseTransfers
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the add data host timeout.
        /// </summary>
        /// <value>The host timeout.</value>
        public int HostTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the host data check interval.
        /// </summary>
        /// <value>The host data check interval.</value>
        public int HostDataCheckInterval
        {
            get 
            {
                // With a debugger attached the interval is forced to 60000 ms (1 minute)
                // regardless of the stored value, so the set value only shows when running without
                // one.
                if (Debugger.IsAttached)
                {
                    return 60000;
                }
                else
                {
                    return this.m_hostCheckInterval;
                }
            }
            // The stored value is kept even while a debugger overrides the getter.
            set { this.m_hostCheckInterval = value; }
        }

        /// <summary>
        /// Gets or sets the is available timeout.
        /// </summary>
        /// <value>The is available timeout.</value>
        public int IsAvailableTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the max punch age.  Punches after this point won't be added.
        /// </summary>
        /// <value>The max age of the punch.</value>
        public int MaxPunchAge
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to the device is in hosted mode.
        /// </summary>
        /// <value><c>true</c> if hosted mode; otherwise, <c>false</c>.</value>
        public bool IsHostedMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the date and time of the last sync.
        /// </summary>
        /// <value>The last sync date and time.</value>
        public Nullable<DateTime> LastSyncDateTime
        {
            // Null means no sync has happened yet.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the relay mode.
        /// </summary>
        /// <value>The relay mode.</value>
        public RelayMode RelayMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the duration of the real time signal in seconds.
        /// </summary>
        /// <value>The signal duration.</value>
        public int SignalDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the model number.
        /// </summary>
        /// <value>The model number.</value>
        public string ModelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the volume.
        /// </summary>
        /// <value>The volume.</value>
        public int Volume
        {
            get { return m_volume; }
            set { m_volume = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use live result mode].
        /// </summary>
        /// <value><c>true</c> if [use live result mode]; otherwise, <c>false</c>.</value>
        public bool UseLiveResultMode
        {
            get;
            set;
        }
    }
}

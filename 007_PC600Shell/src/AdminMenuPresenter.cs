using System;
using System.Linq;
using System.Windows.Forms;
using PC600.Shell.Properties;
using System.Threading;
using System.Net;
using System.Reflection;
using System.Globalization;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using OpenNETCF.WindowsCE;
using OpenNETCF.Schedule;

using PC600.Infrastructure;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF.Net.NetworkInformation;
using OpenNETCF.Net;
using ResetCommon;


namespace PC600.Shell
{
    /// <summary>
    /// Presenter behind the admin screens. Every screen change goes through DoRaiseRequestNewView,
    /// and confirmations come back through OnMessageViewSubmitted.
    /// </summary>
    public class AdminMenuPresenter : BasePresenter, IAdminMenuPresenter
    {
		/// <summary>
		/// Holds the event chosen in PromptEventDelete until the user confirms. It is reset to
		/// Guid.Empty once the delete runs.
		/// </summary>
		private Guid guidToDelete = Guid.Empty;
		/// <summary>
		/// Last relay pulse length in seconds. The getter reloads it from system info, so this
		/// field is only a cache.
		/// </summary>
		private int m_relayDuration = 1;

        /// <summary>
        /// Max length of Time Zone in Administration Time Zone screen
        /// </summary>
        private const int MAX_TZ_LENGTH = 12;

        /// <summary>
        /// Y offset for confirm resetclock window
        /// </summary>
        private const int Y_OFFSET = 45;
		/// <summary>
		/// Vertical offset of the software-update confirmation box. Y_OFFSET is used for the
		/// smaller prompts.
		/// </summary>
		private const int Y_OFFSET_2 = 85;       
		
		/// <summary>
		/// Max Characters for normal
		/// </summary>
		private const int MAX_CHARS_NORMAL = 23;
		
	    #region Services
        [ServiceDependency]
        private ILogService LogService
        {
            get; set;
        }
        [ServiceDependency]
        private IStringService StringService
        {
            get; set;
        }
        [ServiceDependency]
        private IDataService DataService
        {
            get; set;
        }
        [ServiceDependency]
        private ITimeService TimeService
        {
            get; set;
        }
        [ServiceDependency]
        private IConfigurationService ConfigurationService
        {
            get; set;
        }
        [ServiceDependency]
        private IScheduleService ScheduleService
        {
            get; set;
        }
        [ServiceDependency]
        private IConnectivityService ConnectivityService
        {
            get; set;
        }
        [ServiceDependency]
        private IDeviceService DeviceService
        {
            get; set;
        }
        [ServiceDependency]
        private IUpdateService UpdateService
        {
            get; set;
        }
        [ServiceDependency]
        private IWiFiService WiFiService
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// Event to signal time changed
        /// </summary>
        [EventPublication("event:TimeChanged")]
        public event EventHandler<GenericEventArgs<TimeChangeDetails>> TimeChanged;

        /// <summary>
        /// Event to request to open a different view
        /// </summary>
        [EventPublication("event:ViewChangeRequest")]
        public event ViewRequestHandler<Type> DoRequestNewView;

        /// <summary>
        /// Event to request a syncronization now.
        /// </summary>
        [EventPublication("HostSyncImmediate")]
        public event EventHandler<EventArgs> DoHostSyncImmediate;

        /// <summary>
        /// Event to handle IP Address changes in the NIC
        /// </summary>
        public event EventHandler<GenericEventArgs<IPAddress>> IPAddressChanged;

        /// <summary>
        /// Event to notify the updates a EventObject information.
        /// </summary>
        public EventObject SelectedEvent { get; set; }

        /// <summary>
        /// Gets or sets the relay mode.
        /// </summary>
        /// <value>The relay mode.</value>
        public RelayMode RelayMode
        {
            // Read from system info on every access, so a change made elsewhere is seen at once.
            get
            {
                return DataService.GetSystemInfo().RelayMode;
            }

            set
            {
                // Fetch, change and write back, so the other system info fields keep their stored
                // values.
                ISystemInfo info = DataService.GetSystemInfo();
                info.RelayMode = value;
                DataService.UpdateSystemInfo(info);
            }
        }

        /// <summary>
        /// Gets the Customer Name/Company Name stored in the database.
        /// </summary>
        /// <value>The name of the customer.</value>
        public string CompanyName
        {
            get
            {
                // With no company record the localized "Unknown" text is shown instead of
                // throwing. The record is fetched a second time below.
                if (DataService.GetCompany() == null)
                {
                    return StringService.GetString("Unknown");
                }

                return DataService.GetCompany().CompanyName;       // retrieve Company Name from database
            }
        }

        /// <summary>
        /// Gets the License ID obtained from hosted XWR.
        /// </summary>
        /// <value>The license ID.</value>
        public string LicenseID
        {
            get
            {
                // Same null fallback as CompanyName.
                if (DataService.GetCompany() == null)
                {
                    return StringService.GetString("Unknown");
                }

                return DataService.GetCompany().LicenseCode;      // retrieve License ID (Company.LicenseCode) from database
            }
        }

        ///<summary>
        /// Gets the Percent of Free RAM.
        ///</summary>
        ///<value>PercentFreeRAM</value>
        public int FreeRAMPercent
        {
            // Returns the value of MemoryManagement.MemoryLoad as it stands.
            get { return OpenNETCF.WindowsCE.MemoryManagement.MemoryLoad; }
        }

        ///<summary>
        /// Gets the System Storage as a percentage
        ///</summary>
        ///<value>Percent storage usage</value>
        public int UsedStorageSpace
        {
            get { return OpenNETCF.WindowsCE.MemoryManagement.SystemStorageMemory; }
        }

        /// <summary>
        /// Gets the hardware storage device ID.
        /// </summary>
        /// <value>The device ID.</value>
        public string DeviceID
        {
            get { return DataService.GetSystemInfo().DeviceSerialNumber; }
        }

        /// <summary>
        /// Gets the PC600 Version Number  
        /// </summary>
        public string PC600Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(4); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Daylight Savings Time will be automatically managed by the system.
        /// </summary>
        /// <value><c>true</c> if daylight mode is automatic; otherwise, <c>false</c>.</value>
        public bool AutoDST
        {
            get
            {
                return TimeService.AutoDST;
            }
            set
            {
                // Both the live time service and the stored DST flag are set, so the setting holds
                // for this session and after a restart.
                TimeService.AutoDST = value;
                DataService.DSTModeEnabled = value;
            }
        }
		  
        /// <summary>
        /// Gets the current time zone information.
        /// </summary>
        /// <value>The current TZ.</value>
        public TimeZoneInformation CurrentTZ
        {
            get
            {
                TimeZoneInformation tzi = null;
                TimeZoneInformation currentTZI = null;

				// The stored zone name takes priority. The system's current zone is used only when
				// the name is empty or FindTZI finds no match.
				string currentTimeZone = DataService.GetSystemInfo().TimeZone;

                if (!String.IsNullOrEmpty(currentTimeZone))
                {
                    TimeZoneInformation dataStoreTZ = TimeService.FindTZI(currentTimeZone);
                    if (dataStoreTZ != null)
                    {
                        tzi = dataStoreTZ;
                    }
                }

                if (tzi == null)
                {
                    currentTZI = TimeService.CurrentTZ;
                }
                else
                {
                    currentTZI = tzi;
                }

                return currentTZI;
            }
        }
	  
		/// <summary>
        /// Gets or sets time format.
        /// </summary>
        /// <value>Clock type.</value>
		public ClockType ClockType
        {
            get
            {
                return ConfigurationService.GetCurrentConfiguration().TimeFormat;
            }
            set
            {
                // Only the database is changed here. The getter reads the time format from the
                // configuration service.
                DataService.UpdateDatabaseTimeFormat(value);

                //to update clock type display
                //raise time change event to re-draw clock type
                if (this.TimeChanged != null)
                {
                    // Raised with the current time so that open clock displays redraw in the new
                    // format. The false flag is passed through as given.
                    this.TimeChanged(this, new GenericEventArgs<TimeChangeDetails>
                        (new TimeChangeDetails(TimeService.CurrentTime, false)));
                }
            }
        }

        /// <summary>
        /// Gets or sets if live database sync is enabled
        /// </summary>
        /// <value>Enabled is true</value>
        public bool LiveSync
	    {
		    get
            {
                // Always reports true, and the setter ignores its value.
                return true;
        } 
            set
        {
            }
        }


        /// <summary>
        /// Gets or sets if the PC600 is operating in HostedMode
        /// </summary>
        /// <value>Hosted mode is true</value>
        public bool IsHostedMode
        {
            get
            {
                // With no system info record the terminal is treated as not hosted.
                ISystemInfo info = DataService.GetSystemInfo();

                if (info != null)
                {
                    return info.IsHostedMode;
                }
                return false;
            }
        }

        /// <summary>
        /// This method is the time source changes,
        /// the source of the Time Sync [NTP or Host]
        /// </summary>
        public TimeSource TimeSyncType
        {
            get
            {
                return TimeService.TimeSource;
            }
            set
            {
                // The live time source is switched first. It is also saved to system info, when a
                // record exists, so it survives a restart.
                TimeService.TimeSource = value;
                ISystemInfo info = DataService.GetSystemInfo();

                if (info != null)
                {
                    info.TimeSyncMode = (int)value;
                    // The extra true argument is passed here but not in the other UpdateSystemInfo
                    // calls in this class.
                    DataService.UpdateSystemInfo(info, true);                    
                }
            }
        }

        /// <summary>
        /// Overrides the default set time implementation.
        /// </summary>
        /// <param name="date">The date.</param>
        public void SetTime(DateTime date)
        {
            TimeService.CurrentTime = date;
        }

        /// <summary>
        /// Sets the user defined time zone
        /// </summary>
        /// <param name="tzi">The time zone to set</param>
        /// <param name="tzDisplay">The time zone display to store</param>
        public void SetTimeZone(TimeZoneInformation tzi, string tzDisplay)
        {
            // The clock is applied first, then the display name is stored in the form the string
            // service uses for storage.
            TimeService.SetTimeZone(tzi);
            DataService.UpdateDatabaseTimeZone(StringService.TimeZoneNameToStore(tzDisplay));
        }

        public void SetTimeZone(string tzDisplay)
        {
            // This overload resolves the zone from its display name and applies the current
            // AutoDST setting.
            TimeService.SetTimeZone(tzDisplay, AutoDST);
            DataService.UpdateDatabaseTimeZone(StringService.TimeZoneNameToStore(tzDisplay));
        }

        /// <summary>
        /// Gets the current time zone.
        /// </summary>
        public string GetTimeZoneDisplay()
        {
            string timeZone = string.Empty;

            // With no display name, the daylight name is shown while auto DST is on and the
            // standard name otherwise.
            if (String.IsNullOrEmpty(CurrentTZ.DisplayName))
            {
                timeZone = AutoDST ? StringService.TimeZoneNameToDisplay(CurrentTZ.DaylightName) :
                                    StringService.TimeZoneNameToDisplay(CurrentTZ.StandardName);
            }
            else
            {
                timeZone = StringService.TimeZoneNameToDisplay(CurrentTZ.DisplayName);
            }

            return timeZone;
        }
	    
        /// <summary>
        /// Gets a string value of the current time in the specified clock type format.
        /// </summary>
        /// <param name="clockType"></param>
        /// <returns></returns>
        public string GetCurrentTime(ClockType clockType)
        {
            return TimeService.GetCurrentTime(clockType);
        }

        /// <summary>
        /// Gets the current date.
        /// </summary>
        public string GetCurrentDate()
        {
            return TimeService.GetCurrentDate();
        }

		/// <summary>
		/// Gets the current time in the same format that the system really uses
		/// </summary>
		public DateTime CurrentTime
		{
            get
            {
                return TimeService.CurrentTime;
            }
		}

        /// <summary>
        /// Gets the full culture name of a given type
        /// </summary>
        /// <param name="fmt">The given FormatType</param>
        /// <returns></returns>
        public string GetCultureName(FormatType fmt)
        {
            string formatString = string.Empty;

            // Only these three formats map to a culture. Any other value gives an empty string,
            // and SetFormat then does nothing.
            if (fmt == FormatType.US)
            {
                formatString = "en-us";
            }
            else if (fmt == FormatType.Mexico)
            {
                formatString = "es-mx";
            }
            else if (fmt == FormatType.NorthAmerica)
            {
                formatString = "fr-CA";
            }

            return formatString;
        }
        /// <summary>
        /// Sets the number/date/time format to a specific region
        /// </summary>
        /// <param name="region">The passed in region (FormatString)</param>
        public void SetFormat(FormatType region)
        {
            string formatString = GetCultureName(region);

            if (!String.IsNullOrEmpty(formatString))
            {
                CultureInfo[] cultures = StringService.GetSystemCultures();
                // The name match ignores case, so "en-US" matches "en-us". If the device has no
                // such culture, nothing changes.
                CultureInfo cultureChosen = (from culture in cultures
                                            where culture.Name.Equals(formatString, StringComparison.InvariantCultureIgnoreCase)
                                            select culture).FirstOrDefault();

                if (cultureChosen != null)
                {
                    // The choice is saved before it is applied, so the stored culture and the live
                    // culture agree.
                    DataService.UpdateDatabaseSystemCulture(cultureChosen);
                    StringService.SetCurrentCulture(cultureChosen);
                }
            }
        }

        /// <summary>
        /// Prompts the user for reset clock.
        /// </summary>
        public void PromptUserReset()
        {
            // MessageView is requested once to get the instance so its options can be set. It is
            // then requested again after the options are assigned.
            MessageView DisplayPromptMsg =
            DoRaiseRequestNewView(typeof(MessageView)) as MessageView;

            // The Yes answer comes back as ConfirmResetClock in OnMessageViewSubmitted, and that
            // starts the hard reset.
            DisplayPromptMsg.Presenter.MessageOptions =
                new MessageFormParameters(
                StringService.GetString("PressResetClockMessage"), string.Empty, String.Empty,
                MessageFormTypes.ConfirmResetClock,
                MessageFormButtons.DisplayYesNo,
				Resources.Admin_ClockResetConfBkgd,
                Y_OFFSET,
                StringService.GetString("ClockReset"),
                typeof(AdminHomeView));

            DisplayPromptMsg =
            DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
        }

        /// <summary>
        /// Start the EmbeddingCE application again.
        /// </summary>
        public void RestartClock()
        {
            // The device service is fetched from the root work item here, not from the injected
            // DeviceService property.
            IDeviceService service = RootWorkItem.Services.Get<IDeviceService>();
            service.SoftReset();
        }

        /// <summary>
        /// Prompts the user for delete the selected event.
        /// </summary>
        public void PromptEventDelete(Guid toDelete)
        {
            // An empty id is ignored. No prompt is shown and the stored id stays as it was.
            if (toDelete != Guid.Empty)
            {
                // Kept for OnMessageViewSubmitted, which deletes this id when the user answers
                // Yes.
                guidToDelete = toDelete;

                MessageView DisplayPromptMsg =
                DoRaiseRequestNewView(typeof(MessageView)) as MessageView;

                DisplayPromptMsg.Presenter.MessageOptions =
                    new MessageFormParameters(
                    StringService.GetString("DeleteEventPrompt"), string.Empty, String.Empty,
                    MessageFormTypes.ConfirmDeleteEvent,
                    MessageFormButtons.DisplayYesNo,
                    Resources.Admin_ClockResetConfBkgd,
                    Y_OFFSET,
                    StringService.GetString("DeleteEvent"),
                    typeof(AdminSignalEventSchedule));

                DisplayPromptMsg =
                DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
            }
        }

        public void PromptServerSourceChange(bool IsLocal)
        {
            MessageView DisplayPromptMsg =
            DoRaiseRequestNewView(typeof(MessageView)) as MessageView;

            // The prompt gets this presenter so that its answer can act on the server-source
            // choice.
            DisplayPromptMsg.AdminPresenter = this;
            // Local and hosted choices differ only in the view opened afterwards and the prompt
            // type that comes back.
            Type destinationView = IsLocal ? typeof(AdminNetworkDefineLocalView) : typeof(AdminNetworkDefineHostedSourceView);
            MessageFormTypes messageFormType = IsLocal ? MessageFormTypes.DefineServerAsLocalPrompt : MessageFormTypes.DefineServerAsSourcePrompt;

            DisplayPromptMsg.Presenter.MessageOptions =
                new MessageFormParameters(
                StringService.GetString("ConfirmServerSourceMessage"), string.Empty, String.Empty,
                messageFormType,
                MessageFormButtons.DisplayYesNo,
                Resources.Admin_ClockResetConfBkgd,
                Y_OFFSET,
                StringService.GetString("ConfirmChangeHeader"),
                destinationView);

            DisplayPromptMsg =
            DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
        }


        /// <summary>
        /// Gets the errors.
        /// </summary>
        public IEventLogItem[] GetErrors()
        {
            return DataService.GetEventLogItems();
        }

        /// <summary>
        /// This method will request the DeviceInfo about a possible
        /// software update and then contact the PC600Manager to check
        /// the latest version.
        /// </summary>
        public void CheckForSoftwareUpdates()
        {
            // Only Yes goes to the reboot view. Every other status is shown as a message that
            // returns to the device info view.
            UpdateAvailableStatus status = UpdateService.IsUpdateAvailable();

            if (status == UpdateAvailableStatus.Yes)
            {
                // the reboot views tells the user the software update request was recieved and that the system will reboot
                DoRaiseRequestNewView(typeof(UpdateAvailableRebootView));
            }
            else
            {
                MessageView DisplayExMsg =
                DoRaiseRequestNewView(typeof(MessageView)) as MessageView;

                switch (status)
                {
                    case UpdateAvailableStatus.Yes:
                        // case sets the parameters for the message dialog depending on the 
                        // condition of the variable upgradeAvailable.
                        DisplayExMsg.Presenter.MessageOptions =
                            new MessageFormParameters(
                            StringService.GetString("AnUpdateIsAvailable"),
                            StringService.GetString("ThisTakesSeveralMinutes"),
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            ConfigurationService.GetGraphicsConfiguration().ButtonTextFont,
                            MAX_CHARS_NORMAL,
                            ConfigurationService.GetGraphicsConfiguration().StandardTextFont,
                            ConfigurationService.GetGraphicsConfiguration().SmallTextFont,
                            ConfigurationService.GetGraphicsConfiguration().SmallTextFont,
                            ConfigurationService.GetGraphicsConfiguration().SmallTextFont,
                            MessageFormTypes.ConfirmUpdate,
                            MessageFormButtons.DisplayYesNo,
                            Resources.Admin_UpdateBox2,
                            Y_OFFSET_2,
                            typeof(AdminDeviceInfoView));

                        DisplayExMsg =
                        DoRaiseRequestNewView(typeof(MessageView)) as MessageView;

                        break;
                    // A status that matches no case still gets a MessageView, but its options are
                    // never set.
                    case UpdateAvailableStatus.No:
                        DisplayExMsg.Presenter.MessageOptions =
                            new MessageFormParameters(StringService.GetString("YourSoftwareIsCurrent"),
                            string.Empty,
                            String.Empty,
                            MessageFormTypes.SoftwareCurrentStatus,
                            MessageFormButtons.DisplayOk,
							Resources.Admin_UpdateBox1,
                            90,
                            String.Empty,
                            typeof(AdminDeviceInfoView));
                        DisplayExMsg =
                        DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
                        break;
                    case UpdateAvailableStatus.NotFound:
                        DisplayExMsg.Presenter.MessageOptions =
                            new MessageFormParameters(StringService.GetString("ServerUnreachable"),
                            string.Empty,
                            String.Empty,
                            MessageFormTypes.SoftwareCurrentStatus,
                            MessageFormButtons.DisplayOk,
                            Resources.Admin_UpdateBox2,
                            90,
                            String.Empty,
                            typeof(AdminDeviceInfoView));
                        DisplayExMsg =
                        DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// This method request a view to display the relay signal scheduled events
        /// </summary>
		public void RequestSignalEventSchedule()
		{
			DoRaiseRequestNewView( typeof( AdminSignalEventSchedule ) );
		}

        /// <summary>
        /// This method request a view to display the relay signal settings
        /// </summary>
        public void RequestRelaySettings()
		{
			DoRaiseRequestNewView( typeof( AdminRelaySettings ) );
		}

        /// <summary>
        /// Request the event details view to show the
        /// add new event panel
        /// </summary>
        public void RequestAddNewEvent()
        {
            DoRaiseRequestNewView(typeof(AdminEditRelayEventView));
        }

        /// <summary>
        /// Request the event details view to show the
        /// edit event panel
        /// </summary>
        public void RequestEditEvent()
        {
			DoRaiseRequestNewView( typeof( AdminEditRelayEventView ) );
		}

        /// <summary>
        /// This method request a view to display the wifi setup
        /// </summary>
		public void RequestWifiConfigView()
		{
			DoRaiseRequestNewView( typeof( WiFiView ) );
		}

        /// <summary>
        /// This method will return the application to the default screen
        /// </summary>
        public void ScreenTimeout()
		{
			// The language culture is restored before returning to the default view, so a format
			// chosen in admin screens does not stay in effect.
			ISystemInfo info = DataService.GetSystemInfo();

			StringService.SetCurrentCulture( info.LanguageCultureName );
			DoRaiseRequestNewView( typeof( DefaultView ) );
		}

        /// <summary>
        /// Request to display a view with the device information.
        /// </summary>
		public void RequestDeviceInformationView()
		{
			// The update service is initialized before the device info view opens, because that
			// view can start an update check.
			UpdateService.Initialize();
			DoRaiseRequestNewView( typeof( AdminDeviceInfoView ) );
		}

        /// <summary>
        /// This method request to Sync with the Host now
        /// </summary>
        public void DoHostSync()
		{
			// The host sync is requested before the screen changes to UpdateRequiredView.
			DoHostSyncImmediate.Fire( this, EventArgs.Empty );
			DoRaiseRequestNewView( typeof( UpdateRequiredView ) );
		}

        /// <summary>
        /// Delivered on the UI thread because it opens a view.
        /// </summary>
        [EventSubscription("event:HostConnectionError", ThreadOption.UserInterface)]
        public void OnHostConnectionError(object sender, EventArgs e)
        {
            DoRaiseRequestNewView(typeof(HostErrorView));
        }

        /// <summary>
        /// This method request a view to setup the network
        /// </summary>
        public void RequestNetworkSetupView()
        {
            DoRaiseRequestNewView(typeof(AdminNetworkSetupView));
        }

        /// <summary>
        /// Requests to setup the IP address field
        /// </summary>
        public void RequestNetworkSetupIPView()
        {
            DoRaiseRequestNewView(typeof(AdminNetworkSetupIPView));
        }

        /// <summary>
        /// Requests to setup the Gateway address field
        /// </summary>
        public void RequestNetworkSetupGatewayView()
        {
            DoRaiseRequestNewView(typeof(AdminNetworkSetupGatewayView));
        }

        /// <summary>
        /// Requests to setup the Subnet Mask address field
        /// </summary>
        public void RequestNetworkSetupSubnetView()
        {
            DoRaiseRequestNewView(typeof(AdminNetworkSetupSubnetView));
        }

        public void RequestNetworkSetupHostIPView()
        {
            DoRaiseRequestNewView(typeof(AdminNetworkSetupHostIPView));
        }

        public void RequestNetworkHostedResultView(bool succeeded, bool terminalExists)
        {
            // The result view reads these static values, so they must be set before it is
            // requested.
            AdminNetworkDefineHostedResultView.Success = succeeded;
            AdminNetworkDefineHostedResultView.TerminalExists = terminalExists;
            DoRaiseRequestNewView(typeof(AdminNetworkDefineHostedResultView));
        }

        public void RequestNetworkDefineHostView()
        {
            // When hosted mode is restricted, the connection-type choice is skipped and only the
            // local setup is offered.
            if (ConfigurationService.GetEnvironmentConfiguration().RestrictHostedModeOptions)
            {
                DoRaiseRequestNewView(typeof(AdminNetworkDefineLocalView));
            }
            else
            {
                DoRaiseRequestNewView(typeof(AdminNetworkDefineConnectionTypeView));
            }
        }
        public void RequestNetworkDefineHostedView()
        {
            DoRaiseRequestNewView(typeof(AdminNetworkDefineHostedSourceView));
        }

        public void RequestNetworkLocalHostDefineView()
        {
            DoRaiseRequestNewView(typeof(AdminNetworkDefineLocalView));
        }

        /// <summary>
        /// This method request a view  to setup the time zone
        /// </summary>
        public void RequestTimeSetupView()
        {
            DoRaiseRequestNewView(typeof(AdminTimeSetupView));
        }

        /// <summary>
        /// Requests to display the error log view
        /// </summary>
        public void RequestErrorLogView()
        {
            DoRaiseRequestNewView(typeof(AdminErrorLogView));
        }
		
		/// <summary>
		/// Call this to navigate to the Admin Home View
		/// </summary>
		public void RequestAdminHome()
		{
			DoRaiseRequestNewView(typeof(AdminHomeView));
		}

		/// <summary>
		/// This method request a view  to reset the clock
		/// </summary>
		public void RequestResetClockView()
		{
			DoRaiseRequestNewView( typeof( AdminClockResetView ) );
		}

        /// <summary>
        /// Requests the Time Zone Picker View
        /// </summary>
        public void RequestTimeZonePickerView()
        {
            DoRaiseRequestNewView(typeof(AdminTimeZonePickerView));
        }

        /// <summary>
        /// This method request a view  to set the date
        /// </summary>
        public void RequestAdminDateSetView()
        {
            DoRaiseRequestNewView(typeof(AdminDateSetView));
        }

        /// <summary>
        /// This method redirects to the appropriate set clock view
        /// </summary>
        public void RequestAdminClockSetView()
        {
            // Any clock type other than twelve-hour opens the 24-hour setter.
            if (ClockType == ClockType.TwelveHourClock)
            {
                DoRaiseRequestNewView(typeof(AdminClockSetView));
            }
            else
            {
                DoRaiseRequestNewView(typeof(AdminClockSet24HourView));
            }
        }

        /// <summary>
        /// Displays an error message to the user
        /// </summary>
        public void RequestEntryErrorView()
        {
            MessageView DisplayExMsg =
                DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
            DisplayExMsg.Presenter.MessageOptions =
                new MessageFormParameters(
                StringService.GetString("InvalidEntryFormat"),
                MessageFormTypes.SoftwareCurrentStatus,
                MessageFormButtons.DisplayOkSrc,
                typeof(AdminNetworkSetupView));
            DisplayExMsg =
            DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
        }

        /// <summary>
        /// Gets the current system information for addmin view
        /// </summary>
        public ISystemInfo GetSystemInfo()
        {
            return DataService.GetSystemInfo();
        }

        /// <summary>
        /// Cached NIC from the most recent UpdateNIC call. Writes to it happen under the lock on
        /// this instance.
        /// </summary>
        private INetworkInterface lastNIC;
        public INetworkInterface UpdateNIC()
        {
            lock (this)
            {
                lastNIC = DeviceService.GetCurrentNIC();
                // Cached network info belongs to the previous NIC. It is cleared so it is never
                // paired with the new one.
                lastNetworkInfo = null;
            }

            return lastNIC;
        }
        public INetworkInterface LastNIC { get { return lastNIC; } }

        private NetworkInformation lastNetworkInfo;
        public NetworkInformation GetLastNetworkInfo()
        {
            return lastNetworkInfo;
        }

        public NetworkInformation GetNetworkInfo(INetworkInterface nic)
        {
            // A null NIC means "use the current one". UpdateNIC refreshes lastNIC, and that can
            // still be null.
            if (nic == null)
            {
                UpdateNIC();
                nic = lastNIC;
            }

            lock (this)
            {
                // The fetch and the cache update happen under the lock, so a concurrent UpdateNIC
                // cannot clear the result between storing and returning it.
                lastNetworkInfo = DeviceService.GetNetworkInfoByNIC(nic);

                return lastNetworkInfo;
            }
        }

        public bool SetNetworkInfo(INetworkInterface nic, NetworkInformation ni)
        {
            NETLogger.NetLogger.Instance.WriteLine("SetNetworkInfo");

            if (nic == null)
            {
                UpdateNIC();
                nic = lastNIC;
            }
            // Returns false without any device call when no NIC is available.
            if (nic == null)
            {
                return false;
            }

            NETLogger.NetLogger.Instance.WriteLine("call SetNetworkInfoByNIC");
            return DeviceService.SetNetworkInfoByNIC(nic, ni);
        }

        /// <summary>
        /// Called when the user submits a response to a MessageView
        /// </summary>
        [EventSubscription("event:MessageViewSubmitted", ThreadOption.UserInterface)]
        public void OnMessageViewSubmitted(object sender, GenericEventArgs<MessageFormResponse> response)
        {
            // Only Yes answers cause an action. No and OK answers are ignored here.
            if ((response != null) && (response.Value.buttonType == ButtonTypes.Yes))
            {
                if (response.Value.buttonPressed == MessageFormTypes.ConfirmResetClock)
                {
                    // The reset runs on a pool thread so the UI handler returns first. Network
                    // registry entries are reset before the hard reset, because nothing runs after
                    // that.
                    ThreadPool.QueueUserWorkItem(a =>
                    {
                        // reset Network Registry entries
                        ResetCommon.Common.ResetNetworkRegistryEntries();

                        DoClockReset();
                    });
                }
                else if (response.Value.buttonPressed == MessageFormTypes.ConfirmUpdate)
                {
                    UpdateService.BeginUpdate();
                }
                else if (response.Value.buttonPressed == MessageFormTypes.ConfirmDeleteEvent)
                {
                    // Uses the id saved by PromptEventDelete. It is cleared afterwards, so a later
                    // Yes of this type passes Guid.Empty.
                    ScheduleService.DeleteEvent(guidToDelete);
                    guidToDelete = Guid.Empty;
                }
            }
        }

        /// <summary>
        /// The IP Address changed on the device
        /// </summary>
        [EventSubscription("event:IPAddressChanged", ThreadOption.UserInterface)]
        public void OnIPAddressChanged(object sender, GenericEventArgs<IPAddress> address)
        {
            // IPAddress.None is not stored. Subscribers are still notified of it below.
            if (address.Value != IPAddress.None)
            {
                ISystemInfo info = DataService.GetSystemInfo();
                info.IPAddress = address.Value.ToString();
                DataService.UpdateSystemInfo(info);
            }

            RaiseIPAddressChanged(address);
        }

        private void RaiseIPAddressChanged(GenericEventArgs<IPAddress> address)
        {
            // Subscribers are optional, so with none attached the event is dropped.
            if (IPAddressChanged == null)
            {
                return;
            }

            IPAddressChanged(this, address);
        }

        [EventSubscription("event:SystemInfoUpdateQueued", ThreadOption.UserInterface)]
        public void OnSystemInfoUpdateQueued(object sender, GenericEventArgs<bool> sysInfoQueued)
        {
            // A sync is forced only when the queue has emptied and an update is awaited. Any
            // navigation clears the wait flag.
            if (sysInfoQueued.Value == false && this.m_awaitingSystemInfoUpdate == true)
            {
                this.ForceHostSyncNow();
            }
        }

        public void HostSyncNow()
        {
            DoHostSync();
        }

        public void RequestSupportMenuView()
        {
            DoRaiseRequestNewView(typeof(AdminHomeView));
        }

        public void GetIpInformation(out string IpAddress, out string SubnetMask, out string Gateway)
        {
            NetworkInformation ni = GetNetworkInfo(null);
            IpAddress = ni.ip.ToString();
            SubnetMask = ni.subnet.ToString();
            Gateway = ni.gateway.ToString();
        }

        public void ForceHostSyncNow()
        {
            if (this.DoHostSyncImmediate != null)
            {
                // Raised with null event args, unlike DoHostSync, which passes EventArgs.Empty.
                this.DoHostSyncImmediate(this, null);
            }
        }

        private void DoClockReset()
        {
            DeviceService.HardReset();
        }
        private void DoDeviceUpdate()
        {
            RaiseRequestNewView(typeof(UserMessageView));
            UpdateService.BeginUpdate();
        }

        protected ISmartPart DoRaiseRequestNewView(Type viewType)
        {
            // Every view change cancels a pending wait for a system info update, so a later queue
            // notification does not start a sync.
            this.m_awaitingSystemInfoUpdate = false;
            // Returns null when nobody handles view requests.
            if (DoRequestNewView == null)
            {
                return null;
            }
            else
            {
                return DoRequestNewView(this, viewType);
            }
        }
    
        public void ConfigureHostedMode()
        {
            // The true argument is passed here, unlike the other GetSystemInfo calls in this
            // class.
            ISystemInfo sysInfo = DataService.GetSystemInfo(true);
            sysInfo.CommunicationMode = 1;
            // The value is in milliseconds: 8000 ms is 8 seconds.
            sysInfo.IsAvailableTimeout = 8000; // 8 seconds
            // Stored as 0 for time sync mode, which is the same field TimeSyncType writes as an
            // int.
            sysInfo.TimeSyncMode = 0;
            sysInfo.IsHostedMode = true;

            

            // This flag is set before the save below.
            HostedModeHelper.HostedModeChanged = true;

            // this is most likely called BEFORE the syncmanager is created...
            //  so we need to force a sysinfo update (so there is already a record is the db
            DataService.UpdateSystemInfoNow(sysInfo);
        }

        public void ConfigureLocalMode()
        {
            ISystemInfo sysInfo = DataService.GetSystemInfo(true);
            sysInfo.CommunicationMode = 0;
            sysInfo.IsHostedMode = false;
            HostedModeHelper.HostedModeChanged = true;
            DataService.UpdateSystemInfoNow(sysInfo);
        }

        public bool TestHostedConnection()
        {
            return DataService.TestHostedMode();
        }

        public bool DoesTerminalExist()
        {
            return DataService.DoesTerminalExist();
        }

        #region Wireless stuff

        /// <summary>
        /// Cleared by every DoRaiseRequestNewView call and checked in OnSystemInfoUpdateQueued.
        /// </summary>
        bool m_awaitingSystemInfoUpdate;

        /// <summary>
        /// Remembers the access point across the passcode screen. It is cleared once a connection
        /// attempt finishes.
        /// </summary>
        private IAccessPoint m_lastAPRequested;

        public bool WifiEnabled { get { return WiFiService.WiFiEnabled; } }

        public void ResetWifiAdapter()
        {
            WiFiService.WiFiUserDisabled = true;
            WiFiService.WiFiUserDisabled = false;
        }

        public void RequestWiFiConnection(IAccessPoint accessPoint, string passcode)
        {
            bool connectResult = false;
            // A null access point reuses the one from the previous call. This is how the passcode
            // screen continues the same request.
            if (accessPoint != null)
            {
                m_lastAPRequested = accessPoint;
            }

            // Networks with privacy off connect straight away, with no passcode prompt and no
            // association check. The success message is shown whatever the connect call returns.
            if (m_lastAPRequested.Privacy == WEPStatus.WEPDisabled)
            {
                connectResult = WiFiService.ConnectToOpenNetwork(m_lastAPRequested.Name);

                MessageView DisplayExMsg2 =
                DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
                DisplayExMsg2.Presenter.MessageOptions =
                    new MessageFormParameters(
                    string.Format(StringService.GetString("SuccessfulWireless"), m_lastAPRequested.Name),
                    MessageFormTypes.SoftwareCurrentStatus,
                    MessageFormButtons.DisplayOkSrc,
                    typeof(AdminNetworkSetupView));

                DisplayExMsg2 =
                DoRaiseRequestNewView(typeof(MessageView)) as MessageView;

                m_lastAPRequested = null; // all done
                return;
            }

            // A null passcode opens the passcode view and keeps m_lastAPRequested, so the next
            // call can pass a null access point.
            if (passcode == null)
            {
                DoRaiseRequestNewView(typeof(WiFiPasscodeView));
                return;
            }


            // A privacy value of -1 is handled the same way as disabled for open authentication.
            if ((m_lastAPRequested.AuthenticationMode == AuthenticationMode.Open) &&
                (((int)m_lastAPRequested.Privacy == -1) ||
                    (m_lastAPRequested.Privacy == WEPStatus.WEPDisabled)))
            {
                connectResult = WiFiService.ConnectToOpenNetwork(m_lastAPRequested.Name);
            }
            else if ((m_lastAPRequested.AuthenticationMode == AuthenticationMode.WPA) ||
                    (m_lastAPRequested.AuthenticationMode == AuthenticationMode.WPAPSK))
            {
                connectResult = WiFiService.ConnectToWPANetwork(m_lastAPRequested.Name, passcode);
            }
            else if ((m_lastAPRequested.AuthenticationMode == AuthenticationMode.WPA2) ||
                    (m_lastAPRequested.AuthenticationMode == AuthenticationMode.WPA2PSK))
            {
                connectResult = WiFiService.ConnectToWPA2Network(m_lastAPRequested.Name, passcode);
            }
            else if ((m_lastAPRequested.AuthenticationMode == AuthenticationMode.Shared) ||
                    ((m_lastAPRequested.AuthenticationMode == AuthenticationMode.Open) &&
                     (m_lastAPRequested.Privacy == WEPStatus.WEPEnabled)))
            {
                // Shared authentication, or open authentication with WEP on, uses the passcode as
                // a WEP key. Other modes leave connectResult false, and that is reported as
                // failure.
                connectResult = WiFiService.ConnectToWEPNetwork(m_lastAPRequested.Name, passcode);
            }

            if (connectResult)
            {
                // see if the ESSID shows up in a short time, to simulate the network taking longer than the API call returns
                bool controlWaitForConnect = false;
                // Up to 9 checks, 500 ms apart, for the access point to show up as associated.
                // That is at most about 4.5 s, and it blocks the calling thread.
                for (int i = 1; i < 10; ++i)
                {
                    if (m_lastAPRequested.Name == WiFiService.AssociatedAP)
                    {
                        controlWaitForConnect = true;
                        break;
                    }
                    Thread.Sleep(500); // it might take a bit more time, so check out at least longer than API call returns
                }

                // if we seem connected ok, make sure we're stable for a while.  If connection
                // becomes undone within 10 seconds, then treat as a failure.
                if (controlWaitForConnect)
                {
                    // Up to 19 further checks, 500 ms apart, which is about 9.5 s. Losing the
                    // association in that time counts as failure.
                    for (int i = 1; i < 20; ++i)
                    {
                        if (m_lastAPRequested.Name != WiFiService.AssociatedAP)
                        {
                            controlWaitForConnect = false;
                            break;
                        }
                        Thread.Sleep(500);
                    }
                }

                string msgID = controlWaitForConnect ? "SuccessfulWireless" : "UnsuccessfulWireless";

                MessageView DisplayExMsg2 =
                DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
                DisplayExMsg2.Presenter.MessageOptions =
                    new MessageFormParameters(
                    string.Format(StringService.GetString(msgID), m_lastAPRequested.Name),
                    MessageFormTypes.SoftwareCurrentStatus,
                    MessageFormButtons.DisplayOkSrc,
                    typeof(AdminNetworkSetupView));

                DisplayExMsg2 =
                DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
            }
            else
            {
                MessageView DisplayExMsg =
                    DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
                DisplayExMsg.Presenter.MessageOptions =
                    new MessageFormParameters(
                    string.Format(StringService.GetString("UnsuccessfulWireless"), m_lastAPRequested.Name),
                    MessageFormTypes.SoftwareCurrentStatus,
                    MessageFormButtons.DisplayOkSrc,
                    typeof(AdminNetworkSetupView));
                DisplayExMsg =
                DoRaiseRequestNewView(typeof(MessageView)) as MessageView;
            }
            // Cleared after every finished attempt, so the next request must supply an access
            // point again.
            m_lastAPRequested = null; // all done
        }

        #endregion

        public int RelayDurationSeconds
        {
            get
            {
                // Always reloaded from system info, so the value written by the setter is seen
                // only after the info is saved.
                m_relayDuration = DataService.GetSystemInfo().SignalDuration;
                return m_relayDuration;
            }
            set
            {
                // Durations below 1 second are raised to 1. Zero or a negative value becomes 1.
                if (value < 1)
                {
                    value = 1;
                }

                m_relayDuration = value;

                foreach (RecurringEvent re in ScheduleService.GetAllEvents<RecurringEvent>())
                {
                    // Events store milliseconds: 3 seconds becomes 3000.
                    re.Duration = m_relayDuration * 1000;
                }

                // have to do immediate update because sys info is cached - we want data updated
                //   immediately to sync when this value is changed
                DataService.SetScheduleDuration(m_relayDuration * 1000);

                // The seconds value is saved to system info last, after the event and schedule
                // durations are set.
                ISystemInfo info = DataService.GetSystemInfo();
                info.SignalDuration = value;
                DataService.UpdateSystemInfo(info);
            }
        }

        public void DeleteRelayEvent(RecurringEvent re)
        {
            ScheduleService.DeleteEvent(re);
        }

        public void AddRelayEvent(RecurringEvent re)
        {
            // New events take the current relay duration in milliseconds, overriding any duration
            // they carry.
            re.Duration = RelayDurationSeconds * 1000;
            ScheduleService.AddEvent(re);
        }

        public int GetRelayEventCount()
        {
            return ScheduleService.GetAllEvents<RecurringEvent>().Count();
        }

        public bool SchedulerEnabled
        {
            set
            {
                ScheduleService.Enabled = value;
            }
        }

        public void FireRelay()
        {
            // Passes the stored SignalDuration, which is in seconds, straight to the relay.
            DeviceService.ActivateRelay(DataService.GetSystemInfo().SignalDuration);
        }
      
        public bool IsMemoryUsageInWarningMode
        {
            get
            {
                int memInUse = OpenNETCF.WindowsCE.MemoryManagement.MemoryLoad;
                NETLogger.NetLogger.Instance.WriteLine(String.Format("IsInWarning: {0} {1}", memInUse, ConfigurationService.GetEnvironmentConfiguration().MemUsageWarning));
                
                // The threshold is inclusive: a load of 80 with a warning level of 80 counts as a
                // warning.
                if (memInUse >= ConfigurationService.GetEnvironmentConfiguration().MemUsageWarning)
                {
                    if (this.LogService != null)
                    {
                        this.LogService.Log(LogZone.Warning, @"Memory Usage in Warning : " + memInUse);
                    }
                    return true;
                }
                return false;
            }
        }
        public bool IsMemoryUsageInErrorMode
        {
            get
            {
                int memInUse = OpenNETCF.WindowsCE.MemoryManagement.MemoryLoad;
                NETLogger.NetLogger.Instance.WriteLine(String.Format("IsInError: {0} {1}", memInUse, ConfigurationService.GetEnvironmentConfiguration().MemUsageError));
                // Inclusive like the warning check. The error level is read from the same
                // environment configuration.
                if (memInUse >= ConfigurationService.GetEnvironmentConfiguration().MemUsageError)
                {
                    if (this.LogService != null)
                    {
                        this.LogService.Log(LogZone.Error, @"Memory Usage in Error : " + memInUse);
                    }
                    return true;
                }
                return false;
            }
        }
        public void RebootDueToMemoryUsage()
        {
            // The reboot is logged only when a log service is present. The memory error view is
            // shown either way.
            if (this.LogService != null)
            {
                NETLogger.NetLogger.Instance.WriteLine("Logging reboot");
                this.LogService.Log(LogZone.Error, @"Rebooting due to memory usage");
            }

            DoRaiseRequestNewView(typeof(MemErrorView));
        }
        public void StartUpdateProcess()
        {
            UpdateService.BeginUpdate();
        }

        public void RequestTestConnectionView()
        {
            DoRaiseRequestNewView(typeof(AdminTestConnectionView));
        }
		
    }
}

/*
 * Drives the shell's default screen: it opens views by raising the view-change event, applies
 * device settings from lazily loaded system info, and turns fingerprint touches into employee
 * punches. A touch event arrives on the UI thread, the lookup runs on a thread-pool thread in
 * FindFP, and FPSwiped switches back to the main workspace to raise the user-change event and pick
 * the next view. Two flags decide whether a touch starts a lookup. StopRunningServices shuts the
 * services down before it broadcasts Shutdown.
 */
using System;
using System.Windows.Forms;
using PC600.Infrastructure;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF.Fingerprint.Services;
using OpenNETCF.IoC.UI;
using OpenNETCF.IoC;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Constants;
using System.Threading;
using OpenNETCF;
using System.Linq;

namespace PC600.Shell
{
    /// <summary>
    /// Services arrive through ServiceDependency properties, so they stay null until the container
    /// builds this presenter, and most methods below use them.
    /// </summary>
    public class DefaultPresenter : IDefaultPresenter
    {
        #region Events

        /// <summary>
        /// Subscribers return the smart part they created, and RaiseRequestNewView passes it back
        /// so callers can set up the new view's presenter.
        /// </summary>
        [EventPublication("event:ViewChangeRequest")]
        public event ViewRequestHandler<Type> RequestNewView;

        /// <summary>
        /// Raised inside the main-workspace Invoke in FPSwiped, before the next view is chosen.
        /// </summary>
        [EventPublication("event:FingerprintUserChange")]
        public event EventHandler<GenericEventArgs<IEmployee>> FingerprintUserChange;

        /// <summary>
        /// Raised last by StopRunningServices, with a null sender and null args.
        /// </summary>
        [EventPublication("event:Shutdown")]
        public event EventHandler Shutdown;

        #endregion

        #region Properties

        [ServiceDependency]
        public IDataService DataService { get; set; }

        /// <summary>
        /// Used here only to read the supervisor employee class in RequestFingerprintUserEntry.
        /// </summary>
        [ServiceDependency]
        IEntityService EntityService { get; set; }

        [ServiceDependency]
        public ITimeService TimeService { get; set; }

        [ServiceDependency]
        public IStringService StringService { get; set; }

        [ServiceDependency]
        public IDeviceService DeviceService { get; set; }

        [ServiceDependency]
        public IProxBadgeService ProxBadgeService { get; set; }

        /// <summary>
        /// Returns an array of all employees configured on the device.
        /// </summary>
        public IEmployee[] GetEmployeeList()
        {
            return DataService.GetEmployeeList();
        }

        #endregion

        #region Instance Fields

        /// <summary>
        /// True between the Start and Finish registration states; while it is set,
        /// OnFingerprintFPPresent ignores touches so registration scans are not handled as punches.
        /// </summary>
        private bool fingerPrintRegActive;
        /// <summary>
        /// Set on the UI thread before a lookup is queued and cleared by FindFP or FPSwiped when
        /// the lookup ends, so touches during a lookup are dropped.
        /// </summary>
        private bool fingerPrintProcessing;
        /// <summary>
        /// Backing cache for SystemInfo; OnSystemInfoChanged replaces it through the setter.
        /// </summary>
        private ISystemInfo m_systemInfo;

        #endregion

        #region Helpers

        /// <summary>
        /// Looks up the presented fingerprint and processes the matching employee.
        /// </summary>
        /// <param name="svc">The fingerprint service that raised the finger present event.</param>
        private void FindFP(object svc)
        {           
            // svc is the sender passed along by OnFingerprintFPPresent.
            IFingerprintService svcFinger = svc as IFingerprintService;
            Cursor.Current = Cursors.WaitCursor;

            // -1 means no stored fingerprint matched; any other value is used as the key of a
            // stored template.
            Int16 NewFingerID = svcFinger.FindFingerprint();
            if (NewFingerID != -1)
            {
                var NewTemplate = DataService.GetFingerprintTemplateByFingerprintID(NewFingerID);
                Cursor.Current = Cursors.Default;
                if (NewTemplate != null)
                {
                    // The template's EmployeeID gives the employee, and FPSwiped looks the same
                    // employee up again by its GetID value.
                    IEmployee templateEmployee = DataService.GetEmployeeByID(NewTemplate.EmployeeID);
                    if (templateEmployee != null)
                    {
                        FPSwiped(templateEmployee.GetID());
                    }
                    else
                    {
                        // A template without an employee shows NotFoundView, and the flag is
                        // cleared here because FPSwiped does not run.
                        RaiseRequestNewView(typeof(NotFoundView));
                        fingerPrintProcessing = false;
                    }
                }
                else
                {
                    // No template for the matched ID: the flag is cleared and no view is shown.
                    fingerPrintProcessing = false;
                }
            }
            else
            {
                // No match: the touch is dropped silently and the next one is accepted.
                fingerPrintProcessing = false;
            }
            Cursor.Current = Cursors.Default;
        }

        private void FPSwiped(EntityIdentifier ID)
        {
            //Get Employee and check for null
            //Fire FingerprintUserChange topic
            IEmployee employee = DataService.GetEmployeeByID(ID);
            if (employee == null)
            {
                RaiseRequestNewView(typeof(NotFoundView));
            }
            else
            {
                // The main workspace is read from the root work item's items by key, and the cast
                // expects a DeckWorkspace stored there.
                DeckWorkspace defaultWorkspace = (OpenNETCF.IoC.UI.DeckWorkspace)RootWorkItem.Items.Get("workspace:Main");
                
                //IMP! ALL UI CONTROL FUNCTIONS ARE NOT THREADSAFE! 
                //Therefore we have to invoke the main thread to make the call for this UI function
                //otherwise the app crashes
                defaultWorkspace.Invoke(new OpenNETCF.Windows.Forms.MethodInvoker(()=>{
                    if (FingerprintUserChange != null)
                    {
                        FingerprintUserChange(this, new GenericEventArgs<IEmployee>(employee));
                    }
                    //Process the fingerprint id into View based on state.
                    RequestFingerprintUserEntry(employee);
                }));
            }

            // Cleared only after the Invoke call returns, so a new touch is accepted once the
            // employee's view has been requested.
            fingerPrintProcessing = false;
        }
        /// <summary>
        /// Returns the subscriber's smart part, or null when no handler is attached.
        /// </summary>
        protected ISmartPart RaiseRequestNewView(Type viewType)
        {
            if (RequestNewView != null)
            {
                return RequestNewView(this, viewType);
            }
            return null;
        }
        /// <summary>
        /// The first read loads from DataService. A null result is not cached, so every later read
        /// asks DataService again until system info exists.
        /// </summary>
        private ISystemInfo SystemInfo
        {
            get
            {
                if (m_systemInfo == null)
                {
                    m_systemInfo = DataService.GetSystemInfo();
                }

                return m_systemInfo;
            }
            set
            {
                m_systemInfo = value;
            }
        }

        #endregion
        #region Presenter Requests

        public void RequestPINEntry()
        {
            // Each PIN request opens the PIN view and then sets its presenter's NavigationType,
            // which decides the area shown after authentication.
            PINEntryView view = RaiseRequestNewView(typeof(PINEntryView)) as PINEntryView;
            view.Presenter.NavigationType = NavigationType.Management;
        }
        public void RequestPINThenTotals()
        {
            PINEntryView view = RaiseRequestNewView(typeof(PINEntryView)) as PINEntryView;
            // Supervisor and Totals are combined as flags, and AfterAuthenticatedForm names
            // ViewTotalsView as the form opened after a valid PIN.
            view.Presenter.NavigationType = NavigationType.Supervisor | NavigationType.Totals;
            view.Presenter.AfterAuthenticatedForm = typeof(ViewTotalsView);
        }
        public void RequestPINThenTips()
        {
            PINEntryView view = RaiseRequestNewView(typeof(PINEntryView)) as PINEntryView;
            view.Presenter.NavigationType = NavigationType.Supervisor;
            view.Presenter.AfterAuthenticatedForm = typeof(EmployeeAmountEntryView);
        }
        public void RequestPINThenTransfer()
        {
            PINEntryView view = RaiseRequestNewView(typeof(PINEntryView)) as PINEntryView;
            view.Presenter.NavigationType = NavigationType.Supervisor;
            view.Presenter.AfterAuthenticatedForm = typeof(EmployeeTransferDepartmentView);
        }
        public void RequestDeviceSupervisor()
        {
            PINEntryView view = RaiseRequestNewView(typeof(PINEntryView)) as PINEntryView;
            view.Presenter.NavigationType = NavigationType.DeviceSupervisor;
        }
        public void RequestDeviceAdministrator()
        {
            PINEntryView view = RaiseRequestNewView(typeof(PINEntryView)) as PINEntryView;
            view.Presenter.NavigationType = NavigationType.DeviceAdministrator;
        }
        private void RequestUpdateRequiredView()
        {
            RaiseRequestNewView(typeof(UpdateRequiredView));
        }
        public void RequestDefaultView()
        {
            RaiseRequestNewView(typeof(DefaultView));
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Checks to see if the database is empty, and if it is shows a message to the user if so.
        /// </summary>
        /// <returns>If not empty returns true otherwise false.</returns>
        public bool CheckForEmptyDatabase()
        {
            // A missing system-info record is taken to mean the database is empty.
            bool isValid = SystemInfo != null;

            if (!isValid)
            {
                // The first request creates the message view, so its options can be set: the
                // EmptyDatabase string, an error type, an Ignore button and DefaultView as the
                // follow-up view.
                MessageView messageView = RaiseRequestNewView(typeof(MessageView)) as MessageView;
                messageView.Presenter.MessageOptions = new MessageFormParameters(StringService.GetString("EmptyDatabase"), MessageFormTypes.Error, MessageFormButtons.Ignore, typeof(DefaultView));
                // The view is requested a second time after its options have been set.
                RaiseRequestNewView(typeof(MessageView));
            }
            return isValid;
        }

        /// <summary>
        /// Obtains system culture information and sets the device's defaults to that culture information
        /// </summary>
        public void SetSystemCulture()
        {
            if (SystemInfo != null)
            {
                // The list of selectable cultures; the stored choice is applied only if it appears
                // here.
                var result = StringService.GetSystemCultures();
                string sysCultureChoice = SystemInfo.LanguageCultureName;
                // A null or empty stored culture falls back to en-us.
                if (String.IsNullOrEmpty(sysCultureChoice))
                {
                    //default to English US
                    StringService.SetCurrentCulture("en-us");
                    return;
                }
                // The comparison is exact string equality, so a stored "fr-FR" against a listed
                // "fr-fr" finds no match and falls back to en-us.
                if (result.Where(n => n.Name == sysCultureChoice).FirstOrDefault() != null)
                {
                    StringService.SetCurrentCulture(sysCultureChoice);
                }
                else
                {
                    //default to English US
                    StringService.SetCurrentCulture("en-us");
                }
            }
        }

        /// <summary>
        /// Gets the time zone from the system settings and applies it
        /// </summary>
        public void SetTimeZoneDetails()
        {
            // Without system info or with an empty time zone, the device's current time settings
            // stay unchanged.
            if ((SystemInfo != null) && (!String.IsNullOrEmpty(SystemInfo.TimeZone)))
            {
                // The same DSTMode value sets AutoDST and is also passed to SetTimeZone.
                TimeService.AutoDST = SystemInfo.DSTMode;
                TimeService.SetTimeZone(SystemInfo.TimeZone, SystemInfo.DSTMode);
            }
        }

        public void StopRunningServices()
        {
            // Time, device and badge services are shut down first, and Shutdown is raised after
            // them for modules and shell subscribers.
            TimeService.Shutdown();
            DeviceService.Shutdown();
            ProxBadgeService.Shutdown();

            //Raise shutdown event received by all modules and shell subscribers
            if (Shutdown != null)
            {
                Shutdown(null, null);
            }
        }

        public void RequestFingerprintUserEntry(IEmployee employee)
        {
            // Supervisors, matched by employee class ID, go to the employee list instead of
            // punching.
            if (employee.EmployeeClass.EmployeeClassID == EntityService.SupervisorClass.EmployeeClassID)
            {
                RaiseRequestNewView(typeof(EmployeeListView));
            }
            else
            {
                // Employees whose punches DataService rejects see the lockout view and get no
                // punch.
                if (!DataService.EmployeeCanPunch(employee))
                {
                    RaiseRequestNewView(typeof(EmployeeLockoutView));
                }
                else
                {
                    //Employee punch start
                    var punch = DataService.CreateRegistrationForEmployee(employee, TimeService.CurrentTime, 0, TransactionTypes.In);

                    // When no punch is created nothing is recorded, but the confirmation view is
                    // still shown.
                    if (punch != null)
                    {
                        var employeeInfo = DataService.AddPunch(punch);
                        // The employee's real-time info and punch status are updated from
                        // AddPunch's result, so the confirmation view reflects the new punch.
                        employee.RealtimeEmployeeInfo = employeeInfo;
                        employee.PunchStatus = employeeInfo.LastPunchType;
                    }
                    
                    //Employee punch end

                    RaiseRequestNewView(typeof(UserConfirmationView));
                }
            }
        }

        #endregion

        #region Event Subscriptions

        /// <summary>
        /// Although the subscription asks for the UI thread, the body still runs through the main
        /// workspace's Invoke.
        /// </summary>
        [EventSubscription("event:UpdateRequired", ThreadOption = ThreadOption.UserInterface)]
        public void UpdateRequiredHandler(object sender, GenericEventArgs<bool> updateStarting)
        {
            DeckWorkspace defaultWorkspace = (OpenNETCF.IoC.UI.DeckWorkspace)RootWorkItem.Items.Get("workspace:Main");
            defaultWorkspace.Invoke(new OpenNETCF.Windows.Forms.MethodInvoker(() =>
            {
                // True shows the update view with an Error indicator; false returns to the default
                // view with the ReadyToPunch indicator.
                if (updateStarting.Value)
                {
                    RequestUpdateRequiredView();
                    DeviceService.SetIndicatorStatus(ClockIndicatorStatus.Error);
                }
                else
                {
                    RequestDefaultView();
                    DeviceService.SetIndicatorStatus(ClockIndicatorStatus.ReadyToPunch);
                }
            }));
        }

        [EventSubscription("event:SystemInfoChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
        {
            // A null payload is ignored and the cached system info is kept.
            if (sysInfo.Value != null)
            {
                // Replaces the cache and reapplies the culture; the time zone is not reapplied
                // here.
                SystemInfo = sysInfo.Value;
                SetSystemCulture();
            }
        }

        [EventSubscription("event:FingerprintRegistrationStateChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnFingerprintRegistrationStateChanged(object sender, GenericEventArgs<FingerprintRegistrationState> regState)
        {
            // States other than Start and Finish leave the flag unchanged.
            if (regState.Value == FingerprintRegistrationState.Start)
                fingerPrintRegActive = true;
            if (regState.Value == FingerprintRegistrationState.Finish)
                fingerPrintRegActive = false;
        }

        [EventSubscription("event:FingerprintFPPresent", ThreadOption = ThreadOption.UserInterface)]
        public void OnFingerprintFPPresent(object sender, EventArgs args)
        {
            //Only process fingerprints when not in a registration event 
            if (!fingerPrintRegActive && !fingerPrintProcessing)
            {
                // Set before queueing, so a second touch that arrives before the worker starts is
                // dropped.
                fingerPrintProcessing = true;
                IFingerprintService fingerprintService = sender as IFingerprintService;
                // The match runs off the UI thread, with the sender as the work item's state
                // argument.
                ThreadPool.QueueUserWorkItem(FindFP, fingerprintService);
            }
        }

        #endregion
        
        #region System Language

        /// <summary>
        /// Returns the system language.
        /// </summary>
        public string GetSystemLanguage()
        {
            // Read from BasePresenter's static SystemLanguage.
            return BasePresenter.SystemLanguage;
        }

        #endregion
    }
}

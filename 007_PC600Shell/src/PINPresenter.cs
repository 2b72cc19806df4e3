/*
 * Drives the punch-clock sign-in flow. A typed PIN, or a badge number from the BadgePresented
 * event, reaches PINEntered, which looks up the employee and checks their rights against the
 * current NavigationType. It then records a punch, sets up a supervisor or admin session, or
 * requests an error view. NavigationType is the state that steers every branch; its setter tells
 * subscribers about sticky-mode changes and navigation changes, and switching to DefaultView or
 * PINEntryView resets it to PIN_Punch. When AfterAuthenticatedForm is set, a successful sign-in
 * opens that view instead of punching, and a supervisor override ID is held until the next punch
 * registration uses it.
 */
using System;
using System.Linq;
using System.Diagnostics;

using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using OpenNETCF.Windows;
using OpenNETCF.Windows.Forms;

using PC600.Infrastructure;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;

namespace PC600.Shell
{
    /// <summary>
    /// Gets its services through ServiceDependency injection and talks to other components only
    /// through the published and subscribed event names below.
    /// </summary>
    public class PINPresenter : BasePresenter, IPINPresenter
    {
        #region PrismV1 Event Pub/Sub

        [EventPublication("event:EmployeeAccessLevelChanged")]
        public event EventHandler<GenericEventArgs<NavigationType>> NavigationTypeChanged;

        [EventPublication("event:HostUpdateAllowedNavigation")]
        public event EventHandler<GenericEventArgs<bool>> OnHostUpdateAllowedNavigation;

        #endregion

        #region Private Members

        private INotFoundPresenter   m_notFoundPresenter;
        private NavigationType       m_navType = NavigationType.Default;
        private string               m_badgeEntered = String.Empty;
        private bool                 m_badgePunchEnabled = true;
        private bool                 m_pinViewStickyMode = false;

        private int                  m_supervisorOverrideID = 0;

        /// <summary>
        /// Resolved from the root work item's services on first access and cached; if the lookup
        /// gives null, it is tried again on the next access.
        /// </summary>
        public INotFoundPresenter NotFoundPresenter
        {
            get
            {
                if (m_notFoundPresenter == null)
                    m_notFoundPresenter = RootWorkItem.Services.Get<INotFoundPresenter>();

                return m_notFoundPresenter;
            }
        }

        /// <summary>
        /// A one-shot target view: PINEntered clears it after using it, and ScreenTimeout and a
        /// switch to DefaultView also clear it.
        /// </summary>
        public System.Type AfterAuthenticatedForm
        {
            get;
            set;
        }
    
        public NavigationType NavigationType
        {
            get
            {
                return m_navType;
            }
            set
            {
                // if we're going into sticky mode, let everyone know
                bool wasSticky = m_pinViewStickyMode;
                // Sticky mode is on only when every bit of StickyPIN_Mask is set in the new value.
                m_pinViewStickyMode = (value & NavigationType.StickyPIN_Mask) == NavigationType.StickyPIN_Mask;
                // True is published on every assignment of a sticky value, even if already sticky;
                // false is published only on the change from sticky to non-sticky.
                if (m_pinViewStickyMode)
                {
                    if (OnHostUpdateAllowedNavigation != null)
                        OnHostUpdateAllowedNavigation(this, new GenericEventArgs<bool>(true));
                }
                else if(wasSticky && !m_pinViewStickyMode)
                    if (OnHostUpdateAllowedNavigation != null)
                        OnHostUpdateAllowedNavigation(this, new GenericEventArgs<bool>(false));

                // NavigationTypeChanged fires only for a different value, but the sticky
                // notification above runs on every assignment.
                if (m_navType != value)
                {
                    m_navType = value;
                    RaiseNavigationTypeChanged(m_navType);
                }
            }
        }

        #region Service Dependencies

        [ServiceDependency]
        ITimeService              TimeService { get; set; }

        [ServiceDependency]
        IDataService              DataService { get; set; }

        [ServiceDependency]
        IEntityService            EntityService { get; set; }

        [ServiceDependency]
        IStringService            StringService { get; set; }

        [ServiceDependency]
        IDeviceService            DeviceService { get; set; }

        [ServiceDependency]
        IActiveEmployeePresenter  ActiveEmployeePresenter { get; set; }

        [ServiceDependency]
        IEmployeeAdminPresenter EmployeeAdminPresenter { get; set; }

        #endregion

        #endregion

        #region Event Handlers

        [EventSubscription("event:SetBadgePunchEnabled", ThreadOption.UserInterface)]
        public void OnBadgeEnabledChange(object sender, GenericEventArgs<bool> enabled)
        {
            Debug.WriteLine("[PINPres] BadgePunchEnabled " + enabled.Value.ToString());
            m_badgePunchEnabled = enabled.Value;
            // Any change of the badge flag, enabling or disabling, resets navigation to PIN_Punch.
            this.NavigationType = NavigationType.PIN_Punch;
        }

        /// <summary>
        /// Handler for when a new badge is presented to the ProxBadge device
        /// </summary>
        [EventSubscription("event:BadgePresented", ThreadOption.UserInterface)]
        public void OnBadgePresented(object sender, GenericEventArgs<string> badgeNumber)
        {
            // Badges presented while badge punching is disabled are dropped without any view
            // change.
            if (!m_badgePunchEnabled)
            {
                Debug.WriteLine("[PINPres] OnBadgePresented called, but m_badgePunchEnabled == false - exiting");
                return;
            }

            PINThruBadge(badgeNumber.Value);
        }

        [EventSubscription("event:GoHome", ThreadOption.UserInterface)]
        public virtual void OnGoHome()
        {
            // DeckWorkspace must be updated on the UI thread - steal the thread and update
            ((DeckWorkspace)RootWorkItem.Items.Get("workspace:Main")).Invoke(new MethodInvoker(delegate
            {
                Debug.WriteLine("[PINPresenter] EventSubscription(GoHome)");
                RaiseRequestNewView(typeof(DefaultView));
            }));
        }

        [EventSubscription("event:UpdateRequired", ThreadOption.UserInterface)]
        public void UpdateRequiredHandler(object sender, GenericEventArgs<bool> updateStarting)
        {
            if (updateStarting.Value == false)
            {
                // clear out any active employee data
                var eap = EmployeeAdminPresenter;
                var aep = ActiveEmployeePresenter;

                // Both references are cleared only when updateStarting is false; a true value
                // changes nothing here.
                eap.AdministeredEmployee =  aep.ActiveEmployee = null;
            }
        }

        #endregion

        #region Base Presenter Method Overrides

        protected override void OnChangingView(Type viewType)
        {
            base.OnChangingView(viewType);

            //we use Default and Confirmation Default(Below)  as the default screen between Punches. Both of these screens 
            //will reset the Mask. So we will want to do here also.
            if (viewType == typeof(DefaultView))
            {
                // DefaultView resets both navigation and any pending AfterAuthenticatedForm, while
                // PINEntryView resets navigation only.
                this.NavigationType = NavigationType.PIN_Punch;
                AfterAuthenticatedForm = null;
            }

            //Any where it is used will take it to default as (swap to away screen is not handled by the PIN screen
            if (viewType == typeof(PINEntryView))
            {
                this.NavigationType = NavigationType.PIN_Punch;
            }
        }

        #endregion

        #region Public Methods

        public void PINThruBadge(string badge)
        {
            // The badge is held in a field because PINEntered treats an empty PIN as the badge
            // path and reads it from there; PINEntered clears it after the lookup.
            m_badgeEntered = badge;
            PINEntered(String.Empty, UserValidationTypes.BadgeNumber);
        }

        void DoAdminPINEntry(string pin)
        {
            ISystemInfo info = DataService.GetSystemInfo();

            // An exact, case-sensitive string comparison with the stored admin password; any
            // mismatch goes to InsufficientAccessView.
            if (info.AdminPassword.Equals(pin))
            {
                RaiseRequestNewView(typeof(AdminHomeView));
            }
            else
            {
                RaiseRequestNewView(typeof(InsufficientAccessView));
            }
        }

        #endregion

        #region ChangeIndicatorStatus

        [EventPublication("event:ChangeIndicatorStatus")]
        public event EventHandler<GenericEventArgs<ClockIndicatorStatus>> ChangeIndicatorStatus;

        [EventPublication("event:ToggleIdleScreenEnabled")]
        public event EventHandler ToggleIdleScreenEnabled;
        public void ToggleScreenIdleDetection()
        {
            // Fire is raised only when something has subscribed.
            if (ToggleIdleScreenEnabled != null)
                ToggleIdleScreenEnabled.Fire(this, EventArgs.Empty);
        }

        void RaiseChangeIndicatorStatus( ClockIndicatorStatus status)
        {
            if (ChangeIndicatorStatus != null)
            {
                ChangeIndicatorStatus(this, new GenericEventArgs<ClockIndicatorStatus>(status));
                // The log line is written only when the event actually had subscribers.
                Debug.WriteLine("ChangeIndicatorStatus Event: " + status);
            }
        }

        #endregion

        #region PIN / Badge Logic

        public void PINEntered(string PIN, UserValidationTypes authMethod)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            Debug.WriteLine(">> PIN entered");

            // Both PIN and badge input are ignored unless the current view is in Punch access mode
            // and is not a MessageView.
            if (StateService.CurrentView.AccessMode != AccessMode.Punch)
            {
                Debug.WriteLine("  current view not in punch mode - exiting");
                return;
            }

            if (StateService.CurrentView is MessageView)
            {
                Debug.WriteLine("  current view is MessageView - exiting");
                return;
            }
            
            // is this an admin PIN?
            if (NavigationType == NavigationType.Admin_Punch)
            {
                // In Admin_Punch mode the PIN is only checked against the admin password; no
                // employee lookup or punch happens.
                DoAdminPINEntry(PIN);
                return;
            }

            ISystemInfo info = DataService.GetSystemInfo();
            // The system language is set before the lookup, so the error views below use it.
            BasePresenter.SystemLanguage = info.LanguageCultureName;

            // look up the employee
            IEmployee employee = null;
            // A non-empty PIN takes priority over a stored badge, and in that case m_badgeEntered
            // is left as it is; when several employees match, the first is used.
            if (!String.IsNullOrEmpty(PIN))
            {
                employee = DataService.GetEmployeeByPIN(PIN).FirstOrDefault();
            }
            else if (!String.IsNullOrEmpty(m_badgeEntered))
            {
                employee = DataService.GetEmployeeByBadgeNumber(m_badgeEntered).FirstOrDefault();

                // (x | F) != F holds whenever x has a bit outside F, so the switch to BadgePunch
                // is skipped only when no AdminRead_Mask bits are missing and the value has no
                // bits beyond Supervisor_Punch or beyond OverrideDown_Punch.
                if (employee != null &&
                    (NavigationType & NavigationType.AdminRead_Mask) != NavigationType.AdminRead_Mask &&
                    (NavigationType | NavigationType.Supervisor_Punch) != NavigationType.Supervisor_Punch &&
                    (NavigationType | NavigationType.OverrideDown_Punch) != NavigationType.OverrideDown_Punch)
                {
                    NavigationType = NavigationType.BadgePunch;
                }

                // The badge is cleared whether or not an employee matched, so later input cannot
                // reuse it.
                m_badgeEntered = String.Empty;
            }

            // if no employee was found, we will handle it here
            if (employee == null)
            {

                // The not-found presenter is configured before the view is requested, so the view
                // reads the UserInfoNotFound mode.
                NotFoundPresenter.DisplayMode = StopUserErrorType.UserInfoNotFound;
                NotFoundPresenter.ErroredEmployee = null;

                SetEmployeeLanguage(employee);
                RaiseRequestNewView(typeof(NotFoundView));
                return;
            }

            // check to see if the employee even has rights to do this right now

            // logic here is:
            // if the employee's class is not supervisor and
            //    if they are trying to punch as supervisor or
            //    if they are trying to make a supervisor override or
            //    if they aren't tyring to punch as the right authentication method or
            //    if the authentication method is not supported by the system
            // fail the check
            if (employee != null)
            {
                // Example: with authMethod BadgeNumber and an employee supporting only Pin, the
                // AND gives None and the user is sent to InsufficientAccessView; the system-wide
                // flags are checked the same way as an int.
                if (
                    (NavigationType == NavigationType.Supervisor_Punch &&
                     employee.EmployeeClass.EmployeeClassID != EntityService.SupervisorClass.EmployeeClassID) ||
                    (NavigationType == NavigationType.OverrideDown_Punch &&
                     employee.EmployeeClass.EmployeeClassID != EntityService.SupervisorClass.EmployeeClassID) ||
                    // ensure this employee is allowed to authenticate with this method
                    (((employee.SupportedUserValidationTypes & authMethod) == UserValidationTypes.None) ||
                    ((DataService.GetSystemInfo().SupportedUserValidationTypes & (int)authMethod) == 0)))
                {
                    SetEmployeeLanguage(employee);
                    RaiseRequestNewView(typeof(InsufficientAccessView));
                    return;
                }
            }

            // supervisor override?
            if (NavigationType == NavigationType.OverrideDown_Punch)
            {
                // The override is recorded against the active employee. Navigation then returns to
                // PIN_Punch, and PINEntered runs again with the active employee's PIN, so their
                // punch goes through the normal path carrying m_supervisorOverrideID. This needs a
                // non-null ActiveEmployee, and the recursive call checks the view and validation
                // types again.
                m_supervisorOverrideID = DataService.AddSupervisorOverride(employee, ActiveEmployeePresenter.ActiveEmployee);
                NavigationType = NavigationType.PIN_Punch;
                PINEntered(ActiveEmployeePresenter.ActiveEmployee.EmployeePIN, UserValidationTypes.Pin);
                return;
            }
            else if ((NavigationType & NavigationType.PIN_Mask) == NavigationType.PIN_Mask)
            {
                // assign this employee as the active employee
                ActiveEmployeePresenter.ActiveEmployee = employee;
            }
            else if(NavigationType == NavigationType.Supervisor_Punch)
            {
                this.EmployeeAdminPresenter.SupervisorEmployee = this.EmployeeAdminPresenter.AdministeredEmployee = employee;
            }

            // On this path no punch is recorded; the lockout check is skipped only when all
            // AdminRead_Mask bits are set.
            if (AfterAuthenticatedForm != null)
            {
                // when in this mode, we don't validate that the employee can punch - they are making administrative changes
                if ((NavigationType & NavigationType.AdminRead_Mask) != NavigationType.AdminRead_Mask)
                {
                    if (!DataService.EmployeeCanPunch(employee))
                    {
                        SetEmployeeLanguage(employee);
                        RaiseRequestNewView(typeof(UserLockoutView));
                    }
                    else
                    {
                        RaiseRequestNewView(AfterAuthenticatedForm);
                    }
                }
                else
                {
                    RaiseRequestNewView(AfterAuthenticatedForm);
                }

                // Cleared after either outcome, so the form is used for exactly one sign-in.
                AfterAuthenticatedForm = null;
                return;
            }
            else
            {

                // A supervisor with no target form goes to the employee list without punching.
                if (NavigationType == NavigationType.Supervisor_Punch)
                {
                    RaiseRequestNewView(typeof(EmployeeListView));
                    return;
                }
            }

            // check to see if the punch can go through
            if (!DataService.EmployeeCanPunch(employee))
            {
                SetEmployeeLanguage(employee);
                RaiseRequestNewView(typeof(UserLockoutView));
                return;
            }

            // we found someone, now make the punch
            IPunch punch = DataService.CreateRegistrationForEmployee(employee, TimeService.CurrentTime, m_supervisorOverrideID);

            // reset the supervisor override
            m_supervisorOverrideID = 0;


            bool addedAsDupe = false;
            RealtimeEmployeeInquiry ri;
            // If no registration is created, nothing is added and addedAsDupe stays false, so the
            // confirmation view is still shown.
            if (punch != null)
            {
                ri = DataService.AddPunch(punch);

                employee.RealtimeEmployeeInfo = ri;

                employee.PunchStatus = ri.LastPunchType;

                // The data service's result decides whether this punch was a duplicate, which only
                // changes the view shown below.
                addedAsDupe = ri.LastPunchDupe;
            }

            if (!addedAsDupe)
            {
                // also may include access-level-policy to decide if they can pop the mag - though this may
                // just be a punch-level-policy - IE if this punch is a badge out, DENY
                if (employee.AllowAccess)
                {
                    // The relay runs for employees with AllowAccess whether or not the punch was a
                    // duplicate.
                    RunRelay();
                }

                SetEmployeeLanguage(employee);
                RaiseRequestNewView(typeof(UserConfirmationView));
            }
            else
            {
                // tell the user
                if (employee.AllowAccess)
                {
                    RunRelay();
                }

                // Duplicates reuse NotFoundView with the AddedAsDuplicate display mode.
                this.NotFoundPresenter.DisplayMode = StopUserErrorType.AddedAsDuplicate;
                this.NotFoundPresenter.ErroredEmployee = null;

                SetEmployeeLanguage(employee);
                RaiseRequestNewView(typeof(NotFoundView));
            }
        }

        void SetEmployeeLanguage(IEmployee employee)
        {
        }

        #endregion

        public void ScreenTimeout()
        {
            // return us to default view
            ISystemInfo info = DataService.GetSystemInfo();
            // Restores the system culture before returning to the default view, so the next user
            // starts in the system language.
            StringService.SetCurrentCulture(info.LanguageCultureName);

            AfterAuthenticatedForm = null;
            this.RaiseRequestNewView(typeof(DefaultView));
        }



        #region Private Methods

        protected void RaiseNavigationTypeChanged(NavigationType navType)
        {
            // Subscribers receive the value just stored in m_navType.
            if (NavigationTypeChanged != null)
                NavigationTypeChanged(this, new GenericEventArgs<NavigationType>(navType));
        }

        private void RunRelay()
        {
            // The relay fires only in SignalDurationAccessGranted mode, for the SignalDuration
            // read from system info.
            if (DataService.GetSystemInfo().RelayMode == RelayMode.SignalDurationAccessGranted)
            {
                DeviceService.ActivateRelay(DataService.GetSystemInfo().SignalDuration);
            }
        }
        #endregion
    }
}

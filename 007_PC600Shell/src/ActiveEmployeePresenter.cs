/*
 * Presenter that tracks the employee currently using the clock, loads that employee's realtime
 * data when first needed, picks the text and audio played after a punch, records department
 * transfers and tip amounts, and drives screen changes. The IoC container fills the service
 * properties through ServiceDependency, and every screen change goes through RaiseRequestNewView,
 * which returns whatever view the ViewChangeRequest subscriber hands back. State shared across
 * calls is the active employee and the last tip entered; setting a different employee resets both.
 * Most methods dereference the active employee, so one must be set before they are called.
 */
using System;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using System.Linq;
using System.Collections.Generic;

namespace PC600.Shell
{
    public class ActiveEmployeePresenter : IActiveEmployeePresenter
    {
        private IEmployee m_employee;
        /// <summary>
        /// Reset to zero whenever a different employee becomes active, and set only by AddAmount
        /// after the data service accepts the tip.
        /// </summary>
        private decimal m_tipAmount;  //holds what amount was entered into the system when supervisor options were activated

        [ServiceDependency]
        public IDataService DataService { get; set; }

        [ServiceDependency]
        public IStringService StringService { get; set; }

        [ServiceDependency]
        public IEntityService EntityService { get; set; }

        [ServiceDependency]
        public IConfigurationService ConfigurationService { get; set; }

        [ServiceDependency]
        public ITimeService TimeService { get; set; }

        [ServiceDependency]
        public IConnectivityService ConnectivityService { get; set; }

        [ServiceDependency]
        public IDeviceService DeviceService { get; set; }

        /// <summary>
        /// Returns the stored employee as is, without the realtime lookup that ActiveEmployee
        /// performs, so callers that use it never trigger a data-service call.
        /// </summary>
        public IEmployee ActiveEmployeeSimple
        {
            get { return m_employee; }
        }

        public IEmployee ActiveEmployee
        {
            get
            {
                // An inquiry whose ID is 0 marks realtime data as not yet loaded; the setter
                // installs such an empty inquiry, so the first read after a change does the
                // lookup.
                if (m_employee != null
                    && m_employee.RealtimeEmployeeInfo.ID.ID == 0)
                {
                    m_employee.RealtimeEmployeeInfo = DataService.GetRealtimeEmployeeDetails(m_employee.GetID());

                    // PunchStatus is copied only when the lookup returned a real record, so a
                    // failed lookup leaves the previous punch status in place.
                    if (m_employee.RealtimeEmployeeInfo.ID.ID != 0)
                        m_employee.PunchStatus = m_employee.RealtimeEmployeeInfo.LastPunchType;
                }

                return m_employee;
            }
            set
            {
                if (value != null)
                {
                    // The outgoing employee's realtime data is discarded even when the same
                    // employee is set again, which forces the next ActiveEmployee read to fetch
                    // fresh details.
                    if (m_employee != null)
                    {
                        m_employee.RealtimeEmployeeInfo = new RealtimeEmployeeInquiry();
                    }
                    // if the employee has changed, update the state
                    if (m_employee == null || m_employee.GUID != value.GUID)
                    {
                        m_employee = value;
                        m_tipAmount = 0;
                        m_employee.RealtimeEmployeeInfo = new RealtimeEmployeeInquiry();

                        RaiseActiveEmployeeChanged(m_employee);
                    }
                }
                else
                {
                    // Clearing with null raises no ActiveEmployeeChanged event and leaves
                    // TipAmount unchanged.
                    m_employee = value;
                }
            }
        }

        public IEmployee OverrideSupervisor
        {
            get;
            set;
        }

        public string PunchTextMessage
        {
            get;
            set;
        }

        public ClockType ClockType
        {
            // Read from the current configuration on every access, so a configuration change takes
            // effect without rebuilding the presenter.
            get { return ConfigurationService.GetCurrentConfiguration().TimeFormat; }
        }

        public decimal TipAmount
        {
            get { return m_tipAmount; }
            private set { m_tipAmount = value; }
        }

        // events
        [EventPublication("event:ActiveEmployeeChanged")]
        public event EventHandler<GenericEventArgs<IEmployee>> ActiveEmployeeChanged;

        #region IActionPresenter Members
        [EventPublication("event:ViewChangeRequest")]
        public event ViewRequestHandler<Type> RequestNewView;

        /// <summary>
        /// Restores the culture to the system language before navigating, so an employee-specific
        /// language does not carry over to the idle or PIN screen.
        /// </summary>
        public void ScreenTimeout(bool goHome)
        {
            ISystemInfo sysInfo = DataService.GetSystemInfo();
            StringService.SetCurrentCulture(sysInfo.LanguageCultureName);

            if (goHome)
                RaiseRequestNewView(typeof(DefaultView));
            else
                RaiseRequestNewView(typeof(PINEntryView));
        }

        /// <summary>
        /// Records a transfer punch at the current time for the newly chosen department, refreshes
        /// the employee's realtime data from the result, then shows either the repunch error or the
        /// transfer confirmation; if no punch is created it returns to the home screen.
        /// </summary>
        public void SetDepartmentAndConfirm(IDepartment transferredDept)
        {
            ActiveEmployeeSimple.Department = transferredDept;
            IPunch punch = DataService.CreateRegistrationForEmployee(ActiveEmployeeSimple, TimeService.CurrentTime, 0, TransactionTypes.Transfer);

            if (punch != null)
            {
                RealtimeEmployeeInquiry inquiry = DataService.AddPunch(punch);

                ActiveEmployeeSimple.RealtimeEmployeeInfo = inquiry;
                ActiveEmployeeSimple.PunchStatus = inquiry.LastPunchType;

                // A duplicate punch shows the stop screen in IllegalRepunch mode; if no
                // INotFoundPresenter is registered, the method ends without changing the view.
                if (inquiry.LastPunchDupe)
                {
                    var notFoundPresenter = RootWorkItem.Services.Get<INotFoundPresenter>();

                    if (notFoundPresenter != null)
                    {
                        notFoundPresenter.DisplayMode = StopUserErrorType.IllegalRepunch;
                        notFoundPresenter.ErroredEmployee = null;
                        RaiseRequestNewView(typeof(NotFoundView));
                        return;
                    }
                }
                else
                {
                    EmployeeTransferDeptConfirmView view = RaiseRequestNewView(typeof(EmployeeTransferDeptConfirmView)) as EmployeeTransferDeptConfirmView;
                    // The returned view is cast with as and used directly, so this relies on the
                    // subscriber handing back an EmployeeTransferDeptConfirmView.
                    view.SetUpdateFlag(true);
                    return;
                }
            }
            else
            {
                ScreenTimeout(true);
            }
        }

        protected void RaiseActiveEmployeeChanged(IEmployee employee)
        {
            // Skips raising when nothing has subscribed.
            if (ActiveEmployeeChanged != null)
            {
                ActiveEmployeeChanged(this, new GenericEventArgs<IEmployee>(employee));
            }
        }

        public string GetSystemLanguage()
        {
            return BasePresenter.SystemLanguage;
        }
        #endregion

        /// <summary>
        /// Resolves the departments the active employee may transfer into by matching
        /// allowed-department records on EmployeeID and then looking each one up by DepartmentID.
        /// For example, two matching records yield up to two departments, in the order of the
        /// allowed list; no match yields an empty array, never null.
        /// </summary>
        public IDepartment[] GetDepartments()
        {
            var allowedDepts = DataService.GetEmployeeAllowedDepartments().Where(n => n.EmployeeID == ActiveEmployeeSimple.EmployeeID).ToArray();

            IDepartment[] depts = null;

            if (allowedDepts == null || allowedDepts.Length == 0)
            {
                depts = new IDepartment[0];
            }
            else
            {
                List<IDepartment> allowedDeptList = new List<IDepartment>(allowedDepts.Length);

                foreach (var d in allowedDepts)
                {
                    var temp = DataService.GetDepartmentsByID(d.DepartmentID);

                    if (temp != null)
                    {
                        // Only the first department returned for each ID is kept.
                        allowedDeptList.Add(temp.FirstOrDefault());
                    }
                }

                depts = allowedDeptList.ToArray();
            }

            return depts;
        }

        /// <summary>
        /// Chooses the audio cue for a punch in this order: none for a temporary-out punch; a
        /// custom message's own cue; otherwise, when the employee has an environment, the employee
        /// environment's time ranges if it uses ranges, else the global environment's ranges or its
        /// In/Out cue. With neither a custom message nor an environment it returns null.
        /// </summary>
        public IAudioCue GetPunchInAudio(ICustomMessage customMessage)
        {
            IAudioCue punchInMessage = null;

            if (ActiveEmployee.RealtimeEmployeeInfo.LastPunchType == PunchStatus.TemporaryOut)
            {
                return null;
            }

            if (customMessage == null && ActiveEmployee.Environment != null)
            {
                if (!ActiveEmployee.Environment.UseRanges)
                {
                    var globalEnv = DataService.GetSystemInfo().GlobalEnvironmentID;
                    var earlyEnv = DataService.GetEnvironmentsByID(globalEnv).FirstOrDefault();
                    // Stays -1 for punch types other than In and Out, and any value of 0 or below
                    // skips the lookup, so no cue is returned.
                    int audioId = -1;

                    if (earlyEnv.UseRanges)
                    {
                        punchInMessage = FetchMessageRangeAudioCue(earlyEnv);

                        return punchInMessage;
                    }

                    if (ActiveEmployee.RealtimeEmployeeInfo.LastPunchType == PunchStatus.In)
                    {
                        audioId = earlyEnv.InAudioCueID;
                    }
                    else if (ActiveEmployee.RealtimeEmployeeInfo.LastPunchType == PunchStatus.Out)
                    {
                        audioId = earlyEnv.OutAudioCueID;
                    }

                    if (audioId > 0)
                    {
                        punchInMessage = DataService.GetAudioCueByID(audioId);
                    }
                }
                else
                {
                    punchInMessage = FetchMessageRangeAudioCue(ActiveEmployee.Environment);
                }
            }
            else if (customMessage != null)
            {
                // A custom message with no AudioCueID is looked up with ID 0.
                punchInMessage = DataService.GetAudioCueByID(customMessage.AudioCueID.HasValue ? customMessage.AudioCueID.Value : 0);
            }

            return punchInMessage;
        }

        /// <summary>
        /// Delegates the range choice to FetchFirstApplicableMessageRange and loads that range's
        /// cue, or returns null when no range applies.
        /// </summary>
        private IAudioCue FetchMessageRangeAudioCue(IEnvironment env)
        {
            IAudioCue punchInMessage = null;
            var messageRanges = DataService.GetMessageRangesByEnvironmentID(env.EnvironmentID);
            System.DateTime now = TimeService.CurrentTime;
            IMessageRange msgRange = FetchFirstApplicableMessageRange(env);

            if (msgRange != null)
            {
                punchInMessage = DataService.GetAudioCueByID(msgRange.AudioCueID);
            }
            else
            {
                punchInMessage = null;
            }

            return punchInMessage;
        }

        /// <summary>
        /// Returns the first range, in the order the data service supplies them, that has a
        /// positive AudioCueID and whose start and stop times of day enclose the current time,
        /// inclusive at both ends. Only the time of day is compared, so the dates are ignored: a
        /// range 08:00–09:00 matches at 08:30 on any day, and a range whose stop time precedes its
        /// start time matches no time.
        /// </summary>
        private IMessageRange FetchFirstApplicableMessageRange(IEnvironment env)
        {
            IMessageRange msgTime = null;

            var messageRanges = DataService.GetMessageRangesByEnvironmentID(env.EnvironmentID);
            DateTime now = TimeService.CurrentTime;

            foreach (var mr in messageRanges)
            {
                TimeSpan startTime = mr.StartTime.TimeOfDay;
                TimeSpan stopTime = mr.StopTime.TimeOfDay;

                if (mr.AudioCueID > 0 && now.TimeOfDay >= startTime && now.TimeOfDay <= stopTime)
                {
                    msgTime = mr;
                    break;
                }
            }

            return msgTime;
        }

        /// <summary>
        /// Mirrors GetPunchInAudio but yields text, returning an empty string rather than null when
        /// nothing applies.
        /// </summary>
        public string GetPunchInText(ICustomMessage customMessage)
        {
            string punchInMessage = string.Empty;
            if (ActiveEmployee.RealtimeEmployeeInfo.LastPunchType == PunchStatus.TemporaryOut)
            {
                return string.Empty;
            }

            if (customMessage == null && ActiveEmployee.Environment != null)
            {
                if (!ActiveEmployee.Environment.UseRanges)
                {
                    var earlyEnv = DataService.GetEnvironmentsByID(DataService.GetSystemInfo().GlobalEnvironmentID).FirstOrDefault();

                    if (earlyEnv.UseRanges)
                    {
                        // Ranges of the global environment are chosen by
                        // FetchFirstApplicableMessageRange, so they require a positive AudioCueID,
                        // and the match can still carry an empty message.
                        IMessageRange msgTime = FetchFirstApplicableMessageRange(earlyEnv);

                        if (msgTime != null)
                        {
                            punchInMessage = msgTime.Message;
                        }
                        return punchInMessage;
                    }

                    if (ActiveEmployee.RealtimeEmployeeInfo.LastPunchType == PunchStatus.In)
                    {
                        punchInMessage = earlyEnv.InMessage;
                    }
                    else if (ActiveEmployee.RealtimeEmployeeInfo.LastPunchType == PunchStatus.Out)
                    {
                        punchInMessage = earlyEnv.OutMessage;
                    }
                }
                else
                {
                    var messageRanges = DataService.GetMessageRangesByEnvironmentID(ActiveEmployee.Environment.EnvironmentID);
                    DateTime now = TimeService.CurrentTime;

                    foreach (var mr in messageRanges)
                    {
                        TimeSpan startTime = mr.StartTime.TimeOfDay;
                        TimeSpan stopTime = mr.StopTime.TimeOfDay;

                        // Ranges of the employee's own environment are chosen by a non-empty
                        // message instead of an audio cue, so this branch may pick a different
                        // range than GetPunchInAudio does.
                        if (!string.IsNullOrEmpty(mr.Message) && now.TimeOfDay >= startTime && now.TimeOfDay <= stopTime)
                        {
                            punchInMessage = mr.Message;
                            break;
                        }
                    }
                }
            }
            else if (customMessage != null && customMessage.Message != null)
            {
                punchInMessage = customMessage.Message;
            }

            return punchInMessage;
        }

        /// <summary>
        /// Picks one custom message for the active employee and uses up one of its remaining
        /// showings. A message that applies to any punch is preferred, newest ClockCreated first
        /// with ties broken by ascending EmployeeID.ID. Only if none exists, the employee is not in
        /// the global environment, and the punch is not a temporary out, a message for the matching
        /// direction is taken, highest EmployeeID.ID first.
        /// </summary>
        public ICustomMessage GetAndUpdateCustomMessagesForEmployee()
        {
            // Any status other than In counts as an out punch when matching a message's InPunch
            // flag.
            var inPunch = ActiveEmployee.PunchStatus == PunchStatus.In;

            ICustomMessage message = null;

            
            // get the messages that aren't specific to this punch state, then we can fetch
            // those that are and are higher priority
            message = (from e in DataService.GetCustomMessagesByID(ActiveEmployee.GetID(), false, null)
                      where !e.InPunch.HasValue
                      orderby e.ClockCreated descending, e.EmployeeID.ID
                      select e).FirstOrDefault();

            // An employee with no environment is treated as outside the global environment.
            if (ActiveEmployee.Environment == null || DataService.GetSystemInfo().GlobalEnvironmentID != ActiveEmployee.Environment.EnvironmentID)
            {
                if (message == null)
                {
                    if (ActiveEmployee.PunchStatus != PunchStatus.TemporaryOut)
                    {
                        var messages = DataService.GetCustomMessagesByID(ActiveEmployee.GetID(), false, null);

                        message = (from e in messages where e.InPunch.HasValue == true && e.InPunch.Value == inPunch
                                   orderby e.EmployeeID.ID descending
                                   select e).FirstOrDefault();
                    }
                }
            }

            int remaining = 0;
            if (message != null)
            {
                // Messages with no Remaining count are returned without any update; otherwise the
                // count drops by one before the update, for example 3 becomes 2, and the new count
                // is passed to the data service.
                if (message.Remaining != null)
                {
                    message.Remaining -= 1;
                    remaining = message.Remaining.Value;
                    DataService.UpdateOrDeleteCustomMessage(message, remaining);
                }
            }

            return message;
        }

        #region VIEWS

        /// <summary>
        /// Sends the user to the PIN screen in supervisor mode; when isAmounts is set, a successful
        /// supervisor login continues to the amount-entry screen.
        /// </summary>
        public void SupervisorOverridePIN(bool isAmounts)
        {
            PINEntryView pin = RaiseRequestNewView(typeof(PINEntryView)) as PINEntryView;
            pin.Presenter.NavigationType = NavigationType.SupervisorPIN;

            if (isAmounts)
            {
                pin.Presenter.AfterAuthenticatedForm = typeof(EmployeeAmountEntryView);
            }
        }

        public bool AddAmount(decimal amount)
        {
            bool recordAdded = false;

            // TipAmount is set and the confirmation screen shown only when the data service
            // reports that the tip was stored.
            if ((recordAdded = DataService.AddTip(ActiveEmployeeSimple.GetID(), amount)))
            {
                TipAmount = amount;
                RaiseRequestNewView(typeof(EmployeeAmountEntryConfirmView));
            }

            return recordAdded;
        }

        public bool AddAmount(decimal amount, int amountDecimalPlaces)
        {
            // Math.Round on a decimal rounds midpoints to even, so 2.345 with two places records
            // 2.34 and 2.355 records 2.36.
            return AddAmount(Math.Round(amount, amountDecimalPlaces));
        }

        public ConnectionMode GetCurrentConnectionMode()
        {
            return ConnectivityService.ConnectionMode;
        }

        /// <summary>
        /// Shows an informational message with an OK button that leads back to the home screen,
        /// then requests the same message view a second time.
        /// </summary>
        public void WrongUserTypeErrorRequested()
        {
            MessageView view = RaiseRequestNewView(typeof(MessageView)) as MessageView;
            view.Presenter.MessageOptions = new MessageFormParameters(
                StringService.GetString("WrongUserType"),
                MessageFormTypes.Information,
                MessageFormButtons.Ok,
                typeof(DefaultView));
            view = RaiseRequestNewView(typeof(MessageView)) as MessageView;
        }
        #endregion

        #region Employee Model Data Fetch
        public string BenefitsTotalHoursForUser()
        {
            // Reading ActiveEmployee here loads realtime data first if it is not yet loaded, and
            // that data is passed to the query.
            return DataService.BenefitsTotalHoursForUser(ActiveEmployee.GetID(),ActiveEmployee.RealtimeEmployeeInfo);
        }

        public IEmployeeBenefit[] GetEmployeeBenefitsForUser()
        {
            return DataService.GetEmployeeBenefitsByID(ActiveEmployee.GetID(),ActiveEmployee.RealtimeEmployeeInfo);
        }

        public DateTime LastPunchForUser()
        {
            PunchStatus punch;
            // The last punch type returned through the out parameter is discarded; only the time
            // is returned.
            return DataService.LastPunchForUser(ActiveEmployee.GetID(),out punch,ActiveEmployee.RealtimeEmployeeInfo);
        }

        public string TipsForUser()
        {
            // Uses ActiveEmployeeSimple, so this query alone does not trigger the realtime lookup.
            return DataService.TipsForUser(ActiveEmployeeSimple.GetID());
        }

        public decimal WorkedHoursForUser()
        {
            return DataService.WorkedHoursForUser(ActiveEmployee.GetID(),ActiveEmployee.RealtimeEmployeeInfo);
        }

        public DateTime RealtimeAsOfDate()
        {
            var workedHours = DataService.GetWorkedHoursByID(ActiveEmployee.GetID());

            // DateTime.MinValue stands in for "no worked-hours record" so callers get a value
            // instead of null.
            if (workedHours == null)
                return DateTime.MinValue;

            return workedHours.AsOf;
        }
        #endregion

        /// <summary>
        /// Returns the smart part produced by the ViewChangeRequest subscriber, or null if no one
        /// subscribed, which callers that cast and use the result do not check for.
        /// </summary>
        protected OpenNETCF.IoC.UI.ISmartPart RaiseRequestNewView(Type viewType)
        {
            if (RequestNewView != null)
            {
                return RequestNewView(this, viewType);
            }

            return null;
        }
    }
}

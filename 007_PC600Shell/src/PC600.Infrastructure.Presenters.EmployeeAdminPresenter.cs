/*
 * Drives the supervisor screens for administering one employee on the clock. These screens choose
 * the employee, change the PIN and badge, add and delete punches, queue a text or audio message
 * for the next punch, and create a new employee. Most actions take two steps. A Prompt method
 * stores the pending value in a field, fills MessageOptions and asks for MessageView. When the
 * user confirms, OnMessageViewSubmitted matches the form type, applies the stored value through
 * the data service and clears it. AdministeredEmployee and SupervisorEmployee are read by most
 * methods, so both must be set before prompts or confirmations run, and error and result screens
 * are raised from one-shot UI timers so the view switch happens after the current handler has
 * returned.
 */
using System;
using OpenNETCF;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using OpenNETCF.IoC;
using OpenNETCF.Windows.Forms;
using OpenNETCF.Extensions;

using PC600.Infrastructure.Services;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure;
using PC600.Shell.Views;

namespace PC600.Shell
{
    /// <summary>
    /// Holds the selected employee and the pending edits between a prompt and its confirmation, and
    /// moves between screens by raising view requests through the base presenter.
    /// </summary>
    public class EmployeeAdminPresenter : BasePresenter, IEmployeeAdminPresenter
    {
        #region Member Variables

        /// <summary>
        /// Length limit passed to FormatEmployeeOut whenever an employee name is placed in a prompt
        /// header.
        /// </summary>
        const int HEADER_MAX_CHARS = 25;
        const int MAX_CHARS_LARGE = 17;

        /// <summary>
        /// Backing field for AdministeredEmployee, null when no employee is selected. Read it
        /// through the property so that realtime details get fetched.
        /// </summary>
        IEmployee m_administeredEmployee = null;
        /// <summary>
        /// Set only through SupervisorEmployee. Its GUID is stamped on new supervised-employee
        /// links and on added or deleted punches, and in hosted mode it filters the employee list.
        /// </summary>
        IEmployee m_supervisorEmployee = null;
        /// <summary>
        /// Punch chosen in PromptDeletePunch. It is removed when DeletePunchFromList is confirmed
        /// and then reset to null.
        /// </summary>
        IPunch m_punchToDelete = null;

        /// <summary>
        /// Time chosen in PromptAddPunch. AddPunchFromList creates the punch from it and then puts
        /// DateTime.MinValue back.
        /// </summary>
        DateTime m_punchDate = DateTime.MinValue;

        /// <summary>
        /// Pending PIN from ValidateAndPromptNewPIN. It may be empty, and an empty value clears the
        /// PIN when AcceptPIN is confirmed.
        /// </summary>
        string m_administeredEmployeeNewPIN = null;
        /// <summary>
        /// Pending badge from PromptChangeBadge, applied or rejected when AcceptCard is confirmed.
        /// </summary>
        string m_administeredEmployeeNewBadge = null;
        /// <summary>
        /// Pending audio cue and text message from PromptSetAudioMessage and PromptSetTextMessage.
        /// Each is handed to SetNextLoginMessage on confirmation and then set to null.
        /// </summary>
        IAudioCue m_administeredEmployeeAudioMessage = null;
        IMessage m_administeredEmployeeTextMessage = null;
        /// <summary>
        /// Parameters for the next MessageView. Every prompt replaces them, and ScreenTimeout reads
        /// them back to decide where to return.
        /// </summary>
        MessageFormParameters _mfp;

        #endregion

        #region Properties

        public MessageFormParameters MessageOptions
        {
            get { return _mfp; }
            // The previous parameters go through ClearEntry before the new ones are stored, so
            // each assignment discards the prior entry first.
            set
            {
                MessageFormParameters.ClearEntry(ref _mfp);
                _mfp = value;
            }
        }

        public IEmployee AdministeredEmployee
        {
            // Fetches realtime details lazily. A zero inquiry ID marks them as not yet loaded, so
            // the first read after a selection calls the data service and copies LastPunchType
            // into PunchStatus. Later reads reuse the stored inquiry until the setter resets it.
            get
            {
                if (m_administeredEmployee != null)
                {
                    RealtimeEmployeeInquiry inquiry = m_administeredEmployee.RealtimeEmployeeInfo;
                    if (inquiry.ID.ID == 0)
                    {
                        // Request remote info one time only
                        m_administeredEmployee.RealtimeEmployeeInfo = DataService.GetRealtimeEmployeeDetails(m_administeredEmployee.GetID());
                        m_administeredEmployee.PunchStatus = m_administeredEmployee.RealtimeEmployeeInfo.LastPunchType;
                    }
                }
                return m_administeredEmployee;
            }
            // Any non-null value resets the realtime info, so reselecting the same employee forces
            // a fresh remote fetch on the next read. A different GUID replaces the object and
            // raises AdministeredEmployeeChanged. The same GUID keeps the existing object and
            // raises nothing. Null clears the selection without an event.
            set
            {
                if (value != null)
                {
                    if (m_administeredEmployee != null)
                    {
                        // If the admin employee changes, we need to clear the realtime employee info 
                        m_administeredEmployee.RealtimeEmployeeInfo = new RealtimeEmployeeInquiry();
                    }

                    if ((m_administeredEmployee == null) ||
                        (m_administeredEmployee.GUID != value.GUID))
                    {
                        m_administeredEmployee = value;
                        m_administeredEmployee.RealtimeEmployeeInfo = new RealtimeEmployeeInquiry();
                        RaiseAdministeredEmployeeChanged(m_administeredEmployee);
                    }
                }
                else
                {
                    m_administeredEmployee = null;
                }
            }
        }

        public IEmployee SupervisorEmployee
        {
            get
            {
                return m_supervisorEmployee;
            }
            // Null is ignored, so once a supervisor is set it stays until another non-null
            // supervisor replaces it.
            set
            {
                if (value != null)
                    m_supervisorEmployee = value;
            }
        }

        public DateTime NewPunchDate
        {
            get;
            set;
        }

        /// <summary>
        /// Read from the current configuration on each access, so a changed time format applies to
        /// the next prompt that formats a time.
        /// </summary>
        public ClockType ClockType
        {
            get
            {
                return ConfigurationService.GetCurrentConfiguration().TimeFormat;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Published through the OpenNETCF.IoC event broker under this topic. Only the
        /// AdministeredEmployee setter raises it, and only when the selected GUID changes.
        /// </summary>
        [EventPublication("event:AdministeredEmployeeChanged")]
        public event EventHandler<GenericEventArgs<IEmployee>> AdministeredEmployeeChanged;

        /// <summary>
        /// Raised by RaiseFingerprintDataChanged with the image as the payload.
        /// </summary>
        [EventPublication("event:FingerprintDataChanged")]
        public event EventHandler<GenericEventArgs<Bitmap>> FingerprintDataChanged;

        #endregion

        #region DI-Properties

        /// <summary>
        /// Injected by the IoC container. Employee, punch, message and audio reads and writes in
        /// this presenter go through it.
        /// </summary>
        [ServiceDependency]
        public IDataService DataService
        {
            get;
            set;
        }

        [ServiceDependency]
        public IStringService StringService
        {
            get;
            set;
        }

        [ServiceDependency]
        public IEntityService EntityService
        {
            get;
            set;
        }

        [ServiceDependency]
        public IConfigurationService ConfigurationService
        {
            get; set;
        }

        [ServiceDependency]
        public IConnectivityService ConnectivityService
        {
            get; set;
        }

        #endregion

        /// <summary>
        /// Returns the connectivity service's current mode on each call; nothing is cached here.
        /// </summary>
        public ConnectionMode GetCurrentConnectionMode()
        {
            return ConnectivityService.ConnectionMode;
        }

        /// <summary>
        /// -1 means no new-employee prompt is pending. AddNewEmployeePrompt reserves an ID here,
        /// and the AddNewEmployee confirmation consumes it and puts -1 back.
        /// </summary>
        int m_nextEmployeeID = -1;

        /// <summary>
        /// Reserves the next employee ID before asking for confirmation, so the ID shown in the
        /// prompt is the one AddNewEmployee later assigns. The format string receives a run of
        /// spaces as its first argument and the ID as its second.
        /// </summary>
        public void AddNewEmployeePrompt()
        {
            m_nextEmployeeID = DataService.GetNextEmployeeID();
            MessageOptions = new MessageFormParameters(string.Format(StringService.GetString("AddNewEmployeePrompt"), "        ", m_nextEmployeeID), 
                MessageFormTypes.AddNewEmployee, MessageFormButtons.OKCancel, typeof(EmployeeDetailView));
            RaiseRequestNewView(typeof(MessageView));
        }

        /// <summary>
        /// Builds a new active employee whose first and last names both come from the reserved ID,
        /// with the regular class and badge-plus-PIN validation. It is saved together with a
        /// supervised-employee link to SupervisorEmployee, so a supervisor must be set. After a
        /// failed save it schedules an error screen and returns null.
        /// </summary>
        private IEmployee AddNewEmployee()
        {
            IEmployee employee = EntityService.CreateEmployee();
            employee = EntityService.CreateEmployee();
            employee.EmployeeID = m_nextEmployeeID;
            employee.EmployeeNumber = string.Empty;
            employee.GUID = Guid.NewGuid();
            employee.EmployeePIN = string.Empty;
            employee.EmployeeClass = EntityService.CreateEmployeeClass();
            employee.FirstName = String.Format(StringService.GetString("NewEmployeeFormatted"), m_nextEmployeeID);
            employee.LastName = String.Format(StringService.GetString("NewEmployeeFormatted"), m_nextEmployeeID);
            employee.EmployeeClass = EntityService.RegularClass;
            employee.EmployeeStatus = EmployeeStatus.Active;
            // FirstOrDefault leaves each of these references null when the data service has no
            // entry with ID 1.
            employee.PayClass = DataService.GetPayClassesByID(1).FirstOrDefault();
            employee.Department = DataService.GetDepartmentsByID(1).FirstOrDefault();
            employee.EmployeeType = DataService.GetEmployeeTypesByID(1).FirstOrDefault();
            employee.Environment = DataService.GetEnvironmentsByID(1).FirstOrDefault();
            employee.BadgeNumber = string.Empty;
            // Cards and PIN are combined as flags; UpdateRegistrationMethod later adds or flips
            // individual bits of this value.
            employee.SupportedUserValidationTypes = UserValidationTypes.Cards | UserValidationTypes.PIN;

            // Create the supervised employee record
            string badgeNumber = string.Empty; 
            string pin = string.Empty;
            ISupervisedEmployee se = EntityService.CreateSupervisedEmployee();
            se.EmployeeId = employee.GUID;
            se.SupervisorId = SupervisorEmployee.GUID;
            // DataService fills badgeNumber and pin through the ref parameters. Any result
            // other than Success is treated as a failure; only Success copies those values
            // back.
            EmployeeErrorType eet = DataService.AddEmployee(employee, se, ref badgeNumber, ref pin);
            // A duplicate gets the dedicated duplicate screen. Any other failure shows the generic
            // save failure, returning to the employee list.
            if (eet != EmployeeErrorType.Success)
            {
                if (eet == EmployeeErrorType.DuplicateAlreadyExists)
                    ShowEmployeeDuplicateError(eet, null, null);
                else
                    DisplayOperationResult(false, null, typeof(EmployeeListView));
                return null;
            }
            employee.BadgeNumber = badgeNumber;
            employee.EmployeePIN = pin;
            return employee;
        }

        /// <summary>
        /// Checks a new PIN before asking for confirmation. An empty or null PIN skips the
        /// duplicate lookup, so it can be accepted to clear the PIN. A PIN held by another employee
        /// shows the duplicate error and leaves the pending PIN untouched. Otherwise the PIN is
        /// stored and the AcceptPIN prompt shows it, or the NoValue string when it is empty.
        /// </summary>
        public void ValidateAndPromptNewPIN(string PINNew)
        {
            // Check for duplicates
            IEmployee employee = string.IsNullOrEmpty(PINNew) ? null : GetEmployeeForPIN(PINNew);
            // GetEmployeeForPIN already excludes the administered employee by ID; this check
            // applies the same condition again.
            if ((employee != null) && (employee.EmployeeID != AdministeredEmployee.EmployeeID))
            {
                ShowEmployeeDuplicateError(EmployeeErrorType.DuplicateAuthValue, employee, PINNew);
                return;
            }
            m_administeredEmployeeNewPIN = PINNew;
            // The prompt returns to EmployeeSettingsView, and the header formats the employee name
            // with HEADER_MAX_CHARS as its limit.
            MessageOptions = new MessageFormParameters(string.Format(StringService.GetString("AcceptNewPINFor"),
                                                                    StringService.FormatEmployeeOut(AdministeredEmployee.FirstName,
                                                                                                      (char)0,
                                                                                                      AdministeredEmployee.LastName,
                                                                                                      HEADER_MAX_CHARS)),
                                                      string.Empty,
                                                      string.Empty,
                                                      StringService.GetString("NewPINNumber"),
                                                      string.IsNullOrEmpty(m_administeredEmployeeNewPIN) ? StringService.GetString("NoValue") : m_administeredEmployeeNewPIN,
                                                      MessageFormTypes.AcceptPIN,
                                                      MessageFormButtons.OKCancel,
                                                      null,
                                                      typeof(EmployeeSettingsView));
            this.RaiseRequestNewView(typeof(MessageView));

        }

        /// <summary>
        /// Enabling ORs the bits of uvt into the employee's validation types. Disabling uses XOR,
        /// which flips each bit in uvt: for example, Cards|PIN with uvt=PIN gives Cards. The
        /// in-memory employee is changed before the save and keeps the change whatever the result.
        /// The method returns true only when UpdateEmployee reports Success.
        /// </summary>
        public bool UpdateRegistrationMethod(UserValidationTypes uvt, bool enable)
        {
            int newUserValidationTypes = 0;
            if (enable)
            {
                newUserValidationTypes = (int)(AdministeredEmployee.SupportedUserValidationTypes | uvt);
            }
            else
            {
                newUserValidationTypes = (int)(AdministeredEmployee.SupportedUserValidationTypes ^ uvt);
            }
            AdministeredEmployee.SupportedUserValidationTypes = (UserValidationTypes)newUserValidationTypes;
            return ((DataService.UpdateEmployee(AdministeredEmployee)) == EmployeeErrorType.Success);
        }

        /// <summary>
        /// Asks to confirm removal of the current PIN and shows that PIN in the prompt. The
        /// DeletePIN confirmation then clears it.
        /// </summary>
        public void PromptDeletePIN()
        {
            MessageOptions = new MessageFormParameters(string.Format(StringService.GetString("DeletePINFor"),
                                                                    StringService.FormatEmployeeOut(AdministeredEmployee.FirstName,
                                                                                                      (char)0,
                                                                                                      AdministeredEmployee.LastName,
                                                                                                      HEADER_MAX_CHARS)),
                                                      string.Empty,
                                                      string.Empty,
                                                      StringService.GetString("PINNumber"),
                                                      AdministeredEmployee.EmployeePIN,
                                                      MessageFormTypes.DeletePIN,
                                                      MessageFormButtons.OKCancel,
                                                      null,
                                                      typeof(EmployeeSettingsView));
            this.RaiseRequestNewView(typeof(MessageView));
        }

        /// <summary>
        /// Looks up employees by badge and keeps the first exact match that belongs to someone
        /// other than the administered employee, or null if there is none. An employee must be
        /// selected, since the filter reads its ID.
        /// </summary>
        public IEmployee GetEmployeeForBadge(string badgeNumber)
        {
            return (from n in DataService.GetEmployeeByBadgeNumber(badgeNumber)
                    where (n.BadgeNumber == badgeNumber) && (n.EmployeeID != AdministeredEmployee.EmployeeID)
                    select n).FirstOrDefault();
        }

        /// <summary>
        /// Same lookup for PINs. It returns null when no one holds the PIN, or when only the
        /// administered employee holds it.
        /// </summary>
        public IEmployee GetEmployeeForPIN(string pinNumber)
        {
            return (from n in DataService.GetEmployeeByPIN(pinNumber)
                    where (n.EmployeePIN == pinNumber) && (n.EmployeeID != AdministeredEmployee.EmployeeID)
                    select n).FirstOrDefault();
        }

        /// <summary>
        /// Asks to confirm removal of the current badge and shows that badge number. The DeleteCard
        /// confirmation then clears it.
        /// </summary>
        public void PromptDeleteBadge()
        {
            MessageOptions = new MessageFormParameters(string.Format(StringService.GetString("DeleteBadgeFor"),
                                                                    StringService.FormatEmployeeOut(AdministeredEmployee.FirstName,
                                                                                                      (char)0,
                                                                                                      AdministeredEmployee.LastName,
                                                                                                      HEADER_MAX_CHARS)),
                                                      string.Empty,
                                                      string.Empty,
                                                      StringService.GetString("BadgeNumber"),
                                                      AdministeredEmployee.BadgeNumber,
                                                      MessageFormTypes.DeleteCard,
                                                      MessageFormButtons.OKCancel,
                                                      null,
                                                      typeof(EmployeeSettingsView));
            this.RaiseRequestNewView(typeof(MessageView));
        }

        /// <summary>
        /// Turns off badge reading through the base presenter while the blank AcceptCard prompt
        /// waits for a card. The AcceptCard confirmation turns it back on once a non-duplicate
        /// badge has been saved or restored.
        /// </summary>
        public void PromptSwipeBadge()
        {
            DisableBadging();
            MessageOptions = new MessageFormParameters(string.Format(StringService.GetString("PresentBadgeFor"),
                                                                    StringService.FormatEmployeeOut(AdministeredEmployee.FirstName,
                                                                                                      (char)0,
                                                                                                      AdministeredEmployee.LastName,
                                                                                                      HEADER_MAX_CHARS)),
                                                      MessageFormTypes.AcceptCard,
                                                      MessageFormButtons.Blank,
                                                      typeof(EmployeeSettingsView));
            this.RaiseRequestNewView(typeof(MessageView));
        }

        /// <summary>
        /// Picks the duplicate screen by error type and fills INotFoundPresenter from the root work
        /// item before requesting NotFoundView. DuplicateAuthValue shows a duplicate PIN and
        /// DuplicateCard shows a duplicate badge, each with the given employee and value.
        /// DuplicateAlreadyExists shows a generic duplicate with neither. Other error types only
        /// stop and dispose the timer.
        /// </summary>
        public void ShowEmployeeDuplicateError(EmployeeErrorType error, IEmployee dupedEmployee, string authValue)
        {
            // A 100 ms Windows Forms timer defers the switch. Its Tick is dispatched by the UI
            // message loop, so the NotFoundView request comes after the current handler has
            // returned, and therefore after any view that handler requested.
            System.Windows.Forms.Timer m_tmrTimeout = new System.Windows.Forms.Timer();
            m_tmrTimeout.Interval = 100;
            m_tmrTimeout.Tick += (sender, e) =>
            {
                if (error == EmployeeErrorType.DuplicateAuthValue)
                {
                    var presenter = OpenNETCF.IoC.RootWorkItem.Services.Get<INotFoundPresenter>();
                    presenter.Argument = authValue;
                    presenter.ErroredEmployee = dupedEmployee;
                    presenter.DisplayMode = StopUserErrorType.DuplicatePIN;
                    RaiseRequestNewView(typeof(NotFoundView));
                }
                else if (error == EmployeeErrorType.DuplicateCard)
                {
                    var presenter = OpenNETCF.IoC.RootWorkItem.Services.Get<INotFoundPresenter>();
                    presenter.Argument = authValue;
                    presenter.ErroredEmployee = dupedEmployee;
                    presenter.DisplayMode = StopUserErrorType.DuplicateBadge;
                    RaiseRequestNewView(typeof(NotFoundView));
                }
                else if (error == EmployeeErrorType.DuplicateAlreadyExists)
                {
                    var presenter = OpenNETCF.IoC.RootWorkItem.Services.Get<INotFoundPresenter>();
                    presenter.Argument = null;
                    presenter.ErroredEmployee = null;
                    presenter.DisplayMode = StopUserErrorType.DupedAlreadyExists;
                    RaiseRequestNewView(typeof(NotFoundView));
                }

                // Disabling and disposing inside Tick makes each of these timers fire once.
                m_tmrTimeout.Enabled = false;
                m_tmrTimeout.Dispose();
            };
            m_tmrTimeout.Enabled = true;
        }

        /// <summary>
        /// Stores the badge and asks to confirm it. No duplicate check happens here; the AcceptCard
        /// confirmation performs it.
        /// </summary>
        public void PromptChangeBadge(string badgeNumber)
        {
            m_administeredEmployeeNewBadge = badgeNumber;
            MessageOptions = new MessageFormParameters(string.Format(StringService.GetString("AcceptNewBadgeFor"),
                                                                    StringService.FormatEmployeeOut(AdministeredEmployee.FirstName,
                                                                                                      (char)0,
                                                                                                      AdministeredEmployee.LastName,
                                                                                                      HEADER_MAX_CHARS)),
                                                      string.Empty,
                                                      string.Empty,
                                                      StringService.GetString("NewBadgeNumber"),
                                                      m_administeredEmployeeNewBadge,
                                                      MessageFormTypes.AcceptCard,
                                                      MessageFormButtons.OKCancel,
                                                      null,
                                                      typeof(EmployeeSettingsView));
            this.RaiseRequestNewView(typeof(MessageView));

        }

        /// <summary>
        /// Stores the cue and builds a confirmation with the cue's friendly name between line
        /// breaks, then the employee name followed by a question mark. The SetAudio confirmation
        /// schedules it as the next-punch message and returns to EmployeeSendMessageView.
        /// </summary>
        public void PromptSetAudioMessage(IAudioCue audioCue)
        {
            m_administeredEmployeeAudioMessage = audioCue;
            MessageOptions = new MessageFormParameters(StringService.GetString("SendAudio"),
                                              "\r\n" + String.Format(StringService.GetString("Friendly"),
                                                              audioCue.FriendlyName) + "\r\n",
                                              " ",
                                              StringService.GetString("AtNextPunchFor"),
                                              String.Format("{0}?", StringService.FormatEmployeeOut(AdministeredEmployee.FirstName,
                                                                                                    (char)0,
                                                                                                    AdministeredEmployee.LastName,
                                                                                                    HEADER_MAX_CHARS)),
                                              ConfigurationService.GetGraphicsConfiguration().HeaderDateTextFont,
                                              0,
                                              ConfigurationService.GetGraphicsConfiguration().ButtonTextFont,
                                              ConfigurationService.GetGraphicsConfiguration().ButtonTextFont,
                                              ConfigurationService.GetGraphicsConfiguration().HeaderDateTextFont,
                                              ConfigurationService.GetGraphicsConfiguration().HeaderDateTextFont,
                                              MessageFormTypes.SetAudio,
                                              MessageFormButtons.OKCancel,
                                              null,
                                              0,
                                              typeof(EmployeeSendMessageView));
            this.RaiseRequestNewView(typeof(MessageView));
        }

        /// <summary>
        /// Text counterpart of PromptSetAudioMessage. The message text fills the Friendly
        /// placeholder, and the SetText confirmation hands the stored message to
        /// SetNextLoginMessage.
        /// </summary>
        public void PromptSetTextMessage(IMessage textMessage)
        {
            m_administeredEmployeeTextMessage = textMessage;
            MessageOptions = new MessageFormParameters(StringService.GetString("SendText"),
                                              "\r\n" + String.Format(StringService.GetString("Friendly"),
                                                              textMessage.MessageText) + "\r\n",
                                              " ",
                                              StringService.GetString("AtNextPunchFor"),
                                              String.Format("{0}?", StringService.FormatEmployeeOut(AdministeredEmployee.FirstName,
                                                                                                    (char)0,
                                                                                                    AdministeredEmployee.LastName,
                                                                                                    HEADER_MAX_CHARS)),
                                              ConfigurationService.GetGraphicsConfiguration().HeaderDateTextFont,
                                              0,
                                              ConfigurationService.GetGraphicsConfiguration().ButtonTextFont,
                                              ConfigurationService.GetGraphicsConfiguration().ButtonTextFont,
                                              ConfigurationService.GetGraphicsConfiguration().HeaderDateTextFont,
                                              ConfigurationService.GetGraphicsConfiguration().HeaderDateTextFont,
                                              MessageFormTypes.SetText,
                                              MessageFormButtons.OKCancel,
                                              null,
                                              0,
                                              typeof(EmployeeSendMessageView));
            this.RaiseRequestNewView(typeof(MessageView));
        }

        /// <summary>
        /// PIN selects where the form returns: DefaultView when true, EmployeeDetailView otherwise.
        /// The OverridePunchOut confirmation records the override only for a supervisor-class
        /// SupervisorEmployee.
        /// </summary>
        public void PromptEmployeeLockoutOverride(bool PIN)
        {
            string msg = string.Format(StringService.GetString("OverridePunchLockoutFor"), StringService.FormatEmployeeOut(AdministeredEmployee.FirstName, (char)0, AdministeredEmployee.LastName, HEADER_MAX_CHARS));
            MessageOptions = new MessageFormParameters(msg, MessageFormTypes.OverridePunchOut, MessageFormButtons.OKCancel, PIN ? typeof(DefaultView) : typeof(EmployeeDetailView));
            this.RaiseRequestNewView(typeof(MessageView));
        }

        /// <summary>
        /// Benefits, last punch and worked hours pass the cached realtime inquiry along with the
        /// ID. Reading AdministeredEmployee here may therefore trigger its first remote fetch.
        /// </summary>
        public string BenefitsTotalHoursForUser()
        {
            return DataService.BenefitsTotalHoursForUser(this.AdministeredEmployee.GetID(), this.AdministeredEmployee.RealtimeEmployeeInfo);
        }

        public IEmployeeBenefit[] GetEmployeeBenefitsForUser()
        {
            return DataService.GetEmployeeBenefitsByID(this.AdministeredEmployee.GetID(), this.AdministeredEmployee.RealtimeEmployeeInfo);
        }

        /// <summary>
        /// The punch status out value is discarded, and only the time is returned.
        /// </summary>
        public DateTime LastPunchForUser()
        {
            PunchStatus ps = PunchStatus.Unknown;
            return DataService.LastPunchForUser(this.AdministeredEmployee.GetID(), out ps, AdministeredEmployee.RealtimeEmployeeInfo);
        }

        /// <summary>
        /// Tips are read by ID alone, without the cached inquiry.
        /// </summary>
        public String TipsForUser()
        {
            return DataService.TipsForUser(this.AdministeredEmployee.GetID());
        }

        public decimal WorkedHoursForUser()
        {
            return DataService.WorkedHoursForUser(this.AdministeredEmployee.GetID(), AdministeredEmployee.RealtimeEmployeeInfo);
        }

        /// <summary>
        /// Returns DateTime.MinValue when the data service has no worked-hours record for the
        /// employee.
        /// </summary>
        public DateTime RealtimeAsOfDate()
        {
            IWorkedHours whi = DataService.GetWorkedHoursByID(this.AdministeredEmployee.GetID());
            if (whi == null)
                return DateTime.MinValue;
            return whi.AsOf;
        }

        /// <summary>
        /// Runs when a message screen times out. It first resets the string culture to the system
        /// language. It then returns to the form stored in MessageOptions and clears those
        /// parameters, or goes to DefaultView when no return form is stored.
        /// </summary>
        public void ScreenTimeout()
        {
            ISystemInfo systemInfo = DataService.GetSystemInfo();
            StringService.SetCurrentCulture(systemInfo.LanguageCultureName);

            MessageFormParameters mfp = this.MessageOptions;
            if (mfp.MessageViewGoBack != null)
            {
                // The return type is accepted when its base type is ViewBase or derives from
                // ViewBase; a class deriving directly from ViewBase passes through the equality
                // test. Anything else throws ApplicationException before the parameters are
                // cleared.
                if ((mfp.MessageViewGoBack.BaseType.IsSubclassOf(typeof(ViewBase))) || (mfp.MessageViewGoBack.BaseType == typeof(ViewBase)))
                {
                    this.RaiseRequestNewView(this.MessageOptions.MessageViewGoBack);
                }
                else
                {
                    throw new ApplicationException("Not a supported form type");
                }
                // Cleared only after the view request, because that request reads
                // MessageViewGoBack from these same parameters.
                MessageFormParameters.ClearEntry(ref _mfp);
            }
            else
            {
                this.RaiseRequestNewView(typeof(DefaultView));
            }
        }

        #region Employee View Manipulation Methods

        /// <summary>
        /// Setting the property selects the employee and resets its realtime info before the detail
        /// view is requested. It also raises AdministeredEmployeeChanged when the GUID differs.
        /// </summary>
        public void ViewEmployeeDetails(IEmployee employee)
        {
            this.AdministeredEmployee = employee;
            this.RaiseRequestNewView(typeof(EmployeeDetailView));
        }

        public void ViewEmployeeList()
        {
            this.RaiseRequestNewView(typeof(EmployeeListView));
        }

        #endregion

        #region Employee Action Request Methods

        /// <summary>
        /// Each request method in this region raises a view request for its target view and changes
        /// no presenter state.
        /// </summary>
        public void RegistrationRequested()
        {
            this.RaiseRequestNewView(typeof(EmployeeSettingsView));
        }

        public void EmployeeInquiryRequested()
        {
            this.RaiseRequestNewView(typeof(InquiryView));

        }

        public void PunchListRequested()
        {
            this.RaiseRequestNewView(typeof(PunchListView));
        }

        public void PunchListAddRequested()
        {
            this.RaiseRequestNewView(typeof(EmployeePunchInOutView));
        }

        public void PINRegistrationRequested()
        {
            this.RaiseRequestNewView(typeof(EmployeeSettingsPINSetView));
        }

        public void EmployeeSettingsPINRequested()
        {
            this.RaiseRequestNewView(typeof(EmployeeSettingsPINView));
        }

        public void EmployeeSettingsBadgeRequested()
        {
            this.RaiseRequestNewView(typeof(EmployeeSettingsBadgeView));
        }

        public void EmployeeSendMessageRequested()
        {
            this.RaiseRequestNewView(typeof(EmployeeSendMessageView));
        }

        public void EmployeeSendAudioMessageRequested()
        {
            this.RaiseRequestNewView(typeof(EmployeeSendAudioMessageView));
        }

        public void EmployeeSendTextMessageRequested()
        {
            this.RaiseRequestNewView(typeof(EmployeeSendTextMessageView));
        }

        #endregion

        #region Employee Support Methods

        /// <summary>
        /// Returns the employee's punches for the day, earliest RecordedOn first. Any exception
        /// from the data service or the sort yields the empty array instead of propagating.
        /// </summary>
        public IPunch[] GetPunchListForAdministeredEmployee(DateTime workDay)
        {
            IPunch[] punches = new IPunch[0];
            try
            {
                punches = DataService.GetPunchesByIDAndDate(AdministeredEmployee.GetID(), workDay)
                                     .OrderBy(e => e.RecordedOn)
                                     .ToArray();
            }
            catch { }
            return punches;
        }

        public IMessageRange[] GetTextPunchMessagesForEmployee()
        {
            // With ranges enabled, the environment's in and out messages are returned in that
            // order. A null Environment skips this branch and reads environment 1.
            if ((AdministeredEmployee.Environment != null) && (AdministeredEmployee.Environment.UseRanges))
            {
                // These two ranges carry only message text; their other values are whatever
                // CreateMessageRange gives them.
                IMessageRange inMessage = this.EntityService.CreateMessageRange();
                inMessage.Message = AdministeredEmployee.Environment.InMessage;
                IMessageRange outMessage = this.EntityService.CreateMessageRange();
                outMessage.Message = AdministeredEmployee.Environment.OutMessage;

                return new IMessageRange[] { inMessage, outMessage };
            }

            // Ranges with an empty message are dropped here; those are the ranges
            // GetAudioPunchMessagesForEmployee reads audio cue IDs from.
            return this.DataService.GetMessageRangesByEnvironmentID(AdministeredEmployee.Environment != null ? AdministeredEmployee.Environment.EnvironmentID : 1)
                                      .Where(e => !string.IsNullOrEmpty(e.Message))
                                      .ToArray();
        }

        public IMessage[] GetMessageList()
        {
            return this.DataService.GetMessageList();
        }

        /// <summary>
        /// Collects the wanted cue IDs, then filters the full cue list down to them. With ranges
        /// on, the IDs are the environment's in and out cues. Otherwise they come from environment
        /// 1's ranges that have no message text. The result follows GetAudioCues order, and a
        /// repeated ID still yields one cue: IDs {5, 5} against cues 3 and 5 return only cue 5.
        /// </summary>
        public IAudioCue[] GetAudioPunchMessagesForEmployee()
        {
            int[] audioIDsForEmployeeEnvironment;
            if ((AdministeredEmployee.Environment != null) && (AdministeredEmployee.Environment.UseRanges))
            {
                audioIDsForEmployeeEnvironment = new int[] { AdministeredEmployee.Environment.InAudioCueID, AdministeredEmployee.Environment.OutAudioCueID };
            }
            else
            {
                audioIDsForEmployeeEnvironment = this.DataService.GetMessageRangesByEnvironmentID(1)
                                                          .Where(e => string.IsNullOrEmpty(e.Message))
                                                          .Select(e => e.AudioCueID)
                                                          .ToArray();
            }
            IAudioCue[] audioCues = this.DataService.GetAudioCues();
            List<IAudioCue> foundIAC = audioCues.Where(iac => audioIDsForEmployeeEnvironment.Contains(iac.AudioCueID)).ToList<IAudioCue>();
            return foundIAC.ToArray();
        }

        public IAudioCue[] GetAudioCues()
        {
            return this.DataService.GetAudioCues();
        }

        /// <summary>
        /// Queues text for the administered employee's next punch with audio cue 0, no punch
        /// attached, and the clock-created flag set. The result screen returns to
        /// EmployeeSendMessageView with either the confirmation text or the save failure.
        /// </summary>
        public void SetNextLoginMessage(IMessage message)
        {
            var customMessage = this.EntityService.CreateCustomMessage();
            customMessage.EmployeeID = this.AdministeredEmployee.GetID();
            customMessage.AudioCueID = 0;
            customMessage.Message = message.MessageText;
            customMessage.InPunch = null;
            customMessage.ClockCreated = true;
            bool success = (this.DataService.AddOrUpdateCustomMessage(customMessage));
            DisplayOperationResult(success, StringService.GetString("NextPunchMessageSet"), typeof(EmployeeSendMessageView));

        }

        /// <summary>
        /// Audio variant of SetNextLoginMessage. Only the employee, cue ID and punch are set, so
        /// Message and ClockCreated keep the values CreateCustomMessage gives them.
        /// </summary>
        public void SetNextLoginMessage(IAudioCue audioCue)
        {
            var customMessage = this.EntityService.CreateCustomMessage();
            customMessage.EmployeeID = this.AdministeredEmployee.GetID();
            customMessage.AudioCueID = audioCue.AudioCueID;
            customMessage.InPunch = null;
            bool success = (this.DataService.AddOrUpdateCustomMessage(customMessage));
            DisplayOperationResult(success, StringService.GetString("NextPunchAudioSet"), typeof(EmployeeSendMessageView));
        }

        /// <summary>
        /// Stores the chosen time for the AddPunchFromList confirmation and shows its abbreviated
        /// date and time in the current culture and clock type. The time line uses the system font
        /// face at the huge text size minus 4; a 24 point huge font gives 20.
        /// </summary>
        public void PromptAddPunch(DateTime punchTime)
        {
            m_punchDate = punchTime;

            MessageOptions = new MessageFormParameters(string.Format(StringService.GetString("AddThisPunchFor"), StringService.FormatEmployeeOut(AdministeredEmployee.FirstName, (char)0, AdministeredEmployee.LastName, HEADER_MAX_CHARS)),
                                                              "\r\n",
                                                              punchTime.GetDateAbbrev(StringService.GetCurrentCulture()),
                                                              "\r\n",
                                                              punchTime.GetTime(this.ClockType, StringService.GetCurrentCulture()),
                                                              ConfigurationService.GetGraphicsConfiguration().LargeTextFont,
                                                              18,
                                                              null,
                                                              ConfigurationService.GetGraphicsConfiguration().SystemFont,
                                                              null,
                                                              new Font(ConfigurationService.GetGraphicsConfiguration().SystemFont.Name, ConfigurationService.GetGraphicsConfiguration().HugeTextFont.Size - 4, ConfigurationService.GetGraphicsConfiguration().HugeTextStyle),
                                                              MessageFormTypes.AddPunchFromList,
                                                              MessageFormButtons.OKCancel,
                                                              null,
                                                              0,
                                                              typeof(PunchListView));
            this.RaiseRequestNewView(typeof(MessageView));
        }

        /// <summary>
        /// Same layout as PromptAddPunch, but it shows the punch's RecordedOn and keeps the punch
        /// for the DeletePunchFromList confirmation.
        /// </summary>
        public void PromptDeletePunch(IPunch punch)
        {
            m_punchToDelete = punch;

            MessageOptions = new MessageFormParameters(string.Format(StringService.GetString("DeleteThisPunchFor"), StringService.FormatEmployeeOut(AdministeredEmployee.FirstName, (char)0, AdministeredEmployee.LastName, HEADER_MAX_CHARS)),
                                                              "\r\n",
                                                              punch.RecordedOn.GetDateAbbrev(StringService.GetCurrentCulture()),
                                                              "\r\n",
                                                              punch.RecordedOn.GetTime(this.ClockType, StringService.GetCurrentCulture()),
                                                              ConfigurationService.GetGraphicsConfiguration().LargeTextFont,
                                                              18,
                                                              null,
                                                              ConfigurationService.GetGraphicsConfiguration().SystemFont,
                                                              null,
                                                              new Font(ConfigurationService.GetGraphicsConfiguration().SystemFont.Name, ConfigurationService.GetGraphicsConfiguration().HugeTextFont.Size - 4, ConfigurationService.GetGraphicsConfiguration().HugeTextStyle),
                                                              MessageFormTypes.DeletePunchFromList,
                                                              MessageFormButtons.OKCancel,
                                                              null,
                                                              0,
                                                              typeof(PunchListView));
            this.RaiseRequestNewView(typeof(MessageView));
        }

        public void DownloadPunchAudioMessage()
        {
        }
        #endregion

        #region Custom Event Handlers
        /// <summary>
        /// Handles each MessageView submission on the UI thread. Only OKCancel responses are acted
        /// on, and buttonPressed carries the form type of the prompt that was shown, which selects
        /// the branch. Each branch consumes the pending field set by its Prompt method. A null
        /// response, or one matching no branch, does nothing.
        /// </summary>
        [EventSubscription("event:MessageViewSubmitted", ThreadOption.UserInterface)]
        public void OnMessageViewSubmitted(object sender, GenericEventArgs<MessageFormResponse> response)
        {
            if (response != null)
            {
                if ((response.Value.buttonType == ButtonTypes.OKCancel) && (response.Value.buttonPressed == MessageFormTypes.AddPunchFromList))
                {
                    // The punch is recorded as a missed transaction at the stored time. A null
                    // result skips the save, but the time is still reset and the punch list is
                    // still requested.
                    IPunch punch = DataService.CreateRegistrationForEmployee(AdministeredEmployee, m_punchDate, 0, TransactionTypes.Missed);
                    // The supervisor GUID is assigned after the null check.
                    // m_supervisorEmployee must be set before punches are added or deleted.
                    if (punch != null)
                    {
                        punch.SupervisorId = m_supervisorEmployee.GUID;
                        // message will display to indicate punch was created
                        RealtimeEmployeeInquiry inquiry = DataService.AddPunch(punch);

                        // The inquiry returned by AddPunch replaces the cached realtime details
                        // and the punch status of the administered employee.
                        this.AdministeredEmployee.RealtimeEmployeeInfo = inquiry;
                        this.AdministeredEmployee.PunchStatus = inquiry.LastPunchType;
                    }
                    m_punchDate = DateTime.MinValue;
                    this.RaiseRequestNewView(typeof(PunchListView));
                }
                else if ((response.Value.buttonType == ButtonTypes.OKCancel) && (response.Value.buttonPressed == MessageFormTypes.DeletePunchFromList))
                {
                    ISystemInfo systemInfo = DataService.GetSystemInfo();
                    // PromptDeletePunch must have stored the punch and a supervisor must be set.
                    // The supervisor's GUID is stamped on the punch before it is deleted.
                    m_punchToDelete.SupervisorId = m_supervisorEmployee.GUID;
                    DataService.DeletePunch(m_punchToDelete);
                    m_punchToDelete = null;
                    this.RaiseRequestNewView(typeof(PunchListView));
                }
                else if ((response.Value.buttonType == ButtonTypes.OKCancel) && (response.Value.buttonPressed == MessageFormTypes.OverridePunchOut))
                {
                    // The override is recorded only when the supervisor's class ID matches the
                    // supervisor class. Otherwise nothing happens, and this branch requests no
                    // view either way.
                    if ((SupervisorEmployee != null) && (SupervisorEmployee.EmployeeClass.EmployeeClassID == EntityService.SupervisorClass.EmployeeClassID))
                    {
                        this.DataService.AddSupervisorOverride(SupervisorEmployee, AdministeredEmployee);
                    }
                }
                else if ((response.Value.buttonType == ButtonTypes.OKCancel) && (response.Value.buttonPressed == MessageFormTypes.AcceptPIN))
                {
                    string previousPIN = AdministeredEmployee.EmployeePIN;
                    this.AdministeredEmployee.EmployeePIN = m_administeredEmployeeNewPIN;
                    EmployeeErrorType raiseFormType = DataService.UpdateEmployee(this.AdministeredEmployee);
                    if (raiseFormType == EmployeeErrorType.DuplicateAuthValue)
                    {
                        // The view is left unchanged here, so the duplicate error raised by the
                        // timer replaces the PIN prompt. The previous PIN is put back on any
                        // failure.
                        ShowEmployeeDuplicateError(EmployeeErrorType.DuplicateAuthValue, AdministeredEmployee, AdministeredEmployee.EmployeePIN);
                        AdministeredEmployee.EmployeePIN= previousPIN;
                    }
                    else if (raiseFormType != EmployeeErrorType.Success)
                    {
                        AdministeredEmployee.EmployeePIN = previousPIN;
                        DisplayOperationResult(false, null, typeof(EmployeeSettingsView));
                    }
                    else
                    {
                        this.RaiseRequestNewView(typeof(EmployeeSettingsView));
                    }
                    // Cleared for every outcome, so a pending PIN never outlives one confirmation.
                    m_administeredEmployeeNewPIN = string.Empty;
                }
                else if ((response.Value.buttonType == ButtonTypes.OKCancel) && (response.Value.buttonPressed == MessageFormTypes.DeletePIN))
                {
                    // Clears the PIN and saves. The save result is not checked, and no view is
                    // requested here.
                    this.AdministeredEmployee.EmployeePIN = string.Empty;
                    this.DataService.UpdateEmployee(this.AdministeredEmployee);
                }
                else if ((response.Value.buttonType == ButtonTypes.OKCancel) && (response.Value.buttonPressed == MessageFormTypes.AcceptCard))
                {
                    // The old badge is kept so that a failed save can restore it.
                    string previousCard = AdministeredEmployee.BadgeNumber;
                    // An empty pending badge skips the lookup and is saved as the new, empty
                    // badge.
                    IEmployee foundEmployee =
                            string.IsNullOrEmpty(m_administeredEmployeeNewBadge) ? null : GetEmployeeForBadge(m_administeredEmployeeNewBadge);

                    if ((foundEmployee != null) && (foundEmployee.EmployeeID != AdministeredEmployee.EmployeeID))
                    {
                        // On a duplicate, the administered employee and its current badge go to
                        // the error screen, and the pending badge is not applied.
                        ShowEmployeeDuplicateError(EmployeeErrorType.DuplicateCard, AdministeredEmployee, AdministeredEmployee.BadgeNumber);
                    }
                    else
                    {
                        AdministeredEmployee.BadgeNumber = this.m_administeredEmployeeNewBadge;
                        EmployeeErrorType raiseFormType = DataService.UpdateEmployee(this.AdministeredEmployee);
                        if (raiseFormType != EmployeeErrorType.Success)
                        {
                            // Restore the previous badge if the call didn't work
                            AdministeredEmployee.BadgeNumber = previousCard;
                        }
                        // Re-enables the badge reading that PromptSwipeBadge turned off, whether
                        // or not the save succeeded.
                        EnableBadging();

                        this.RaiseRequestNewView(typeof(EmployeeSettingsView));
                    }
                }
                else if ((response.Value.buttonType == ButtonTypes.OKCancel) && (response.Value.buttonPressed == MessageFormTypes.DeleteCard))
                {
                    // Clears the badge and saves. The save result is not checked, and no view is
                    // requested here.
                    this.AdministeredEmployee.BadgeNumber = string.Empty;
                    this.DataService.UpdateEmployee(this.AdministeredEmployee);
                }
                else if ((response.Value.buttonType == ButtonTypes.OKCancel) && (response.Value.buttonPressed == MessageFormTypes.SetAudio))
                {
                    this.SetNextLoginMessage(m_administeredEmployeeAudioMessage);
                    m_administeredEmployeeAudioMessage = null;
                }
                else if ((response.Value.buttonType == ButtonTypes.OKCancel) && (response.Value.buttonPressed == MessageFormTypes.SetText))
                {
                    this.SetNextLoginMessage(m_administeredEmployeeTextMessage);
                    m_administeredEmployeeTextMessage = null;
                }
                else if ((response.Value.buttonType == ButtonTypes.OKCancel) && (response.Value.buttonPressed == MessageFormTypes.AddNewEmployee))
                {
                    // The -1 check ignores a confirmation with no reserved ID. The ID is released
                    // before the result is selected, and a failed add selects null, which clears
                    // the administered employee.
                    if (m_nextEmployeeID != -1)
                    {
                        IEmployee newEmployee = AddNewEmployee();
                        m_nextEmployeeID = -1;
                        this.AdministeredEmployee = newEmployee;
                    }
                }
            }
        }
        #endregion

        #region Event Driving Methods

        /// <summary>
        /// Raises the event only when a subscriber exists.
        /// </summary>
        protected void RaiseFingerprintDataChanged(Bitmap fingerprintImage)
        {
            if (FingerprintDataChanged != null)
                FingerprintDataChanged(this, new GenericEventArgs<Bitmap>(fingerprintImage));
        }

        /// <summary>
        /// Raises the event only when a subscriber exists. The AdministeredEmployee setter calls it
        /// once the new employee is stored.
        /// </summary>
        protected void RaiseAdministeredEmployeeChanged(IEmployee employee)
        {
            if (AdministeredEmployeeChanged != null)
            {
                AdministeredEmployeeChanged(this, new GenericEventArgs<IEmployee>(employee));
            }
        }
        #endregion

        #region IEmployeeAdminPresenter Members


        /// <summary>
        /// Sorts by last name for the name orders and for any unlisted value. None and
        /// LastPunchTime keep the order from GetEmployeeList. OrderBy is stable, so equal last
        /// names stay in their original order.
        /// </summary>
        public IEmployee[] GetEmployeeList(EmployeeSortOrder sortOrder)
        {
            var employeesQuery = GetEmployeeList();

            switch (sortOrder)
            {
                case EmployeeSortOrder.None:
                    break;
                case EmployeeSortOrder.ByNameAscending:
                    return employeesQuery.OrderBy(e => e.LastName).ToArray();
                case EmployeeSortOrder.ByNameDescending:
                    return employeesQuery.OrderByDescending(e => e.LastName).ToArray();
                case EmployeeSortOrder.LastPunchTime:
                    break;
                default:
                    return employeesQuery.OrderBy(e => e.LastName).ToArray();
            }

            return employeesQuery.ToArray();
        }

        private IEnumerable<IEmployee> GetEmployeeList()
        {
            var systemInfo = DataService.GetSystemInfo();

            var employees = DataService.GetEmployeeList();
            // In hosted mode, only employees linked to the current supervisor are listed, so
            // SupervisorEmployee must be set. The match compares employee GUID values with the IDs
            // returned for the supervisor's GUID.
            if (systemInfo.IsHostedMode)
            {
                var supervisedEmployeeIDs = DataService.GetSupervisedEmployees(this.SupervisorEmployee.GUID);
                List<IEmployee> filteredEmployees = new List<IEmployee>();
                // The filter keeps the data service's order and drops employees whose GUID is not
                // linked to the supervisor; ten employees with three linked give three.
                foreach (var employee in employees)
                {
                    if (supervisedEmployeeIDs.Contains(employee.GUID))
                        filteredEmployees.Add(employee);
                }
                // The filtered array replaces the full list, so callers only ever sort the
                // supervised employees.
                employees = filteredEmployees.ToArray();
            }

            return employees;
        }

        #endregion

        /// <summary>
        /// Shows a blank SavingData message after 50 ms, using the same one-shot timer pattern as
        /// the other deferred screens.
        /// </summary>
        private void DisplayBlankForm()
        {
            System.Windows.Forms.Timer m_tmrTimeout = new System.Windows.Forms.Timer();
            m_tmrTimeout.Interval = 50;
            m_tmrTimeout.Tick += (sender, e) =>
            {
                MessageOptions = new MessageFormParameters(StringService.GetString("SavingData"),
                                                                    MessageFormTypes.DisplayMessageDialog,
                                                                    MessageFormButtons.Blank,
                                                                    null);
                this.RaiseRequestNewView(typeof(MessageView));

                m_tmrTimeout.Enabled = false;
                m_tmrTimeout.Dispose();
            };
            m_tmrTimeout.Enabled = true;
        }

        /// <summary>
        /// Schedules a result screen 500 ms later. Success shows textToDisplay. Failure shows the
        /// UnableToSave string and ignores textToDisplay. Both use BackToForm with form as the
        /// return target.
        /// </summary>
        private void DisplayOperationResult(bool success, string textToDisplay, Type form)
        {
            System.Windows.Forms.Timer m_tmrTimeout = new System.Windows.Forms.Timer();
            m_tmrTimeout.Interval = 500;
            m_tmrTimeout.Tick += (sender, e) =>
            {
                if (success)
                {
                    MessageOptions = new MessageFormParameters(textToDisplay,
                                                               MessageFormTypes.DisplayMessageDialog,
                                                               MessageFormButtons.BackToForm,
                                                               form);
                    this.RaiseRequestNewView(typeof(MessageView));
                }
                else
                {
                    MessageOptions = new MessageFormParameters(StringService.GetString("UnableToSave"),
                                                                MessageFormTypes.DisplayMessageDialog,
                                                                MessageFormButtons.BackToForm,
                                                                form);
                    this.RaiseRequestNewView(typeof(MessageView));
                }
                m_tmrTimeout.Enabled = false;
                m_tmrTimeout.Dispose();
            };
            m_tmrTimeout.Enabled = true;
        }
    }
}

/*
 * Serves the terminal's data-service interface by calling a remote server through an asynchronous
 * WCF proxy instead of reading a local store. The constructor clears a leftover static host entry,
 * loads certificates, builds the proxy and starts a background thread that resolves the server
 * name every minute and writes the address into the device's HKLM\Comm\Tcpip\Hosts registry key.
 * Reads go through the ProcessWcfRequest helpers, which check connectivity first and log and
 * return a default on failure. Punches, tips, deletes and system info are either sent at once or
 * handed to queue items fetched from RootWorkItem, and the SystemInfoChanged event can replace the
 * proxy.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Reflection;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using PC600.Padarn;
using PC600.WCF.Interfaces;
using PC600.WCF.Interfaces.Models;
using PC600.WCF.Services;
using PC600.WCF.V3;
using ConnectionState = PC600.Infrastructure.Constants.ConnectionState;
using OpenNETCF.Schedule;
using System.Collections.Generic;
using PC600.WCF.Entities;
using OpenNETCF.Extensions;
namespace PC600.WCF.Entities {
    /// <summary>
    /// Property-injected dependencies such as LogService are set by the IoC container only after
    /// the constructor returns, so nothing in the constructor path may use them; fetched lists are
    /// never stored, so every read goes to the server again.
    /// </summary>
    internal class WCFDataService : IDataService {
        /// <summary>
        /// Replaced whenever OnSystemInfoChanged decides the connection settings changed; the
        /// lambdas handed to ProcessWcfRequest read Client when they run, so they always use the
        /// proxy current at that moment.
        /// </summary>
        private AsyncTerminalServiceV3Proxy HostedProxy;
        /// <summary>
        /// DateTime.MinValue means "never"; both event handlers reset this and the logging
        /// timestamp to it.
        /// </summary>
        private DateTime m_lastIsAvailableCheck = DateTime.MinValue;
        private DateTime m_lastIsAvailableLogging = DateTime.MinValue;
        private DateTime mBootTime = DateTime.MinValue;
        /// <summary>
        /// Static, so every instance shares one host name; each new instance overwrites it, and the
        /// watchdog thread reads it on every pass.
        /// </summary>
        private static string HostAddress;
        /// <summary>
        /// Starts null, so the watchdog's first successful lookup always differs from it and always
        /// writes a host entry.
        /// </summary>
        private static string LastIpAddress;
        private bool hasLoaded;
        /// <summary>
        /// Seeded from the constructor argument and replaced by each non-null SystemInfoChanged
        /// payload; AddPunch reads its live-result flag.
        /// </summary>
        private ISystemInfo m_cachedSystemInfo;
        public IWCFServiceProxy Client {
            get {
                return HostedProxy;
            }
        }
        /// <summary>
        /// Order matters: the stale host entry is removed before the watchdog starts, HostAddress
        /// is set before the proxy and watchdog read it, and certificates are loaded before the
        /// proxy that connects with them is built.
        /// </summary>
        public WCFDataService(string deviceSerial, string hostedServerName, ISystemInfo sysInfoInitial) {
            m_cachedSystemInfo = sysInfoInitial;
            string hostName = hostedServerName;
            try {
                // A missing registry path or any other failure is ignored; RemoveHostEntry also
                // catches internally, so this outer catch only guards against anything thrown
                // before its own try.
                RemoveHostEntry(hostName);
            }
            catch (Exception) {
            }
            HostAddress = hostName;
            CertHelper.LoadCertificates();
            HostedProxy = new AsyncTerminalServiceV3Proxy(m_cachedSystemInfo, HostAddress);
            StartDnsWatchdog();
            // Runs while the object is still being built, before property injection, so it reaches
            // the data service through RootWorkItem rather than the injected DataService property.
            CheckModelNumber();
        }
        private void StartDnsWatchdog() {
            // A background thread does not keep the process alive, which matters because
            // DnsWatchdog loops forever and has no stop signal.
            Thread dnsWatchdogThread = new Thread(DnsWatchdog) { IsBackground = true };
            dnsWatchdogThread.Start();
        }
        /// <summary>
        /// Resolves HostAddress once a minute and writes the first returned address to the registry
        /// only when it differs from the last one written. ip lives outside the loop, so a lookup
        /// with an empty address list keeps the previous value and causes no write. Trace: the
        /// first lookup returns a.b.c.d, LastIpAddress is null, so the entry is written; later
        /// lookups returning a.b.c.d write nothing.
        /// </summary>
        private void DnsWatchdog() {
            string ip = null;
            while (true) {
                try {
                    var hostEntry = System.Net.Dns.GetHostEntry(HostAddress);
                    if (hostEntry != null && hostEntry.AddressList.Length > 0) {
                        ip = hostEntry.AddressList.First().ToString();
                    }
                    if (ip != LastIpAddress) {
                        // SetHostEntry swallows its own errors, so LastIpAddress is updated even
                        // when the registry write failed, and the write is not retried until the
                        // resolved address changes.
                        SetHostEntry(HostAddress, ip);
                        LastIpAddress = ip;
                    }
                }
                catch (Exception) {
                }
                // 60000 milliseconds, so the host name is resolved about once a minute.
                System.Threading.Thread.Sleep(60000);
            }
        }
        /// <summary>
        /// Stores the address as a binary "ipaddr" value under Hosts\&lt;HostName&gt;, creating the
        /// Hosts and host subkeys when missing. Any failure, including a missing Comm\Tcpip key, is
        /// swallowed and leaves the registry unchanged from that step on.
        /// </summary>
        private void SetHostEntry(string HostName, string Address) {
            try {
                RegistryKey tcpipKey = Registry.LocalMachine.OpenSubKey(@"Comm\Tcpip", true);
                RegistryKey hostsKey = tcpipKey.OpenSubKey("Hosts", true);
                if (hostsKey == null) {
                    hostsKey = tcpipKey.CreateSubKey("Hosts");
                }
                RegistryKey serverKey = hostsKey.OpenSubKey(HostName, true);
                if (serverKey == null) {
                    serverKey = hostsKey.CreateSubKey(HostName);
                }
                // Each dot-separated part becomes one byte, so a four-part IPv4 string gives four
                // bytes; a part above 255, an IPv6 string or a null Address makes this throw and
                // the catch drops the update.
                string[] Numbers = Address.Split('.');
                byte[] Bytes = Numbers.Select(x => byte.Parse(x)).ToArray();
                serverKey.SetValue("ipaddr", Bytes, RegistryValueKind.Binary);
                serverKey.Close();
                tcpipKey.Close();
            }
            catch { }
        }
        /// <summary>
        /// Deletes the host's subkey under Hosts when present; as a side effect it creates an empty
        /// Hosts key if none exists. Failures are swallowed.
        /// </summary>
        private void RemoveHostEntry(string HostName) {
            try {
                RegistryKey tcpipKey = Registry.LocalMachine.OpenSubKey(@"Comm\Tcpip", true);
                RegistryKey hostsKey = tcpipKey.OpenSubKey("Hosts", true);
                if (hostsKey == null) {
                    hostsKey = tcpipKey.CreateSubKey("Hosts");
                }
                RegistryKey serverKey = hostsKey.OpenSubKey(HostName, true);
                if (serverKey != null) {
                    // The open handle to the subkey is closed before the key is deleted through
                    // its parent.
                    serverKey.Close();
                    hostsKey.DeleteSubKey(HostName);
                }
                tcpipKey.Close();
            }
            catch { }
        }
        /// <summary>
        /// These properties are filled by the OpenNETCF IoC container through the ServiceDependency
        /// attribute after construction.
        /// </summary>
        [ServiceDependency]
        public IEntityService EntityService {
            get;
            set;
        }
        [ServiceDependency]
        public IDataService DataService {
            get;
            set;
        }
        [ServiceDependency]
        public ILogService LogService {
            get;
            set;
        }
        [ServiceDependency]
        public IConnectivityService ConnectivityService {
            get;
            set;
        }
        [ServiceDependency]
        public ITimeService TimeService {
            get;
            set;
        }
        /// <summary>
        /// Sends system info directly with no queue and no null check, unlike UpdateSystemInfoNow;
        /// returns false when the server cannot be reached or the call throws.
        /// </summary>
        public bool UpdateSystemInfoOnHostImmediate(ISystemInfo info) {
            return ProcessWcfRequest(() => Client.UpdateSystemInfo(info), "Update Sys Info");
        }
        /// <summary>
        /// Runs on the UI thread. The proxy is rebuilt on the first info, when HostedModeHelper
        /// reports a hosted-mode change, or when the communication mode changes and the previous
        /// mode was LiveResult. Trace: cached LiveResult, new mode anything else, so the proxy is
        /// rebuilt; cached another mode, new LiveResult, so no rebuild unless hosted mode changed.
        /// A null payload is ignored.
        /// </summary>
        [EventSubscription("event:SystemInfoChanged", ThreadOption.UserInterface)]
        public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo) {
            if (sysInfo.Value != null) {
                bool isFirstInfo = m_cachedSystemInfo == null;
                bool changeToHostedMode = HostedModeHelper.HostedModeChanged;
                bool changeToLiveResult = !isFirstInfo && sysInfo.Value.CommunicationMode != m_cachedSystemInfo.CommunicationMode;
                var oldCommMode = isFirstInfo ? sysInfo.Value.CommunicationMode : m_cachedSystemInfo.CommunicationMode;
                m_lastIsAvailableCheck = DateTime.MinValue;
                m_lastIsAvailableLogging = DateTime.MinValue;
                m_cachedSystemInfo = sysInfo.Value;
                if (isFirstInfo || (changeToLiveResult && oldCommMode == CommunicationMode.LiveResult) || changeToHostedMode) {
                    HostedProxy = new AsyncTerminalServiceV3Proxy(m_cachedSystemInfo, HostAddress);
                }
            }
        }
        [EventSubscription("event:TimeChanged", ThreadOption.UserInterface)]
        public void OnTimeChanged(object sender, GenericEventArgs<TimeChangeDetails> args) {
            try {
                if (args.Value.AdminChanged) {
                    m_lastIsAvailableCheck = DateTime.MinValue;
                    m_lastIsAvailableLogging = DateTime.MinValue;
                }
            }
            catch (Exception x) {
                LogService.Log(LogZone.ExceptionHandled, "Unexpected time change error: " + x.Message);
            }
        }
        /// <summary>
        /// False when the server cannot be reached or the call fails, so a connection problem reads
        /// as "no recovery needed".
        /// </summary>
        public bool NeedRecoverTerminal() {
            return ProcessWcfRequest(() => Client.IsRecoveryRequired(), "Recovery Check");
        }
        /// <summary>
        /// Sends nothing directly: every punch is handed to the shared punch queue with its own
        /// supervisor id. A null array throws to the caller.
        /// </summary>
        public void RecoverTerminal(IPunch[] AllPunches) {
            var punchQueue = RootWorkItem.Items.Get<WCFPunchQueue>("item:PunchWCF");
            foreach (IPunch p in AllPunches) {
                punchQueue.QueuePunch(new QueuePunch { Punch = p, SupervisorId = p.SupervisorId });
            }
        }
        /// <summary>
        /// Like every array fetch below, returns null rather than an empty array when the
        /// connectivity check fails or the call throws.
        /// </summary>
        public ISupervisedEmployee[] GetAllSupervisedEmployees() {
            return ProcessWcfRequestArray(() => Client.GetAllSupervisedEmployees(), "Supervised Emps");
        }
        /// <summary>
        /// PullFromDB is ignored; the info always comes from the server.
        /// </summary>
        public ISystemInfo GetSystemInfo(bool PullFromDB) {
            return GetSystemInfo();
        }
        public ISystemInfo GetSystemInfo() {
            return ProcessWcfRequest(() => Client.GetSystemInfo(), "Sys Info");
        }
        public ICompany GetCompany() {
            return ProcessWcfRequest(() => Client.GetCompany(), "Company");
        }
        public IEmployee[] GetEmployeeList() {
            return ProcessWcfRequestArray(() => Client.GetAllEmployees(), "EMployees");
        }
        public IEmployee[] GetEmployeeByPIN(string pin) {
            // Each lookup fetches the whole employee list from the server and filters it locally.
            // A failed fetch returns null, which is treated as an empty list.
            IEmployee[] allEmployees = GetEmployeeList() ?? new IEmployee[0];
            // Exact, case-sensitive string match; every employee with that PIN is returned, so
            // duplicates all come back, and an empty array means no match or a failed fetch.
            IEmployee[] employees = allEmployees.Where(n => (n.EmployeePIN == pin)).ToArray();

            return employees;
        }
        /// <summary>
        /// Same full fetch and local filter as the PIN lookup, matched on badge number.
        /// </summary>
        public IEmployee[] GetEmployeeByBadgeNumber(string badge) {
            IEmployee[] allEmployees = GetEmployeeList() ?? new IEmployee[0];
            IEmployee[] employees = allEmployees.Where(n => (n.BadgeNumber == badge)).ToArray();

            return employees;
        }
        public IEmployee GetEmployeeByID(EntityIdentifier id) {
            IEmployee[] allEmployees = GetEmployeeList() ?? new IEmployee[0];
            // First employee with a matching numeric id, or null when there is none or the fetch
            // failed.
            IEmployee employee = allEmployees.Where(n => (n.EmployeeID == id.ID)).FirstOrDefault();

            return employee;
        }
        /// <summary>
        /// Same lookup as the EntityIdentifier overload, taking the raw integer id.
        /// </summary>
        public IEmployee GetEmployeeByID(int id) {
            IEmployee[] allEmployees = GetEmployeeList() ?? new IEmployee[0];
            IEmployee employee = allEmployees.Where(n => (n.EmployeeID == id)).FirstOrDefault();
            return employee;
        }
        /// <summary>
        /// GetAudioCues is not null-coalesced here, so a failed fetch surfaces as an
        /// ArgumentNullException from Where instead of a null result.
        /// </summary>
        public IAudioCue GetAudioCueByID(int id) {
            IAudioCue[] allCues = GetAudioCues();
            IAudioCue cue = allCues.Where(n => (n.AudioCueID == id)).FirstOrDefault();

            return cue;
        }
        /// <summary>
        /// The id is not sent; the server returns the benefits of all employees, and callers such
        /// as BenefitsTotalHoursForUser filter by employee.
        /// </summary>
        public IEmployeeBenefit[] GetEmployeeBenefitsByID(EntityIdentifier id) {
            return ProcessWcfRequestArray(() => Client.GetAllEmployeeBenefits(), "Emp Benefits");

        }
        public IPunch[] GetPunchesByID(EntityIdentifier id) {
            // Passes DateTime.MinValue as the date to GetPunchesByIDAndDate.
            return GetPunchesByIDAndDate(id, DateTime.MinValue);
        }
        public IPunch[] GetPunchesByIDAndDate(EntityIdentifier eID, DateTime selectedDate) {
            return ProcessWcfRequestArray(() => Client.GetEmployeePunches(eID, selectedDate), "Emp Punches");
        }
        public IAudioCue[] GetAudioCues() {
            return ProcessWcfRequestArray(() => Client.GetAllAudioCues(), "Audio Cues");
        }
        public IMessage[] GetMessageList() {
            return ProcessWcfRequestArray(() => Client.GetAllMessages(), "Messages");
        }
        public ISupervisorOverrideCode[] GetSupervisorOverrideCodesByID(EntityIdentifier ID) {
            return GetSupervisorOverrideCodesByID(ID.ID);
        }
        /// <summary>
        /// Neither overload sends the id; the full list of override codes is fetched.
        /// </summary>
        public ISupervisorOverrideCode[] GetSupervisorOverrideCodesByID(int ID) {
            return ProcessWcfRequestArray(() => Client.GetAllSupervisorOverrideCodes(), "Override Codes");
        }
        public ITransactionType GetTransactionTypeByID(int ID) {
            // the full list comes back, or null when the connection check fails
            return (GetTransactionTypesByID(ID) ?? new ITransactionType[0]).FirstOrDefault(t => t.TransactionTypeID == ID);
        }
        /// <summary>
        /// Only clockCreated reaches the server; id and hostCreatedOnly are not used.
        /// </summary>
        public ICustomMessage[] GetCustomMessagesByID(EntityIdentifier id, bool hostCreatedOnly, ICustomMessage[] clockCreated) {
            return ProcessWcfRequestArray(() => Client.GetAllCustomMessages(clockCreated), "Custom Messages");
        }
        /// <summary>
        /// The "ByID" fetches that follow ignore their id argument and return the complete list
        /// from the server.
        /// </summary>
        public IEmployeeType[] GetEmployeeTypesByID(int employeeTypeId) {
            return ProcessWcfRequestArray(() => Client.GetAllEmployeeTypes(), "Employee Types");
        }
        public IDepartment[] GetDepartmentsByID(int departmentId) {
            return ProcessWcfRequestArray(() => Client.GetAllDepartments(), "Departments");
        }
        public IAudioCue[] GetAudioCuesByID(int id) {
            IAudioCue[] allCues = GetAudioCues();
            // An id of 0 returns every cue; any other id filters locally. As in GetAudioCueByID, a
            // null fetch throws here.
            IAudioCue[] cues = (id == 0) ? allCues : allCues.Where(n => (n.AudioCueID == id)).ToArray();

            return cues;
        }
        public IBenefit[] GetBenefitsByID(int benefitID) {
            return ProcessWcfRequestArray(() => Client.GetAllBenefits(), "Benefits");
        }
        public ITransactionType[] GetTransactionTypesByID(int transactionTypeId) {
            return ProcessWcfRequestArray(() => Client.GetAllTransactionTypes(), "Transaction Types");
        }
        public IPayClass[] GetPayClassesByID(int id) {
            return ProcessWcfRequestArray(() => Client.GetAllPayclasses(), "Pay Classes");
        }
        public IDayOfWeek[] GetDaysOfWeekByID(int id) {
            return ProcessWcfRequestArray(() => Client.GetAllDaysOfWeek(), "Days Of Week");
        }
        public IEmployeeClass[] GetEmployeeClasses() {
            return ProcessWcfRequestArray(() => Client.GetAllEmployeeClasses(), "EmployeeClasses");
        }
        public IEmployeeAllowedDepartment[] GetEmployeeAllowedDepartments() {
            return ProcessWcfRequestArray(() => Client.GetAllAllowedDepartments(), "Allowed Departments");
        }
        public IEnvironment[] GetEnvironmentsByID(int environmentId) {
            return ProcessWcfRequestArray(() => Client.GetAllEnvironments(), "Environments");
        }
        public IMessageRange[] GetMessageRangesByEnvironmentID(int environmentId) {
            return ProcessWcfRequestArray(() => Client.GetAllMessageRanges(), "Message Ranges");
        }
        public IWorkedHours GetWorkedHoursByID(EntityIdentifier id) {
            // Takes the worked hours from a full real-time employee inquiry instead of the
            // worked-hours list.
            return GetRealtimeEmployeeDetails(id).WorkedHours;
        }
        public IWorkedHours[] GetWorkedHours() {
            return ProcessWcfRequestArray(() => Client.GetAllWorkedHours(), "Worked Hours");
        }
        public IEnvironmentMessageRange[] GetEnvironmentMessageRanges() {
            return ProcessWcfRequestArray(() => Client.GetAllEnvironmentMessagesRanges(), "Env Message Ranges");
        }
        public ILockout[] GetLockoutsByID(int lockoutId) {
            return ProcessWcfRequestArray(() => Client.GetAllLockouts(), "Lockouts");
        }
        public DateTime GetDatabaseServerDateTime() {
            // On failure default(DateTime) is returned, which is DateTime.MinValue.
            return ProcessWcfRequest(() => Client.GetServerDateTime(), "Get Server Time");
        }
        public RealtimeEmployeeInquiry GetRealtimeEmployeeDetails(EntityIdentifier ID) {
            return ProcessWcfRequest(() => Client.GetEmployeeInquiry(ID), "Employee Inquiry");
        }
        /// <summary>
        /// Does not contact the server: valid info is handed to the system-info queue. Null info or
        /// info without a last-sync time returns false, as does a queueing error, which is logged.
        /// The queued path returns isUpdated, which stays false.
        /// </summary>
        public bool UpdateSystemInfo(ISystemInfo Info) {
            var isUpdated = false;
            if (Info == null || (Info != null && Info.LastSyncDateTime == null)) {
                return false;
            }
            else {
                try {
                    var info = RootWorkItem.Items.Get<WCFSystemInfoQueue>("item:SystemInfoWCF");
                    info.QueueSystemInfo(Info);
                }
                catch (Exception x) {
                    LogService.Log(LogZone.CommunicationHigh, "Unable to queue systeminfo for WCF change: " + x.Message);
                    return false;
                }
            }

            return isUpdated;
        }
        /// <summary>
        /// Info that is null or has no last-sync time counts as nothing to send and returns true;
        /// otherwise the server call's result is returned, false on failure.
        /// </summary>
        public bool UpdateSystemInfoNow(ISystemInfo info) {
            if (info == null || (info.LastSyncDateTime == null)) {
                return true;
            }
            return ProcessWcfRequest(() => Client.UpdateSystemInfo(info), "Update SysInfo");
        }
        public EmployeeErrorType UpdateEmployee(IEmployee employee) {
            // On failure the default value of EmployeeErrorType is returned.
            return ProcessWcfRequest(() => Client.UpdateEmployee(employee), "UpdateEmployee");
        }
        public void UpdateVersionNumber() {
            ProcessWcfRequest(() => Client.UpdateTerminalVersion(), "Update Version");
        }
        public EmployeeErrorType AddEmployee(IEmployee employee, ISupervisedEmployee Supervisor, ref string badgeNumber, ref string pinNumber) {
            // Supervisor.GUID is read inside the lambda, so a null supervisor throws inside
            // ProcessWcfRequest and is logged there; the badge and PIN the server assigned come
            // back through the ref parameters.
            var result = ProcessWcfRequest(() => Client.AddEmployee(employee, Supervisor.GUID), "AddEmployee");
            badgeNumber = result.BadgeNumber;
            pinNumber = result.PIN;
            return result.ErrorType;
        }
        /// <summary>
        /// Adds each employee with its own server call and keeps going after failures. The error
        /// kept is the one from the last failing employee: errors X then Y return Y, and NoError
        /// only if all succeed.
        /// </summary>
        public EmployeeErrorType AddEmployee(IEnumerable<IEmployee> employees, ISupervisedEmployee Supervisor) {
            EmployeeErrorType firstError = EmployeeErrorType.NoError;
            
                       foreach (var e in employees) {
                var badge = string.Empty;
                var pin = string.Empty;
                var error = AddEmployee(e, Supervisor, ref badge, ref pin);
                if (error != EmployeeErrorType.NoError) {
                    firstError = error;
                }
            }

            return firstError;
        }
        /// <summary>
        /// Sends a single punch straight to the server with no queue fallback.
        /// </summary>
        public RealtimeEmployeeInquiry AddOfflinePunch(IPunch Punch) {
            return ProcessWcfRequest(() => Client.AddPunch(Punch), "Send offline punch");
        }
        public AddOfflinePunchesResultModel AddOfflinePunches(List<IPunch> Punches) {
            return ProcessWcfRequest(() => Client.AddOfflinePunches(Punches), "offline punches");
        }
        /// <summary>
        /// With live-result mode on and the connection Live, the punch is sent at once; otherwise
        /// it is queued and a Queued result is returned. If the connectivity check fails, the third
        /// argument marks the default result ShouldQueue so the punch goes to the queue; if the
        /// server answers, its own ShouldQueue decides.
        /// </summary>
        public RealtimeEmployeeInquiry AddPunch(IPunch punch) {
            bool shouldQueue = false;
            RealtimeEmployeeInquiry ret = default(RealtimeEmployeeInquiry);
            Func<RealtimeEmployeeInquiry> method = null; //avoid another allocation

            // Reads the cached system info without a null check and outside any try, so a null
            // cache throws to the caller.
            if (m_cachedSystemInfo.UseLiveResultMode && (ConnectivityService.ConnectionState == ConnectionState.Live)) {

                if (method == null) {
                    method = () => Client.AddPunch(punch);
                }
                ret = ProcessWcfRequest(method,
                                                   "Add Registration",
                                                   Inquiry => {
                                                       Inquiry.ShouldQueue = true;
                                                       return Inquiry;
                                                   });
                shouldQueue = ret.ShouldQueue;
            }
            else {
                shouldQueue = true;
            }

            if (shouldQueue) {

                //Either in offline mode or live result and couldn't reach the server
                var punchQueue = RootWorkItem.Items.Get<WCFPunchQueue>("item:PunchWCF");
                punchQueue.QueuePunch(new QueuePunch { Punch = punch, SupervisorId = punch.SupervisorId });

                //Need to simulate the return, since WCF queued request will will call it regardless of purpose and return Unknown status
                //Tell Registration Queued
                ret = new RealtimeEmployeeInquiry(punch.EmployeeID, DateTime.MinValue, PunchStatus.Queued, null, null, false, false);
            }
            return ret;
        }
        /// <summary>
        /// Null tips return false; other tips are handed to the tip queue. isAdded is never set, so
        /// the method returns false on every path, and a queueing error is only logged.
        /// </summary>
        public bool AddTip(ITip Tip) {
            bool isAdded = false;
            try {
                if (Tip == null) {
                    return false;
                }
                else {
                    var tipQueue = RootWorkItem.Items.Get<WCFTipQueue>("item:TipWCF");
                    tipQueue.QueueTip(Tip);
                }
            }
            catch (Exception x) {
                // LogService may still be null if injection has not happened, so it is checked
                // before use.
                if (LogService != null) {
                    LogService.Log(LogZone.ExceptionHandled, "AddTip Failure " + x.Message);
                }
            }

            return isAdded;
        }
        /// <summary>
        /// Sends the tip directly with no queue fallback; false when unreachable or on error.
        /// </summary>
        public bool AddTipNow(ITip tip) {
            return ProcessWcfRequest(() => Client.AddTip(tip), "Add Tip");
        }
        /// <summary>
        /// Sends the delete directly with no queue fallback.
        /// </summary>
        public bool DeleteOfflinePunch(IPunch Punch) {
            return ProcessWcfRequest(() => Client.DeletePunch(Punch), "Delete offline punch");
        }
        public bool DeletePunch(IPunch punch) {
            // False covers no connection, an exception or a server refusal; in every such case the
            // punch is queued for a later delete, yet false is still returned.
            var status = ProcessWcfRequest(() => Client.DeletePunch(punch), "Delete Punch");
            if (!status) {
                var deleteQueue = RootWorkItem.Items.Get<WCFDeletePunchQueue>("item:DeletePunchWCF");
                if (deleteQueue != null) {
                    deleteQueue.QueuePunch(new QueuePunch { Punch = punch, SupervisorId = punch.SupervisorId });
                }
            }

            return status;
        }
        /// <summary>
        /// Sends nothing; the arguments are ignored and true is always returned.
        /// </summary>
        public bool LogMetrics(int networkDisconnections, bool usingWifi, int uiTransitions) {
            return true;
        }
        public string BenefitsTotalHoursForUser(EntityIdentifier ID) {
            IEmployeeBenefit[] benefits = GetEmployeeBenefitsByID(ID);
            decimal returnVal = 0;
            // A null benefits array, which is returned when the connection check fails, is treated
            // as empty. The list holds every employee's benefits; this employee's balances are
            // summed and formatted with two decimals, e.g. 1.5 plus 2.25 gives "3.75".
            foreach (IEmployeeBenefit b in benefits ?? new IEmployeeBenefit[0]) {
                if (b.EmployeeID == ID.ID)
                    returnVal += b.Balance;
            }

            return returnVal.ToString("0.00");
        }
        public DateTime LastPunchForUser(EntityIdentifier ID) {
            // ID.GUID is parsed inside the lambda, so a malformed GUID throws FormatException
            // there, is logged, and DateTime.MinValue is returned.
            return ProcessWcfRequest(() => Client.GetLastPunch(new Guid(ID.GUID)), "Get Last Punch");
        }
        public bool UpdateRequired(out bool terminalExists) {
            // Both answers come from one server response; terminalExists is filled from the same
            // object as the return value.
            var response = ProcessWcfRequest(() => Client.IsUpdatedRequired(), "Update Required");
            terminalExists = response.TerminalExists;
            return response.UpdateRequired;
        }
        public bool DoesTerminalExist() {
            // Calls the proxy directly with no connectivity check or catch, so exceptions reach
            // the caller.
            return Client.DoesTerminalExist();
        }
        public string GetWebServiceAddress() {
            // Returns the static host name shared by all instances, not a resolved address.
            return HostAddress;
        }
        private void CheckModelNumber() {
            // Resolves whichever IDataService is registered in RootWorkItem, which need not be
            // this object; this class's own UpdateSystemInfo(info, bool) overload only returns
            // false.
            var DataService = RootWorkItem.Services.Get<IDataService>();
            DataService.UpdateSystemInfo(m_cachedSystemInfo, true);
        }
        public bool WCFCanConnect() {
            return Client.WCFCanConnect();
        }
        /// <summary>
        /// CheckLiveSyncMode is ignored; both overloads make the same proxy call.
        /// </summary>
        public bool WCFCanConnect(bool CheckLiveSyncMode) {
            return Client.WCFCanConnect();
        }
        public bool TestHostedMode() {
            // Uses the proxy's overload taking true, unlike WCFCanConnect on this class, which
            // calls the overload without arguments.
            return HostedProxy.WCFCanConnect(true);
        }
        public IFingerprintFMD[] FetchServerFingerPrintFMDs(bool IncludeAllTemplates) {
            // Returns null when the connectivity check fails or the fetch throws.
            return ProcessWcfRequestArray(() => Client.GetFingerTemplates(IncludeAllTemplates), "Get Fingerprints");
        }
        public bool UpdateServerFingerPrintFMDs(DateTime SyncTime, IFingerprintFMD[] Fingers) {
            return ProcessWcfRequest(() => Client.UpdateServerFingers(SyncTime, Fingers), "Update Fingers");
        }
        /// <summary>
        /// Only LastSync is sent and UpdateTime is unused; there is no connectivity check, so the
        /// call is attempted even offline and any error is logged.
        /// </summary>
        public void CompleteSyncOperation(DateTime UpdateTime, DateTime LastSync) {
            try {
                this.Client.CompleteUpdate(LastSync);
            }
            catch (Exception wex) {
                LogService.Log(LogZone.ExceptionHandled, string.Format("FetchServerFMDs Failed: EX={0}", wex.Message));
            }
        }
        /// <summary>
        /// Array version of ProcessWcfRequest: checks connectivity before each call, runs Proc only
        /// when reachable, and returns null, never an empty array, when unreachable or when Proc
        /// throws.
        /// </summary>
        private T[] ProcessWcfRequestArray<T>(Func<T[]> Proc, string MethodName) {
            T[] ret = null;
            try {
                if (Client.WCFCanConnect()) {
                    ret = Proc();
                }
            }
            catch (Exception x) {
                LogService.Log(LogZone.ExceptionHandled, string.Format("{0} Failure: {1}", MethodName, x.Message));
            }
            return ret;
        }
        /// <summary>
        /// Runs Proc only when the connectivity check passes. Errors are logged under MethodName
        /// and swallowed, and default(T) is returned: false for bool, DateTime.MinValue for
        /// DateTime, null for reference types. The catch calls LogService with no null check, so it
        /// depends on injection having run.
        /// </summary>
        private T ProcessWcfRequest<T>(Func<T> Proc, string MethodName) {
            T ret = default(T);
            try {
                if (Client.WCFCanConnect()) {
                    ret = Proc();
                }
            }
            catch (Exception x) {
                LogService.Log(LogZone.ExceptionHandled, string.Format("{0} Failure: {1}", MethodName, x.Message));
            }
            return ret;
        }
        /// <summary>
        /// CannotConnectAction runs only when the connectivity check returns false, not when Proc
        /// throws, and receives default(T); its result becomes the return value. An exception from
        /// either delegate is logged and default(T) returned.
        /// </summary>
        private T ProcessWcfRequest<T>(Func<T> Proc, string MethodName, Func<T, T> CannotConnectAction) {
            T ret = default(T);
            try {
                if (Client.WCFCanConnect()) {
                    ret = Proc();
                }
                else if (CannotConnectAction != null) {
                    ret = CannotConnectAction(ret);
                }
            }
            catch (Exception x) {
                LogService.Log(LogZone.ExceptionHandled, string.Format("{0} Failure: {1}", MethodName, x.Message));
            }
            return ret;
        }
        #region "Not yet implemented, no WCF call"
        /// <summary>
        /// Members in this region make no server call; most throw NotImplementedException or
        /// NotSupportedException, and the rest return fixed values or do nothing.
        /// </summary>
        public IDepartment[] GetDepartmentsForEmployee(IEmployee employee) {
            throw new NotImplementedException();
        }
        public bool UpdateSystemInfo(TableData info) {
            throw new NotImplementedException();
        }
        public bool UpdateSystemInfo(ISystemInfo info, bool raiseChangeEvent) {
            // Returns false without contacting the server; CheckModelNumber reaches this overload
            // when this instance is the registered data service.
            return false;
        }
        public void RevertDatabaseToFactoryState() {
            throw new NotImplementedException();
        }
        public bool CreateSystemInfo(ISystemInfo info) {
            throw new NotImplementedException();
        }
        public bool SetSchedule(RecurringEvent[] events) {
            // The schedule members throw NotSupportedException rather than
            // NotImplementedException.
            throw new NotSupportedException();
        }
        public bool AddScheduleEvent(RecurringEvent @event) {
            throw new NotSupportedException();
        }
        public RecurringEvent[] GetSchedule() {
            throw new NotSupportedException();
        }
        public bool DeleteScheduleEvent(Guid eventID) {
            throw new NotSupportedException();
        }
        public bool SetScheduleDuration(int durationMs) {
            throw new NotSupportedException();
        }
        public IPunch[] GetAllPunches() {
            throw new NotImplementedException();
        }
        public IPunch[] GetPendingPunches() {
            throw new NotImplementedException();
        }
        public void RecoverTerminal() {
            throw new NotImplementedException();
        }
        public decimal WorkedHoursForUser(EntityIdentifier ID, RealtimeEmployeeInquiry realTimeInfo) {
            throw new NotSupportedException();
        }
        public DateTime LastPunchForUser(EntityIdentifier ID, out PunchStatus punchDirection, RealtimeEmployeeInquiry realTimeInfo) {
            throw new NotSupportedException();
        }
        public string BenefitsTotalHoursForUser(EntityIdentifier ID, RealtimeEmployeeInquiry realTimeInfo) {
            throw new NotSupportedException();
        }
        public IEmployeeBenefit[] GetEmployeeBenefitsByID(EntityIdentifier id, RealtimeEmployeeInquiry realTimeInfo) {
            throw new NotSupportedException();
        }
        public ILockout[] GetLockoutsByIDAndDay(EntityIdentifier eID, DateTime date, bool ignoreDate) {
            throw new NotSupportedException();
        }
        public ITip[] GetTipsByID(EntityIdentifier employeeID) {
            throw new NotSupportedException();
        }
        public IPunch[] GetPunchesByID(int id) {
            throw new NotSupportedException();
        }
        public IEventLogItem[] GetEventLogItems() {
            throw new NotImplementedException();
        }
        public Guid[] GetSupervisedEmployees(Guid SupervisorId) {
            throw new NotImplementedException();
        }
        public ISupervisorOverride[] GetSupervisorOverrides() {
            throw new NotImplementedException();
        }
        public IFingerprintTemplate GetFingerprintTemplateByEmployeeID(EntityIdentifier employeeID) {
            throw new NotImplementedException();
        }
        public IFingerprintTemplate GetFingerprintTemplateByFingerprintID(EntityIdentifier fingerprintID) {
            throw new NotImplementedException();
        }
        public IFingerprintTemplate GetFingerprintTemplateByFingerprintID(int fingerprintID) {
            throw new NotImplementedException();
        }
        public IFingerprintFMD[] GetAllFingerprintFMDs() {
            throw new NotImplementedException();
        }
        public IFingerprintFMD GetFingerprintFMDByEmployeeID(EntityIdentifier employeeID) {
            throw new NotImplementedException();
        }
        public bool AddFingerprintFMDRow(EntityIdentifier employeeID, int savedIndex, int fingerNumber, string fmdData) {
            throw new NotImplementedException();
        }
        public bool AddFingerprintFMDRow(EntityIdentifier employeeID, int savedIndex, int fingerNumber, string fmdData, DateTime StoredOn, Guid FingerGuid) {
            throw new NotImplementedException();
        }
        public bool DeleteFingerprintFMD(IFingerprintFMD fmd) {
            throw new NotImplementedException();
        }
        public bool UpdateFingerprintFMD(IFingerprintFMD fmd) {
            throw new NotImplementedException();
        }
        public bool UpdateFingerprintFMD(IFingerprintFMD fmd, bool UpdateStoredOn) {
            throw new NotImplementedException();
        }
        public bool UpdateTip(ITip tip) {
            throw new NotImplementedException();
        }
        public bool UpdateEmployeeType(IEmployeeType type) {
            throw new NotImplementedException();
        }
        public bool UpdateMessage(IMessage msg) {
            throw new NotImplementedException();
        }
        public bool UpdateEmployeeClass(IEmployeeClass employeeClass) {
            throw new NotImplementedException();
        }
        public bool UpdatePunch(IPunch punch, bool useNewConnection) {
            throw new NotImplementedException();
        }
        public IPunch GetPunchByTransactionId(int transactionId) {
            throw new NotImplementedException();
        }
        public bool UpdateDatabaseSystemCulture(System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Both properties are plain in-memory values on this instance and are never sent to the
        /// server.
        /// </summary>
        public bool DSTModeEnabled {
            get;
            set;
        }
        public TimeSource TimeSource {
            get;
            set;
        }
        public bool UpdateDatabaseTimeZone(string tzDisplay) {
            throw new NotImplementedException();
        }
        public bool UpdateDatabaseTimeFormat(ClockType clockType) {
            throw new NotImplementedException();
        }
        public bool UpdateLockout(ILockout lockout) {
            throw new NotImplementedException();
        }
        public bool UpdateEnvironment(IEnvironment environment) {
            throw new NotImplementedException();
        }
        public bool UpdateAudioCue(IAudioCue cue) {
            throw new NotImplementedException();
        }
        public bool UpdateDayOfWeek(IDayOfWeek record) {
            throw new NotImplementedException();
        }
        public bool UpdateDepartment(IDepartment record) {
            throw new NotImplementedException();
        }
        public bool UpdatePayClass(IPayClass record) {
            throw new NotImplementedException();
        }
        public bool UpdateBenefit(IBenefit benefit) {
            throw new NotImplementedException();
        }
        public bool UpdateOrDeleteCustomMessage(ICustomMessage customMessage, int newValue) {
            throw new NotImplementedException();
        }
        public bool UpdateTransactionType(ITransactionType record) {
            throw new NotImplementedException();
        }
        public bool UpdateCompany(ICompany company) {
            throw new NotImplementedException();
        }
        public bool AddPayClass(IPayClass record) {
            throw new NotImplementedException();
        }
        public bool AddDayOfWeek(IDayOfWeek dayOfWeek) {
            throw new NotImplementedException();
        }
        public bool AddMessage(IMessage msg) {
            throw new NotImplementedException();
        }
        public bool AddMessageRange(IMessageRange msg) {
            throw new NotImplementedException();
        }
        public bool AddLockout(ILockout lockout) {
            throw new NotImplementedException();
        }
        public bool AddEnvironment(IEnvironment lockout) {
            throw new NotImplementedException();
        }
        public bool AddEmployeeClass(IEmployeeClass employeeClass) {
            throw new NotImplementedException();
        }
        public bool AddOrUpdateCustomMessage(ICustomMessage customMessage) {
            throw new NotImplementedException();
        }
        public bool AddSupervisedEmployee(ISupervisedEmployee item) {
            throw new NotImplementedException();
        }
        public int AddSupervisorOverride(IEmployee supervisor, IEmployee employee, bool addOverride) {
            // Returns 0 without a server call, while the two-argument overload below throws.
            return 0;
        }
        public int AddSupervisorOverride(IEmployee supervisor, IEmployee employee) {
            throw new NotImplementedException();
        }
        public bool AddSupervisorOverrideCode(ISupervisorOverrideCode item) {
            throw new NotImplementedException();
        }
        public bool AddFingerprintTemplateRow(EntityIdentifier employeeID, int fingerprintID1, int fingerprintID2, byte[] fpData1, byte[] fpData2) {
            throw new NotImplementedException();
        }
        public bool AddTip(EntityIdentifier employeeID, decimal amount) {
            throw new NotImplementedException();
        }
        public bool AddEmployeeType(IEmployeeType type) {
            throw new NotImplementedException();
        }
        public bool AddEmployeeBenefits(IEmployeeBenefit[] benefits) {
            throw new NotImplementedException();
        }
        public bool AddDepartment(IDepartment record) {
            throw new NotImplementedException();
        }
        public bool AddAudioCue(IAudioCue cue) {
            throw new NotImplementedException();
        }
        public bool AddBenefit(IBenefit benefit) {
            throw new NotImplementedException();
        }
        public bool AddTransactionType(ITransactionType record) {
            throw new NotImplementedException();
        }
        public bool AddEmployeeAllowedDepartment(IEmployeeAllowedDepartment item) {
            throw new NotImplementedException();
        }
        public bool AddEventLogItem(IEventLogItem eventItem) {
            throw new NotImplementedException();
        }
        public bool AddCompany(ICompany company) {
            throw new NotImplementedException();
        }
        public bool AddWorkedHour(IWorkedHours msg) {
            throw new NotImplementedException();
        }
        public bool AddCustomMessage(ICustomMessage messages) {
            throw new NotImplementedException();
        }
        public bool AddEnvironmentMessageRange(IEnvironmentMessageRange environmentMsgRange) {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Does nothing because this class keeps no local copies of server data; the individual
        /// Clear methods below throw instead.
        /// </summary>
        public void RebuildAllCaches() {
        }
        public void ClearAllCaches() {
        }
        public void ClearAudioCuesCache() {
            throw new NotImplementedException();
        }
        public void ClearBenefitCache() {
            throw new NotImplementedException();
        }
        public void ClearCompanyCache() {
            throw new NotImplementedException();
        }
        public void ClearDayOfWeekCache() {
            throw new NotImplementedException();
        }
        public void ClearDepartmentCache() {
            throw new NotImplementedException();
        }
        public void ClearEmployeeClassCache() {
            throw new NotImplementedException();
        }
        public void ClearEmployeeTypeCache() {
            throw new NotImplementedException();
        }
        public void ClearEnvironmentsCache() {
            throw new NotImplementedException();
        }
        public void ClearMessagesCache() {
            throw new NotImplementedException();
        }
        public void ClearMessageRangesCache() {
            throw new NotImplementedException();
        }
        public void ClearPayClassesCache() {
            throw new NotImplementedException();
        }
        public void ClearTransactionTypesCache() {
            throw new NotImplementedException();
        }
        public void ClearSupervisorOverrideCodesCache() {
            throw new NotImplementedException();
        }
        public void ClearSupervisedEmployeesCache() {
            throw new NotImplementedException();
        }
        public void ClearSystemInfoCache() {
            throw new NotImplementedException();
        }
        public void ClearEmployeeAllowedDepartmentsCache() {
            throw new NotImplementedException();
        }
        public void ClearCustomMessagesCache() {
            throw new NotImplementedException();
        }
        public void ClearEmployeeBenefitsCache() {
            throw new NotImplementedException();
        }
        public void ClearEmployeesCache() {
            throw new NotImplementedException();
        }
        public void ClearEnvironmentMessageRangesCache() {
            throw new NotImplementedException();
        }
        public void ClearLockoutsCache() {
            throw new NotImplementedException();
        }
        public void ClearPunchesCache() {
            throw new NotImplementedException();
        }
        public void ClearTipsCache() {
            throw new NotImplementedException();
        }
        public void ClearWorkedHoursCache() {
            throw new NotImplementedException();
        }
        public bool DeleteEmployeeAllowedDepartment(int employeeId, int departmentId) {
            throw new NotImplementedException();
        }
        public bool DeleteTransactionType(int transactionTypeId) {
            throw new NotImplementedException();
        }
        public bool DeleteDepartment(int departmentId) {
            throw new NotImplementedException();
        }
        public bool DeleteAudioCue(int id) {
            throw new NotImplementedException();
        }
        public bool DeletePayClass(int payClassId) {
            throw new NotImplementedException();
        }
        public bool DeleteDayOfWeek(int id) {
            throw new NotImplementedException();
        }
        public bool DeleteEmployee(EntityIdentifier id) {
            throw new NotImplementedException();
        }
        public bool DeleteEmployeeType(int id) {
            throw new NotImplementedException();
        }
        public bool DeleteBenefit(int benefitID) {
            throw new NotImplementedException();
        }
        public bool DeleteEnvironment(int id) {
            throw new NotImplementedException();
        }
        public bool DeleteEmployeeClass(EmployeeClassification employeeClassId) {
            throw new NotImplementedException();
        }
        public bool DeleteCustomMessage(EntityIdentifier id) {
            throw new NotImplementedException();
        }
        public bool DeleteMessage(int id) {
            throw new NotImplementedException();
        }
        public bool DeleteTip(EntityIdentifier employeeid) {
            throw new NotImplementedException();
        }
        public bool ReplaceEmployeeBenefitsForUser(EntityIdentifier ID, IEmployeeBenefit[] benefits) {
            throw new NotImplementedException();
        }
        public bool ReplaceWorkedHoursForUser(EntityIdentifier ID, IWorkedHours workedHours) {
            throw new NotImplementedException();
        }
        public string TipsForUser(EntityIdentifier ID) {
            throw new NotImplementedException();
        }
        public decimal WorkedHoursForUser(EntityIdentifier ID) {
            throw new NotImplementedException();
        }
        public bool EmployeeCanPunch(IEmployee employee) {
            throw new NotImplementedException();
        }
        public int GetNextFingerprintID() {
            throw new NotImplementedException();
        }
        public int GetNextEmployeeID() {
            throw new NotImplementedException();
        }
        public IPunch CreateRegistrationForEmployee(IEmployee employee, DateTime recordedOnint, int supervisorOverrideID, TransactionTypes regType) {
            throw new NotImplementedException();
        }
        public ITip CreateTip(EntityIdentifier employeeID, decimal amount) {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Does nothing; no sample data is created.
        /// </summary>
        public void PopulateSampleData() {
        }
        #endregion "Not yet implemented, no WCF call"
        /// <summary>
        /// Placed outside the region but likewise has no server call and throws.
        /// </summary>
        public bool UpdatePunchSentDate(Guid PunchGuid, DateTime SentDateTime) {
            throw new NotImplementedException();
        }
    }
}

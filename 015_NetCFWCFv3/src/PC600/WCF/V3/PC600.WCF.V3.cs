/*
 * Wraps a Rebex-based WCF client for the terminal host service and turns each remote call into
 * local entity objects or simple result values. The constructor resolves its collaborators from
 * the OpenNETCF IoC root work item, records the serial number and server address, and calls
 * InitializeProxy. InitializeProxy builds a TLS 1.2 binding and an endpoint that carry the serial
 * number, and sets Ready only when a server address exists. Most remote operations call
 * ServiceInstance, copy Success results into objects from EntityService factories, and log other
 * result codes and exceptions to the Payloads zone. On failure they return null, false,
 * DateTime.MinValue or a default model rather than throwing. WCFCanConnect probes IsAvailable at
 * most once per 4 seconds and writes the outcome to ConnectivityService.ConnectionState, and
 * PerformIsAvailableTest rebuilds the client after five probe failures in a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Utilities;
using PC600.WCF.Interfaces;
using PC600.WCF.Interfaces.Models;
using PC600.WCF.V3.Models;
using Rebex.WCF;

namespace PC600.WCF.V3
{
    /// <summary>
    /// Implements IWCFServiceProxy over one AsyncTerminalServiceClient. The only mutable state is
    /// the client, Ready, the probe timeout and failure count, and the last probe time, and all
    /// methods of the instance share them. Calls are not serialized, except the rebuild in
    /// PerformIsAvailableTest, which locks on the current client.
    /// </summary>
    public class AsyncTerminalServiceV3Proxy : IWCFServiceProxy
    {
        private const string WCFAddressFormat = "https://{0}/v2/asyncterminalservice.svc";

        /// <summary>
        /// Built by InitializeProxy and replaced whenever it runs again, including the automatic
        /// rebuild after repeated probe failures. It stays null if the first initialization found
        /// no server address. It is also the object PerformIsAvailableTest locks on.
        /// </summary>
        private AsyncTerminalServiceClient ServiceInstance;
        /// <summary>
        /// Copied from ISystemInfo.DeviceSerialNumber in the constructor. It is sent twice, as the
        /// SerialNumber endpoint address header and through the Rebex message observer, so both
        /// must use the same header name and namespace.
        /// </summary>
        private string SerialNumber;
        /// <summary>
        /// Set once in the constructor. Each InitializeProxy call builds the endpoint from this
        /// field, and a null or empty value leaves Ready false with no new client.
        /// </summary>
        private string HostedServerAddress;
        /// <summary>
        /// Passed to AutoResetEvent.WaitOne as milliseconds, so it bounds how long a timed
        /// WCFCanConnect blocks while waiting for the IsAvailable probe.
        /// </summary>
        private int IsAvailableTimeout;
        /// <summary>
        /// Counts IsAvailable calls that threw in a row. A successful call and every
        /// InitializeProxy reset it to 0, and reaching 5 triggers a rebuild of the client.
        /// </summary>
        private int IsAvailableFailCount;
        /// <summary>
        /// Time of the last timed probe, taken from TimeService. Starting at DateTime.MinValue
        /// makes the first WCFCanConnect always probe, because the gap is far above 4000 ms. Only
        /// the non-bypass path updates it.
        /// </summary>
        private DateTime LastAvailabilityCheck = DateTime.MinValue;

        /// <summary>
        /// Factory for the infrastructure entity objects that every Get method fills from the
        /// service's contract types.
        /// </summary>
        private IEntityService EntityService { get; set; }

        private ITimeService TimeService { get; set; }

        /// <summary>
        /// Resolved from RootWorkItem.Items under the key "item:LOCAL_DATA_STORE", not from
        /// Services. GetAllEmployees reads it to look up departments, classes, types, environments
        /// and pay classes that are already stored.
        /// </summary>
        private IDataService DataService { get; set; }

        private ILogService LogService { get; set; }

        /// <summary>
        /// Read to decide whether AddPunch and DeletePunch should skip the network, and written by
        /// WCFCanConnect after every real probe.
        /// </summary>
        private IConnectivityService ConnectivityService { get; set; }

        /// <summary>
        /// True only after InitializeProxy has built a client from a non-empty address.
        /// WCFCanConnect returns false at once while it is false, and the other methods do not
        /// consult it.
        /// </summary>
        public bool Ready { get; private set; }

        /// <summary>
        /// Order matters: SerialNumber and HostedServerAddress must be assigned before
        /// InitializeProxy, because BuildBinding and BuildEndpointAddress read them. The service
        /// lookups happen first, so LogService exists before any later call can log.
        /// </summary>
        public AsyncTerminalServiceV3Proxy(ISystemInfo Info, string ServerAddress)
        {
            // Each Get pulls a shared service from the OpenNETCF IoC container, so these instances
            // are shared with the rest of the application.
            EntityService = OpenNETCF.IoC.RootWorkItem.Services.Get<IEntityService>();
            TimeService = OpenNETCF.IoC.RootWorkItem.Services.Get<ITimeService>();
            DataService = OpenNETCF.IoC.RootWorkItem.Items.Get<IDataService>("item:LOCAL_DATA_STORE");
            LogService = OpenNETCF.IoC.RootWorkItem.Services.Get<ILogService>();
            ConnectivityService = OpenNETCF.IoC.RootWorkItem.Services.Get<IConnectivityService>();
            SerialNumber = Info.DeviceSerialNumber;
            HostedServerAddress = ServerAddress;
            // Uses Info.IsAvailableTimeout as the probe wait and builds the client if
            // HostedServerAddress is set.
            InitializeProxy(Info);
        }

        /// <summary>
        /// Configures the Rebex WcfBinding for HTTPS with transport security and no client
        /// credential. Responses may be up to 4194304 bytes (4 MiB), opening and closing the
        /// channel may take 1 minute, and send and receive may take 5 minutes. The Rebex request
        /// creator allows only TLS 1.2. The serialNumber argument feeds the message observer.
        /// </summary>
        private Binding BuildBinding(string serialNumber)
        {
            var binding = new WcfBinding()
            {
                Security =
                {
                    Mode = System.ServiceModel.BasicHttpSecurityMode.Transport,
                    Transport ={ClientCredentialType = System.ServiceModel.HttpClientCredentialType.None}
                },
                MaxReceivedMessageSize = 4194304,
                OpenTimeout = new TimeSpan(0, 1, 0),
                CloseTimeout = new TimeSpan(0, 1, 0),
                ReceiveTimeout = new TimeSpan(0, 5, 0),
                SendTimeout = new TimeSpan(0, 5, 0),
                // Use TLS 1.2
                RequestCreator = new Rebex.Net.HttpRequestCreator() { Settings = { SslAllowedVersions = Rebex.Net.TlsVersion.TLS12 } }
            };
            // The observer receives the serial number with the header name "SerialNumber" and the
            // same namespace as the endpoint header in BuildEndpointAddress. The two must stay
            // identical to match.
            binding.MessageObservers.Add(new RebexMessageObserver(serialNumber, "SerialNumber", "http://www.terminalhost.example/terminal"));

            return binding;
        }

        /// <summary>
        /// Reads the SerialNumber field, not a parameter, for the header value, and serializes it
        /// with DBSerializer. The ServerAddress argument only fills the URI format.
        /// </summary>
        private EndpointAddress BuildEndpointAddress(string ServerAddress)
        {
            var serialNumberHeader = AddressHeader.CreateAddressHeader("SerialNumber", "http://www.terminalhost.example/terminal", SerialNumber, new DBSerializer());
            var wcfUri = String.Format(WCFAddressFormat, ServerAddress);

            // new Uri throws UriFormatException on a malformed address. That exception leaves
            // InitializeProxy, and so the constructor, uncaught. Only PerformIsAvailableTest wraps
            // its rebuild in a catch.
            return new EndpointAddress(new Uri(wcfUri), serialNumberHeader);
        }

        /// <summary>
        /// Takes only the probe timeout from Info. The endpoint still comes from
        /// HostedServerAddress, so a different server address in Info has no effect here.
        /// </summary>
        public void InitializeProxy(ISystemInfo Info)
        {
            InitializeProxy(Info.IsAvailableTimeout, HostedServerAddress);
        }

        /// <summary>
        /// Clears HostedModeHelper.HostedModeChanged, stores the probe timeout, zeroes the failure
        /// count, and creates a new client when HostedServerAddress is non-empty. The endpoint is
        /// always built from the field, so the string argument does not change the address, and
        /// PerformIsAvailableTest passes null for it. When the address is empty, Ready becomes
        /// false but ServiceInstance keeps whatever client it already held.
        /// </summary>
        public void InitializeProxy(int AvailableTimeout, string UnusedStringInHosted)
        {
            HostedModeHelper.HostedModeChanged = false;
            IsAvailableTimeout = AvailableTimeout;
            // Resetting the count here gives a freshly built client another five probe failures
            // before the next rebuild.
            IsAvailableFailCount = 0;
            if (!String.IsNullOrEmpty(HostedServerAddress))
            {
                var ea = BuildEndpointAddress(HostedServerAddress);
                var binding = BuildBinding(SerialNumber);
                ServiceInstance = new AsyncTerminalServiceClient(binding, ea);
                // Ready flips to true before any call has reached the server, so it only means a
                // client exists, not that the host answers.
                Ready = true;
                return;
            }
            Ready = false;
        }

        /// <summary>
        /// Sends a new employee, with the supervisor Guid as text, and turns the service result
        /// into an AddEmpResultModel. On Success it carries the assigned badge and PIN with
        /// ErrorType None. Four known conflict codes set a specific ErrorType. Other codes and
        /// exceptions leave ErrorType at whatever value the model had already and are only logged.
        /// </summary>
        public AddEmpResultModel AddEmployee(IEmployee Emp, Guid SupervisorId)
        {
            var retVal = new AddEmpResultModel();
            var wcfEmp = Emp.AsWCFEmployee();

            // A null conversion marks the model NullGuid. The call below still runs, and a Success
            // or mapped code from it replaces that value.
            if (null == wcfEmp)
            {
                retVal.ErrorType = EmployeeErrorType.NullGuid;
            }

            try
            {
                // Guid.ToString() yields the hyphenated 32-digit form, which is what the service
                // receives as the supervisor id.
                var addEmpResult = ServiceInstance.AddEmployee(SupervisorId.ToString(), wcfEmp);
                if (ResultCode.Success == addEmpResult.Result)
                {
                    retVal.BadgeNumber = addEmpResult.Badge;
                    retVal.PIN = addEmpResult.PIN;
                    retVal.ErrorType = EmployeeErrorType.None;
                }
                else
                {
                    // Only these four codes are translated. Any other failure code keeps the
                    // earlier ErrorType and is logged by name through the "G" enum format.
                    if (addEmpResult.Result == ResultCode.EmployeeBadgeExists)
                        retVal.ErrorType = EmployeeErrorType.BadgeNumber;
                    else if (addEmpResult.Result == ResultCode.EmployeePinExists)
                        retVal.ErrorType = EmployeeErrorType.PIN;
                    else if (addEmpResult.Result == ResultCode.EmployeeGuidExists)
                        retVal.ErrorType = EmployeeErrorType.GUID;
                    else if (addEmpResult.Result == ResultCode.MaxEmployeesReached)
                        retVal.ErrorType = EmployeeErrorType.MaximumEmployees;
                    LogService.Log(LogZone.Payloads, "AddEmployee Result " + addEmpResult.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                // Network or serialization failures are logged and swallowed, so callers see only
                // the model built so far.
                LogService.Log(LogZone.Payloads, "AddEmployee Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Records a punch live on the host and returns an inquiry for display. ShouldQueue tells
        /// the caller the punch was not fully handled online. It is set when the terminal is
        /// offline, when the call throws, for failure codes, and for accepted punches that do not
        /// qualify for the local hours update below.
        /// </summary>
        public RealtimeEmployeeInquiry AddPunch(IPunch Punch)
        {
            // Starting inquiry for the offline and failure paths: the employee id with
            // DateTime.MinValue as the last punch, PunchStatus.None, no hours or benefits, and
            // both flags false.
            var retVal = new RealtimeEmployeeInquiry(
               Punch.EmployeeID
               , DateTime.MinValue
               , PunchStatus.None
               , null
               , null
               , false
               , false);

            // Skips the network whenever connectivity is inactive or anything less than Full. This
            // relies on ConnectionState, which WCFCanConnect keeps current, rather than probing
            // here.
            if (ConnectivityService.ConnectionMode == ConnectionMode.Inactive || ConnectivityService.ConnectionState != ConnectionState.Full)
            {
                retVal.ShouldQueue = true;
                return retVal;
            }

            try
            {
                // The second argument is the inverse of CustomMessageFromClock. The supervisor
                // Guid is sent as text, as in AddEmployee.
                var addReg = ServiceInstance.AddRegistration(Punch.AsWCFPunch(), !Punch.CustomMessageFromClock, Punch.SupervisorId.ToString());

                // A DuplicatePunch is treated like Success for display: the server still returns
                // hours, benefits and the direction, so the employee sees the same screen either
                // way.
                if ((ResultCode.Success == addReg.Result) || (ResultCode.DuplicatePunch == addReg.Result))
                {
                    var workedHours = ParseInquiryWorkedHours(addReg.Hours);
                    var benefits = ParseEmployeeBenefits(addReg.Benefits);

                    // Only RegFunction.In maps to In, and every other value is shown as Out.
                    var status = addReg.RegFunction == RegFunction.In ? PunchStatus.In : PunchStatus.Out;

                    // SentToHost is stamped only for a real Success, not for a duplicate. The time
                    // service is resolved from the container here rather than through the
                    // TimeService property.
                    if (addReg.Result == ResultCode.Success)
                        Punch.SentToHost = OpenNETCF.IoC.RootWorkItem.Services.Get<ITimeService>().GetCurrentTime();

                    // Rebuilds the inquiry from the server data. A missing previous punch time
                    // becomes DateTime.MinValue, and the duplicate flag is true only for
                    // DuplicatePunch.
                    retVal = new RealtimeEmployeeInquiry(
                       Punch.EmployeeID
                       , addReg.PreviousPunchDateTime ?? DateTime.MinValue
                       , status
                       , workedHours
                       , benefits
                       , ResultCode.DuplicatePunch == addReg.Result
                       , false);

                    // Only a Success for a non-zero employee ID writes the returned hours and
                    // benefits to the local store, and ShouldQueue stays false. Example:
                    // DuplicatePunch for ID 42 goes to the else branch and is queued; Success for
                    // ID 0 is queued too.
                    if ((retVal.ID.ID != 0) && (addReg.Result == ResultCode.Success))
                    {
                        // The store writes run on a background thread so the punch screen returns
                        // without waiting for them. IsBackground lets the process exit without
                        // joining it. The lambda captures retVal, which is not reassigned after
                        // this point.
                        new System.Threading.Thread(() =>
                        {
                            // This store comes from RootWorkItem.Services, not the keyed item held
                            // in DataService. If no such service is registered, the writes are
                            // skipped.
                            var dbService = OpenNETCF.IoC.RootWorkItem.Services.Get<IDataService>();

                            if (null != dbService)
                            {
                                // Hours are replaced before benefits. Each call swaps the
                                // employee's stored set for the values just received.
                                dbService.ReplaceWorkedHoursForUser(retVal.ID, retVal.WorkedHours);

                                dbService.ReplaceEmployeeBenefitsForUser(retVal.ID, retVal.EmployeeBenefits);
                            }

                        }) { IsBackground = true }.Start();
                    }
                    else
                    {
                        retVal.ShouldQueue = true;
                    }
                }
                else if (addReg.Result == ResultCode.UnknownError)
                {
                    retVal.ShouldQueue = true;
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "AddRegistration Result " + addReg.Result.ToString("G"));
                    retVal.ShouldQueue = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a timeout or a failed AsWCFPunch conversion, leaves the
                // punch to be queued for offline upload.
                retVal.ShouldQueue = true;
                LogService.Log(LogZone.Payloads, "AddRegistration Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Uploads a batch of stored punches in one call. Success is true only when the service
        /// returns Success, and Results then maps each punch GUID to whether the host counts it as
        /// stored. A null list makes Select throw inside the try, so the call is only logged and
        /// the default model comes back.
        /// </summary>
        public AddOfflinePunchesResultModel AddOfflinePunches(List<IPunch> Punches)
        {
            var retVal = new AddOfflinePunchesResultModel();

            try
            {
                var wcfPunches = Punches.Select(x => x.AsWCFPunch()).ToArray();
                var result = ServiceInstance.AddOfflinePunches(wcfPunches);
                if (result.Result == ResultCode.Success)
                {
                    retVal.Success = true;
                    retVal.Results = ParseOfflineResults(result.Responses);
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "DoesTerminalExist Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Returns true only when the service answers Success. A null tip returns false without a
        /// call. result starts as UnknownError, so if the conversion or the call throws, that is
        /// the code the catch logs. A non-Success answer without an exception is not logged.
        /// </summary>
        public bool AddTip(ITip Tip)
        {
            var retVal = false;
            if (null != Tip)
            {
                var result = ResultCode.UnknownError;

                try
                {
                    result = ServiceInstance.AddTip(Tip.AsWCFTip());
                    if (result == ResultCode.Success)
                    {
                        retVal = true;
                    }
                }
                catch (Exception)
                {
                    LogService.Log(LogZone.Payloads, "AddTip Result " + result.ToString("G"));
                }
            }

            return retVal;
        }

        /// <summary>
        /// Tells the host a sync has finished, sending the terminal's local DateTime.Now together
        /// with the caller's Time. Returns true only for Success, and other codes and exceptions
        /// are logged.
        /// </summary>
        public bool CompleteUpdate(DateTime Time)
        {
            var retVal = false;

            try
            {
                var result = ServiceInstance.FinalizeSync(DateTime.Now, Time);
                if (result == ResultCode.Success)
                {
                    retVal = true;
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "TerminalUpdated Result " + result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "TerminalUpdated Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Uses the same connectivity check as AddPunch, but an offline terminal simply gets false,
        /// because this method has no queue flag to set. Online, it returns true only when
        /// DeleteRegistration answers Success.
        /// </summary>
        public bool DeletePunch(IPunch Punch)
        {
            var retVal = false;

            if (ConnectivityService.ConnectionMode == ConnectionMode.Inactive || ConnectivityService.ConnectionState != ConnectionState.Full)
            {
                retVal = false;
                return retVal;
            }


            try
            {
                var result = ServiceInstance.DeleteRegistration(Punch.AsWCFPunch(), Punch.SupervisorId.ToString());
                retVal = (result == ResultCode.Success);

                if (!retVal)
                {
                    LogService.Log(LogZone.Payloads, "DeleteRegistration Result " + result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "DeleteRegistration Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Uses the server-time call as a cheap check. Any answer except TerminalDoesNotExist
        /// counts as existing, so other error codes still return true, while an exception returns
        /// false.
        /// </summary>
        public bool DoesTerminalExist()
        {
            var retVal = false;

            try
            {
                var result = ServiceInstance.GetDatabaseServerDateTime();
                retVal = (result.Result != ResultCode.TerminalDoesNotExist);
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "DoesTerminalExist Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Sets the pattern most Get methods below follow. They return null when the call throws or
        /// returns a failure code, and also null when Success comes with a null array. An empty
        /// array comes back as an empty result. Each remote row is copied field by field into a new
        /// EntityService object.
        /// </summary>
        public IEmployeeAllowedDepartment[] GetAllAllowedDepartments()
        {
            IEmployeeAllowedDepartment[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllEmployeeAllowedDepartments();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Departments)
                    {
                        // The list is presized to the remote array length, so an allocation is
                        // done once per call. The Departments array was already checked for null
                        // just above.
                        var employees = result.Departments == null ? null : new List<IEmployeeAllowedDepartment>(result.Departments.Length);

                        foreach (var eExternal in result.Departments)
                        {
                            var e = EntityService.CreateEmployeeAllowedDepartment();
                            e.DepartmentID = eExternal.DepartmentID;
                            e.EmployeeID = eExternal.EmployeeID;

                            employees.Add(e);
                        }

                        retVal = employees.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllEmployeeAllowedDepartments Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllEmployeeAllowedDepartments Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Follows the GetAllAllowedDepartments pattern, copying the id, file name and display name
        /// of each audio cue.
        /// </summary>
        public IAudioCue[] GetAllAudioCues()
        {
            IAudioCue[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllAudioCues();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.AudioCues)
                    {
                        var cues = result.AudioCues == null ? null : new List<IAudioCue>(result.AudioCues.Length);

                        foreach (var cExternal in result.AudioCues)
                        {
                            var c = EntityService.CreateAudioCue();
                            c.AudioCueID = cExternal.AudioCueID;
                            c.Filename = cExternal.Filename;
                            c.FriendlyName = cExternal.FriendlyName;

                            cues.Add(c);
                        }

                        retVal = cues.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllAudioCues Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllAudioCues Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Follows the same null-on-failure pattern, copying only the benefit id and name.
        /// </summary>
        public IBenefit[] GetAllBenefits()
        {
            IBenefit[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllBenefits();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Benefits)
                    {
                        var ts = result.Benefits == null ? null : new List<IBenefit>(result.Benefits.Length);

                        foreach (var bExternal in result.Benefits)
                        {
                            var b = EntityService.CreateBenefit();
                            b.BenefitID = bExternal.BenefitID;
                            b.BenefitName = bExternal.BenefitName;

                            ts.Add(b);
                        }

                        retVal = ts.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllBenefits Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllBenefits Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Builds the result as the caller's local messages followed by every message from the
        /// server, in that order and without removing duplicates. Example: 2 local plus 3 remote
        /// gives 5. A failure code returns the caller's array unchanged, so local messages survive
        /// a bad answer. An exception, however, returns null.
        /// </summary>
        public ICustomMessage[] GetAllCustomMessages(ICustomMessage[] LocalCustomMessages)
        {
            ICustomMessage[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllCustomMessages();

                if (ResultCode.Success == result.Result)
                {
                    var ms = new List<ICustomMessage>();

                    if (LocalCustomMessages != null && LocalCustomMessages.Any())
                    {
                        ms.AddRange(LocalCustomMessages);
                    }

                    foreach (var mExternal in result.Messages)
                    {
                        var m = EntityService.CreateCustomMessage();
                        var ID = mExternal.EmployeeID;
                        var GUID = mExternal.EmployeeGuid;
                        // A missing audio cue id becomes 0.
                        m.AudioCueID = (mExternal.AudioCueID.HasValue) ? mExternal.AudioCueID.Value : 0;
                        // An empty employee GUID becomes Guid.Empty. A malformed non-empty one
                        // makes the Guid constructor throw FormatException, which the outer catch
                        // turns into a null result for the whole call.
                        m.EmployeeID = new EntityIdentifier(ID, (!String.IsNullOrEmpty(GUID)) ? new Guid(GUID) : Guid.Empty);
                        m.Message = mExternal.Message;
                        m.Remaining = mExternal.Remaining;
                        m.InPunch = mExternal.InPunch;
                        // Every message that came from the server is marked as not created on the
                        // clock, unlike entries passed in as LocalCustomMessages.
                        m.ClockCreated = false;

                        ms.Add(m);
                    }

                    retVal = ms.ToArray();
                }
                else
                {
                    //If we get an issue don't wipe our all our messages..
                    retVal = LocalCustomMessages;
                    LogService.Log(LogZone.Payloads, "RetrieveAllCustomMessages Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllCustomMessages Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, copying each day's id and display text.
        /// </summary>
        public IDayOfWeek[] GetAllDaysOfWeek()
        {
            IDayOfWeek[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllDayOfWeekObjs();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.DayOfWeeks)
                    {
                        var days = result.DayOfWeeks == null ? null : new List<IDayOfWeek>(result.DayOfWeeks.Length);

                        foreach (var dExternal in result.DayOfWeeks)
                        {
                            var d = EntityService.CreateDayOfWeek();
                            d.DayOfWeekID = dExternal.DayOfWeekID;
                            d.DayOfWeekDisplay = dExternal.DayOfWeekDisplay;
                            days.Add(d);
                        }

                        retVal = days.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllDayOfWeekObjs Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllDayOfWeekObjs Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, copying each department's id and name.
        /// </summary>
        public IDepartment[] GetAllDepartments()
        {
            IDepartment[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllDepartments();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Departments)
                    {
                        var ts = result.Departments == null ? null : new List<IDepartment>(result.Departments.Length);

                        foreach (var dExternal in result.Departments)
                        {
                            var d = EntityService.CreateDepartment();
                            d.DepartmentID = dExternal.DepartmentID;
                            d.DepartmentName = dExternal.DepartmentName;

                            ts.Add(d);
                        }

                        retVal = ts.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllDepartments Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllDepartments Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Delegates the copying to ParseEmployeeBenefits without an employee filter, so every
        /// benefit row from the server is returned.
        /// </summary>
        public IEmployeeBenefit[] GetAllEmployeeBenefits()
        {
            IEmployeeBenefit[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllEmployeeBenefits();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Benefits)
                    {
                        retVal = ParseEmployeeBenefits(result.Benefits);
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllSystemInfos Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllSystemInfos Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// The integer class id is cast straight to EmployeeClassification, so a value with no
        /// named member still becomes that enum value.
        /// </summary>
        public IEmployeeClass[] GetAllEmployeeClasses()
        {
            IEmployeeClass[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllEmployeeClasses();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Classes)
                    {
                        var ts = result.Classes == null ? null : new List<IEmployeeClass>(result.Classes.Length);

                        foreach (var cExternal in result.Classes)
                        {
                            var c = EntityService.CreateEmployeeClass();
                            c.EmployeeClassID = (EmployeeClassification)cExternal.EmployeeClassID;
                            c.EmployeeClassName = cExternal.EmployeeClassName;

                            ts.Add(c);
                        }

                        retVal = ts.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllEmployeeClasses Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllEmployeeClasses Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Copies each remote employee and ties it to reference data already in the local store:
        /// Department, EmployeeClass, EmployeeType, Environment and PayClass. When no stored match
        /// exists, a bare entity holding only the id is created, so names stay empty. Syncing those
        /// tables before employees gives fully populated records.
        /// </summary>
        public IEmployee[] GetAllEmployees()
        {
            IEmployee[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllEmployees();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Employees)
                    {
                        var employees = result.Employees == null ? null : new List<IEmployee>(result.Employees.Length);

                        foreach (var eExternal in result.Employees)
                        {
                            var e = EntityService.CreateEmployee();
                            e.BadgeNumber = eExternal.BadgeNumber;
                            e.BasePay = eExternal.BasePay;
                            e.DateOfHire = eExternal.DateOfHire;
                            // Lookups go through DataService, so each employee costs several local
                            // queries.
                            e.Department = DataService.GetDepartmentsByID(eExternal.DepartmentID).FirstOrDefault();
                            if (null == e.Department)
                            {
                                e.Department = EntityService.CreateDepartment();
                                e.Department.DepartmentID = eExternal.DepartmentID;
                            }
                            // Loads all stored classes for every employee and matches by integer
                            // id, so the cost grows with employees times classes.
                            e.EmployeeClass = DataService.GetEmployeeClasses().Where(n => (int)n.EmployeeClassID == eExternal.EmployeeClassID).FirstOrDefault();
                            if (null == e.EmployeeClass)
                            {
                                e.EmployeeClass = EntityService.CreateEmployeeClass();
                                e.EmployeeClass.EmployeeClassID = (EmployeeClassification)eExternal.EmployeeClassID;
                            }
                            e.EmployeeID = eExternal.EmployeeID;
                            e.EmployeeNumber = eExternal.EmployeeNumber;
                            e.EmployeePIN = eExternal.EmployeePIN;
                            e.EmployeeStatus = (PC600.Infrastructure.Constants.EmployeeStatus)eExternal.EmployeeStatus;
                            e.EmployeeType = DataService.GetEmployeeTypesByID(eExternal.EmployeeTypeID).FirstOrDefault();
                            if (null == e.EmployeeType)
                            {
                                e.EmployeeType = EntityService.CreateEmployeeType();
                                e.EmployeeType.EmployeeTypeID = eExternal.EmployeeTypeID;
                            }
                            // An employee without its own environment falls back to the terminal's
                            // GlobalEnvironmentID. Example: EnvironmentID null with a global id of
                            // 3 looks up environment 3. GetSystemInfo is read again for each such
                            // employee.
                            var environmentId = !eExternal.EnvironmentID.HasValue
                                    ? DataService.GetSystemInfo().GlobalEnvironmentID
                                    : eExternal.EnvironmentID.Value;
                            e.Environment = DataService.GetEnvironmentsByID(environmentId).FirstOrDefault();
                            if (null == e.Environment)
                            {
                                e.Environment = EntityService.CreateEnvironment();
                                e.Environment.EnvironmentID = environmentId;
                            }
                            // -1 stands for no threshold set on this employee, because the service
                            // marks the value as not specified.
                            e.FingerprintValidationThreshold = eExternal.FingerprintValidationThresholdSpecified ? eExternal.FingerprintValidationThreshold : -1;
                            e.FirstName = eExternal.FirstName;
                            e.LastName = eExternal.LastName;
                            // MiddleInitial arrives as a number and is cast to char.
                            e.MiddleInitial = (char)eExternal.MiddleInitial;
                            // An empty GUID string becomes Guid.Empty, and a malformed one throws
                            // and ends the whole call with null.
                            e.GUID = (!String.IsNullOrEmpty(eExternal.EmployeeGuid)) ?
                                     new Guid(eExternal.EmployeeGuid) : Guid.Empty;
                            e.PayClass = DataService.GetPayClassesByID(eExternal.PayClassID).FirstOrDefault();
                            if (null == e.PayClass)
                            {
                                e.PayClass = EntityService.CreatePayClass();
                                e.PayClass.PayClassID = eExternal.PayClassID;
                            }
                            // Only 0 maps to In, and any other status is Out.
                            e.PunchStatus = (eExternal.PunchStatus == 0) ? PunchStatus.In : PunchStatus.Out;
                            // When the service does not specify the types, the cast of 0 gives the
                            // "none" flags value.
                            e.SupportedUserValidationTypes = (PC600.Infrastructure.Constants.UserValidationTypes)((eExternal.SupportedUserValidationTypesSpecified) ? (int)eExternal.SupportedUserValidationTypes : 0); //none
                            // Absent update times are recorded as DateTime.MinValue rather than
                            // left at the remote default.
                            e.UpdateDateTime = eExternal.UpdateDateTimeSpecified ? eExternal.UpdateDateTime : DateTime.MinValue;
                            e.AllowAccess = eExternal.AllowAccess;
                            e.OverrideNextPunch = eExternal.OverrideNextPunch;

                            employees.Add(e);
                        }

                        retVal = employees.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveEmployees Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveEmployees Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, copying each type's id and name.
        /// </summary>
        public IEmployeeType[] GetAllEmployeeTypes()
        {
            IEmployeeType[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllEmployeeTypes();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Types)
                    {
                        var ts = result.Types == null ? null : new List<IEmployeeType>(result.Types.Length);

                        foreach (var tExternal in result.Types)
                        {
                            var t = EntityService.CreateEmployeeType();
                            t.EmployeeTypeID = tExternal.EmployeeTypeID;
                            t.EmployeeTypeName = tExternal.EmployeeTypeName;

                            ts.Add(t);
                        }

                        retVal = ts.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllEmployeeTypes Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllEmployeeTypes Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, copying the pairs that link an environment to a message range.
        /// </summary>
        public IEnvironmentMessageRange[] GetAllEnvironmentMessagesRanges()
        {
            IEnvironmentMessageRange[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllEnvironmentMessageRanges();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Ranges)
                    {
                        var ts = result.Ranges == null ? null : new List<IEnvironmentMessageRange>(result.Ranges.Length);

                        foreach (var bExternal in result.Ranges)
                        {
                            var b = EntityService.CreateEnvironmentMessageRange();
                            b.EnvironmentID = bExternal.EnvironmentID;
                            b.MessageRangeID = bExternal.MessageRangeID;

                            ts.Add(b);
                        }

                        retVal = ts.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllEnvironmentMessageRanges Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllEnvironmentMessageRanges Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, copying each environment's id, in and out messages and audio cues, culture
        /// name, and the UseRanges flag.
        /// </summary>
        public IEnvironment[] GetAllEnvironments()
        {
            IEnvironment[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllEnvironments();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Environments)
                    {
                        var environments = result.Environments == null ? null : new List<IEnvironment>(result.Environments.Length);

                        foreach (var eExternal in result.Environments)
                        {
                            var e = EntityService.CreateEnvironment();
                            e.EnvironmentID = eExternal.EnvironmentID;
                            e.InAudioCueID = eExternal.InAudioCueID;
                            e.InMessage = eExternal.InMessage;
                            e.LanguageCultureName = eExternal.LanguageCultureName;
                            e.OutAudioCueID = eExternal.OutAudioCueID;
                            e.OutMessage = eExternal.OutMessage;
                            e.UseRanges = eExternal.UseRanges;

                            environments.Add(e);
                        }

                        retVal = environments.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllEnvironments Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllEnvironments Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern. Each lockout's employee is identified by both its numeric id and its GUID,
        /// and the lockout's own GUID is always Guid.Empty.
        /// </summary>
        public ILockout[] GetAllLockouts()
        {
            ILockout[] retVal = null;
            List<ILockout> inquiries = null;

            try
            {
                var result = ServiceInstance.RetrieveAllLockouts();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Lockouts)
                    {
                        inquiries = result.Lockouts == null ? null : new List<ILockout>(result.Lockouts.Length);

                        foreach (var iExternal in result.Lockouts)
                        {
                            var i = EntityService.CreateLockout();
                            var ID = iExternal.EmployeeID;
                            var GUID = iExternal.EmployeeGuid;
                            // An empty employee GUID becomes Guid.Empty, and a malformed one
                            // throws and ends the call with null.
                            i.EmployeeID = new EntityIdentifier(ID, (!String.IsNullOrEmpty(GUID)) ? new Guid(GUID) : Guid.Empty);
                            i.GUID = Guid.Empty;
                            i.LockoutDate = iExternal.LockoutDate;
                            i.LockoutTime = iExternal.LockoutTime;
                            i.LockoutID = iExternal.LockoutID;
                            i.LockoutType = (PC600.Infrastructure.Constants.LockoutType)iExternal.LockoutType;
                            i.ScheduledTime = iExternal.ScheduledTime;

                            inquiries.Add(i);
                        }

                        retVal = inquiries.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllLockouts Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllLockouts Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, copying each message's id and text.
        /// </summary>
        public IMessage[] GetAllMessages()
        {
            IMessage[] retVal = null;
            List<IMessage> inquiries = null;

            try
            {
                var result = ServiceInstance.RetrieveAllMessages();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Messages)
                    {
                        inquiries = result.Messages == null ? null : new List<IMessage>(result.Messages.Length);

                        foreach (var iExternal in result.Messages)
                        {
                            var i = EntityService.CreateMessage();
                            i.MessageID = iExternal.MessageID;
                            i.MessageText = iExternal.MessageText;

                            inquiries.Add(i);
                        }

                        retVal = inquiries.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllMessages Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllMessages Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, copying each range's environment, message, audio cue and start and stop
        /// times.
        /// </summary>
        public IMessageRange[] GetAllMessageRanges()
        {
            IMessageRange[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllMessageRanges();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Ranges)
                    {
                        var ranges = result.Ranges == null ? null : new List<IMessageRange>(result.Ranges.Length);

                        foreach (var rExternal in result.Ranges)
                        {
                            var r = EntityService.CreateMessageRange();
                            r.AudioCueID = rExternal.AudioCueID;
                            r.EnvironmentID = rExternal.EnvironmentID;
                            r.Message = rExternal.Message;
                            r.MessageRangeID = rExternal.MessageRangeID;
                            r.StartTime = rExternal.StartTime;
                            r.StopTime = rExternal.StopTime;

                            ranges.Add(r);
                        }

                        retVal = ranges.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllMessageRanges Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllMessageRanges Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern. The remote ID and Name fields become PayClassID and PayClassName.
        /// </summary>
        public IPayClass[] GetAllPayclasses()
        {
            IPayClass[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllPayClasses();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Payclasses)
                    {
                        var ts = result.Payclasses == null ? null : new List<IPayClass>(result.Payclasses.Length);

                        foreach (var pExternal in result.Payclasses)
                        {
                            var p = EntityService.CreatePayClass();
                            p.PayClassID = pExternal.ID;
                            p.PayClassName = pExternal.Name;
                            ts.Add(p);
                        }

                        retVal = ts.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllPayClasses Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllPayClasses Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern. Both GUIDs are parsed with no empty check, so a null, empty or malformed
        /// string throws, and the catch returns null for the whole set.
        /// </summary>
        public ISupervisedEmployee[] GetAllSupervisedEmployees()
        {
            ISupervisedEmployee[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllSupervisedEmployees();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Mappings)
                    {
                        var ts = result.Mappings == null ? null : new List<ISupervisedEmployee>(result.Mappings.Length);

                        foreach (var mExternal in result.Mappings)
                        {
                            var m = EntityService.CreateSupervisedEmployee();
                            m.SupervisorId = new Guid(mExternal.SupervisorGuid);
                            m.EmployeeId = new Guid(mExternal.EmployeeGuid);
                            ts.Add(m);
                        }

                        retVal = ts.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllSupervisedEmployees Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllSupervisedEmployees Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, copying each supervisor override code's id and display text.
        /// </summary>
        public ISupervisorOverrideCode[] GetAllSupervisorOverrideCodes()
        {
            ISupervisorOverrideCode[] retVal = null;
            List<ISupervisorOverrideCode> inquiries = null;

            try
            {
                var result = ServiceInstance.RetrieveAllSupervisorOverrideCodes();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Codes)
                    {
                        inquiries = result.Codes == null ? null : new List<ISupervisorOverrideCode>(result.Codes.Length);

                        foreach (var iExternal in result.Codes)
                        {
                            var i = EntityService.CreateSupervisorOverrideCode();
                            i.SupervisorOverrideCodeID = iExternal.SupervisorOverrideCodeID;
                            i.SupervisorOverrideCodeDisplay = iExternal.SupervisorOverrideCodeDisplay;

                            inquiries.Add(i);
                        }

                        retVal = inquiries.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllSupervisorOverrideCodes Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllSupervisorOverrideCodes Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, copying each transaction type's id and display text.
        /// </summary>
        public ITransactionType[] GetAllTransactionTypes()
        {
            ITransactionType[] retVal = null;
            List<ITransactionType> types = null;

            try
            {
                var result = ServiceInstance.RetrieveAllTransactionTypes();
                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Types)
                    {
                        types = result.Types == null ? null : new List<ITransactionType>(result.Types.Length);

                        foreach (var tExternal in result.Types)
                        {
                            var t = EntityService.CreateTransactionType();
                            t.TransactionTypeID = tExternal.TransactionTypeID;
                            t.TransactionTypeDisplay = tExternal.TransactionTypeDisplay;

                            types.Add(t);
                        }

                        retVal = types.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllTransactionTypes Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllTransactionTypes Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Passes a fresh EntityIdentifier to ParseWorkedHours. That method keeps every row
        /// whenever the identifier's ID is 0.
        /// </summary>
        public IWorkedHours[] GetAllWorkedHours()
        {
            IWorkedHours[] retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveAllWorkedHours();
                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Hours)
                    {
                        retVal = ParseWorkedHours(result.Hours, new EntityIdentifier());
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllWorkedHours Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllWorkedHours Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Asks the host for one employee's live status by GUID. On Success with an inquiry, it
        /// returns the last punch time, direction, worked hours and benefits. Otherwise it returns
        /// an inquiry from the parameterless constructor, so callers never get null.
        /// </summary>
        public RealtimeEmployeeInquiry GetEmployeeInquiry(EntityIdentifier ID)
        {
            RealtimeEmployeeInquiry retVal = new RealtimeEmployeeInquiry();

            try
            {
                var result = ServiceInstance.GetEmployeeInquiry(ID.GUID);

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Inquiry)
                    {
                        var workedHours = ParseInquiryWorkedHours(result.Inquiry.WorkedHours);
                        var benefits = ParseEmployeeBenefits(result.Inquiry.Benefits);

                        // With no last punch, the time is DateTime.MinValue and the status
                        // defaults to Out. A VerifiedDirection of 0 means In and any other value
                        // means Out.
                        var lastPunchTime = result.Inquiry.LastPunch != null ? result.Inquiry.LastPunch.RecordedOn : DateTime.MinValue;
                        var status = result.Inquiry.LastPunch != null
                                        ? (result.Inquiry.LastPunch.VerifiedDirection == 0 ? PunchStatus.In : PunchStatus.Out)
                                        : PunchStatus.Out;

                        retVal = new RealtimeEmployeeInquiry(
                            ID
                            , lastPunchTime
                            , status
                            , workedHours
                            , benefits
                            , false
                            , false);
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "GetEmployeeInquiry Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "GetEmployeeInquiry Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Requests one employee's punches for the date part of Date, then filters again on the
        /// terminal. A row is kept only if its RecordedOn date equals Date.Date, or Date is
        /// DateTime.MinValue, and its EmployeeID equals ID.ID, or ID.ID is 0. Example: with ID.ID
        /// 5, a row for employee 6 or from the following day is dropped.
        /// </summary>
        public IPunch[] GetEmployeePunches(EntityIdentifier ID, DateTime Date)
        {
            IPunch[] retVal = null;
            List<IPunch> punches = null;

            try
            {
                var result = ServiceInstance.RetrieveEmployeeRegistrations(ID.GUID, Date.Date);

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Punches)
                    {
                        punches = result.Punches == null ? null : new List<IPunch>(result.Punches.Length);

                        foreach (var pExternal in result.Punches)
                        {
                            // Passing DateTime.MinValue disables the date filter, and passing an
                            // ID of 0 below disables the employee filter.
                            var differentDateThanRequested = !(pExternal.RecordedOn.Date.Equals(Date.Date) || (Date == DateTime.MinValue));
                            var punchIdIsNotRequestedId = !((pExternal.EmployeeID == ID.ID) || (ID.ID == 0));

                            if (!differentDateThanRequested && ! punchIdIsNotRequestedId)
                            {
                                var p = EntityService.CreatePunch();
                                // Department and TransactionType are always non-null on the
                                // result. They are blank entities when the server sends none.
                                p.Department = EntityService.CreateDepartment();
                                if (null != pExternal.Department)
                                {
                                    p.Department.DepartmentID = pExternal.Department.DepartmentID;
                                    p.Department.DepartmentName = pExternal.Department.DepartmentName;
                                }
                                p.DSTSinceLastPunch = pExternal.DSTSinceLastPunch;
                                var employeeGuid = !string.IsNullOrEmpty(pExternal.EmployeeGuid) ? pExternal.EmployeeGuid : string.Empty;
                                // An empty or missing GUID yields Guid.Empty, while a malformed
                                // one throws and the whole call returns null.
                                p.EmployeeID = new EntityIdentifier(pExternal.EmployeeID, !string.IsNullOrEmpty(employeeGuid) ? new Guid(employeeGuid) : Guid.Empty);
                                p.GUID = (!String.IsNullOrEmpty(pExternal.PunchGuid)) ? new Guid(pExternal.PunchGuid) : Guid.Empty;
                                p.RecordedOn = pExternal.RecordedOn;
                                p.SupervisorOverrideID = pExternal.SupervisorOverrideID;
                                p.TransactionID = pExternal.TransactionID;
                                p.TransactionType = EntityService.CreateTransactionType();
                                if (null != pExternal.TransactionType)
                                {
                                    p.TransactionType.TransactionTypeDisplay = pExternal.TransactionType.TransactionTypeDisplay;
                                    p.TransactionType.TransactionTypeID = pExternal.TransactionType.TransactionTypeID;
                                }
                                p.UploadedOn = pExternal.UploadedOn;
                                p.VerifiedDirection = pExternal.VerifiedDirection;

                                punches.Add(p);
                            }
                        }

                        retVal = punches.ToArray();
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveEmployeeRegistrations Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveEmployeeRegistrations Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Returns the RecordedOn of the employee's last punch. It returns DateTime.MinValue on a
        /// failure code, an exception, or a Success with no punch, so callers cannot tell these
        /// cases apart.
        /// </summary>
        public DateTime GetLastPunch(Guid EmployeeId)
        {
            var retVal = DateTime.MinValue;

            try
            {

                var result = ServiceInstance.GetLastPunch(EmployeeId.ToString());

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Punch)
                    {
                        retVal = result.Punch.RecordedOn;
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "GetLastPunch Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "GetLastPunch Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Returns the host database's current time, or DateTime.MinValue if the call fails in any
        /// way.
        /// </summary>
        public DateTime GetServerDateTime()
        {
            var retVal = DateTime.MinValue;

            try
            {
                var result = ServiceInstance.GetDatabaseServerDateTime();
                if (ResultCode.Success == result.Result)
                {
                    retVal = result.ServerTime;
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "GetDatabaseServerDateTime Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "GetDatabaseServerDateTime Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Copies only the company name and licence code. A Success with a null Company throws
        /// inside the try, is logged, and returns null.
        /// </summary>
        public ICompany GetCompany()
        {
            ICompany retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveCompany();

                if (ResultCode.Success == result.Result)
                {
                    var company = EntityService.CreateCompany();
                    company.CompanyName = result.Company.CompanyName;
                    company.LicenseCode = result.Company.LicenseCode;
                    retVal = company;
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveCompany Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveCompany Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Fetches fingerprint templates, all of them or only those the service selects when
        /// IncludeAllTemplates is false. It returns null unless the result is Success with a
        /// non-null Fingers array. result is captured before parsing, so the exception log shows
        /// the service code, or UnknownError if the call itself threw.
        /// </summary>
        public IFingerprintFMD[] GetFingerTemplates(bool IncludeAllTemplates)
        {
            IFingerprintFMD[] retVal = null;
            var result = ResultCode.UnknownError;

            try
            {
                var fingerTemplates = ServiceInstance.SyncFingerTemplates(IncludeAllTemplates);
                result = fingerTemplates.Result;
                if (fingerTemplates.Fingers != null)
                {
                    if (fingerTemplates.Result == ResultCode.Success)
                    {
                        var fings = new List<IFingerprintFMD>();

                        foreach (var fExternal in fingerTemplates.Fingers)
                        {
                            var f = EntityService.CreateFingerprintFMD();
                            f.EmployeeID = fExternal.EmployeeID;
                            f.FingerID = fExternal.FingerID;
                            f.Flags = fExternal.Flags;
                            f.FMDString = fExternal.FMDString;
                            f.StoredOn = fExternal.CreateDateTime;
                            // A malformed template GUID throws, which discards every template in
                            // the batch.
                            f.GUID = new Guid(fExternal.GUID);
                            f.LastUpdateDateTime = fExternal.LastUpdateDateTime;
                            f.SavedIndex = fExternal.SavedIndex;
                            fings.Add(f);
                        }

                        retVal = fings.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, String.Format("FetchServerFMDs Failed: R={0} EX={1}", result.ToString(), ex.Message));
            }

            return retVal;
        }

        /// <summary>
        /// Copies the terminal settings returned by the host into a new ISystemInfo one field by
        /// field. RelayMode is converted with an enum cast, and it returns null on any failure.
        /// </summary>
        public ISystemInfo GetSystemInfo()
        {
            ISystemInfo retVal = null;

            try
            {
                var result = ServiceInstance.RetrieveSystemInfo();

                if (ResultCode.Success == result.Result)
                {
                    if (null != result.Terminal)
                    {
                        var info = EntityService.CreateSystemInfo();
                        info.AdminPassword = result.Terminal.AdminPassword;
                        info.AmountDecimals = result.Terminal.AmountDecimals;
                        info.AutoScrollInterval = result.Terminal.AutoScrollInterval;
                        info.Clock24Hour = result.Terminal.Clock24Hour;
                        info.CommunicationMode = result.Terminal.CommunicationMode;
                        info.DatabaseVersion = result.Terminal.DatabaseVersion;
                        info.DefaultHomeScreen = result.Terminal.DefaultHomeScreen;
                        info.DefaultScreenTimeout = result.Terminal.DefaultScreenTimeout;
                        info.DHCPEnabled = result.Terminal.DHCPEnabled;
                        info.DoublePunchRestrictionTime = result.Terminal.DoublePunchRestrictionTime;
                        info.DSTMode = result.Terminal.DSTMode;
                        info.ElevatedUserScreenTimeout = result.Terminal.ElevatedUserScreenTimeout;
                        info.FingerprintValidationThreshold = result.Terminal.FingerprintValidationThreshold;
                        info.Gateway = result.Terminal.Gateway;
                        info.GlobalEnvironmentID = result.Terminal.GlobalEnvironmentID;
                        info.HostDataCheckInterval = result.Terminal.HostDataCheckInterval;
                        info.HostIPAddress = result.Terminal.HostIPAddress;
                        info.HostTimeout = result.Terminal.HostTimeout;
                        info.IdleMessageTimeout = result.Terminal.IdleMessageTimeout;
                        info.IPAddress = result.Terminal.IPAddress;
                        info.IsAvailableTimeout = result.Terminal.IsAvailableTimeout;
                        info.LanguageCultureName = result.Terminal.LanguageCultureName;
                        info.MaxEmployees = result.Terminal.MaxEmployees;
                        info.PowerSaveMode = result.Terminal.PowerSaveMode;
                        info.ProgramMemoryThreshhold = result.Terminal.ProgramMemoryThreshhold;
                        info.Subnet = result.Terminal.Subnet;
                        info.SupportedUserValidationTypes = result.Terminal.SupportedUserValidationTypes;
                        info.TimeSyncMode = result.Terminal.TimeSyncMode;
                        info.TimeZone = result.Terminal.TimeZone;
                        info.TimeSyncMode = result.Terminal.TimeSyncMode;
                        info.UseTips = result.Terminal.UseTips;
                        info.UseTransfers = result.Terminal.UseTransfers;
                        info.Volume = result.Terminal.Volume;
                        info.RelayMode = (RelayMode)result.Terminal.RelayMode;
                        info.UseLiveResultMode = result.Terminal.UseLiveResultMode;
                        info.MaxPunchAge = result.Terminal.MaxPunchAge;
                        retVal = info;
                    }
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "RetrieveAllSystemInfos Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "RetrieveAllSystemInfos Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Returns the host's recovery flag only on Success. Failures and exceptions return false,
        /// the same as "no recovery needed".
        /// </summary>
        public bool IsRecoveryRequired()
        {
            var retVal = false;

            try
            {
                var result = ServiceInstance.RecoverTerminalRequired();

                if (ResultCode.Success == result.Result)
                {
                    retVal = result.IsRecoveryRequired;
                }
                else
                {
                    LogService.Log(LogZone.Payloads, "NeedRecoverTerminal Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "NeedRecoverTerminal Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// TerminalExists starts true and becomes false only when the host answers
        /// TerminalDoesNotExist. An exception or any other failure leaves it true with
        /// UpdateRequired at its default.
        /// </summary>
        public UpdateRequiredModel IsUpdatedRequired()
        {
            var retVal = new UpdateRequiredModel { TerminalExists = true };

            try
            {
                var result = ServiceInstance.UpdateRequired();

                if (ResultCode.Success == result.Result)
                {
                    retVal.UpdateRequired = result.UpdateRequired;
                }
                else
                {
                    if (result.Result == ResultCode.TerminalDoesNotExist)
                    {
                        retVal.TerminalExists = false;
                    }

                    LogService.Log(LogZone.Payloads, "UpdateRequired Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "UpdateRequired Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Sends the changed employee and reports the outcome as an EmployeeErrorType. Success
        /// returns None and an exception returns DatabaseError. BadgeNumber, PIN and GUID conflicts
        /// are mapped, and any other failure code keeps the earlier value: None, or NullGuid when
        /// the conversion returned null. MaxEmployeesReached is not mapped here, unlike in
        /// AddEmployee.
        /// </summary>
        public EmployeeErrorType UpdateEmployee(IEmployee Emp)
        {
            var wcfEmp = Emp.AsWCFEmployee();
            var retVal = EmployeeErrorType.None;

            if (null == wcfEmp)
            {
                retVal = EmployeeErrorType.NullGuid;
            }

            try
            {
                var result = ServiceInstance.UpdateEmployee(wcfEmp);

                if (result.Result == ResultCode.Success)
                {
                    retVal = EmployeeErrorType.None;
                }
                else
                {
                    if (result.Result == ResultCode.EmployeeBadgeExists)
                        retVal = EmployeeErrorType.BadgeNumber;
                    else if (result.Result == ResultCode.EmployeePinExists)
                        retVal = EmployeeErrorType.PIN;
                    else if (result.Result == ResultCode.EmployeeGuidExists)
                        retVal = EmployeeErrorType.GUID;

                    LogService.Log(LogZone.Payloads, "UpdateEmployee Result " + result.Result.ToString("G"));
                }
            }
            catch (Exception ex)
            {
                retVal = EmployeeErrorType.DatabaseError;
                LogService.Log(LogZone.Payloads, "UpdateEmployee Failure " + ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Uploads local fingerprint templates with the sync time. A null or empty array returns
        /// true without a call, because there is nothing to send. Otherwise it returns true only
        /// when the service answers Success, and an exception is logged with the result code if one
        /// was received.
        /// </summary>
        public bool UpdateServerFingers(DateTime SyncTime, IFingerprintFMD[] Fingers)
        {
            var retVal = false;
            ResultCode? result = null;

            if ((Fingers != null) && (Fingers.Length > 0))
            {
                try
                {
                    // Each *Specified flag is set to true because the contract's optional
                    // value-type members are sent only when their flag is set. Without the flags
                    // the server would not receive those values. The GUID goes over the wire as
                    // text.
                    var fings = Fingers.Select(x => new CTFinger
                    {
                        CreateDateTime = x.StoredOn,
                        CreateDateTimeSpecified = true,
                        EmployeeID = x.EmployeeID,
                        EmployeeIDSpecified = true,
                        FingerID = x.FingerID,
                        FingerIDSpecified = true,
                        Flags = x.Flags,
                        FlagsSpecified = true,
                        FMDString = x.FMDString,
                        GUID = x.GUID.ToString(),
                        SavedIndex = x.SavedIndex,
                        SavedIndexSpecified = true
                    }).ToArray();

                    result = ServiceInstance.UpdateFingerTemplates(SyncTime, fings);
                    retVal = ((result != null) && (result == ResultCode.Success));
                }
                catch (Exception ex)
                {
                    LogService.Log(LogZone.Payloads, String.Format("FetchServerFMDs Failed: R={0} EX={1}", result.HasValue ? result.ToString() : "", ex.Message));
                }
            }
            else
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Returns true only when the host answers Success. A log line is written only when an
        /// exception occurs, and then result is still UnknownError.
        /// </summary>
        public bool UpdateSystemInfo(ISystemInfo Info)
        {
            var retVal = false;
            var result = ResultCode.UnknownError;

            try
            {
                result = ServiceInstance.UpdateSystemInfo(Info.AsWCFSystemInfo());
                if (result == ResultCode.Success)
                {
                    retVal = true;
                }
            }
            catch (Exception)
            {
                if (result != ResultCode.Success)
                {
                    LogService.Log(LogZone.Payloads, "UpdateSystemInfo Result " + result.ToString("G"));
                }
            }

            return retVal;
        }

        /// <summary>
        /// Reports the executing assembly's version to the host, trying up to 5 times. Before each
        /// try it calls WCFCanConnect, and after each failed try it sleeps 1 second, including
        /// after the last one. Success also sets Global.HasSentVersion. Exceptions from the service
        /// call end the loop at once and are logged.
        /// </summary>
        public bool UpdateTerminalVersion()
        {
            var retVal = false;
            try
            {
                var retryCount = 5;
                var versionNumber = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                for (var i = 0; i < retryCount && !retVal; i++)
                {
                    // WCFCanConnect caches its answer for 4 seconds, so retries 1 second apart
                    // mostly reuse the state from the first probe. Example: a failed probe at 0 s
                    // sets the state to None, the tries near 1 s, 2 s and 3 s read that cached
                    // None, and only a try 4 s or more later probes again.
                    var result = (WCFCanConnect()) ? ResultCode.Success : ResultCode.UnknownError;

                    if (result == ResultCode.Success)
                    {
                        var resultCode = ServiceInstance.UpdateTerminalVersion(versionNumber.ToString());
                        if (resultCode == ResultCode.Success)
                        {
                            Global.HasSentVersion = true;
                            retVal = true;
                        }
                    }

                    if (!retVal)
                        System.Threading.Thread.Sleep(1000);
                }
                if (!retVal)
                    LogService.Log(LogZone.Payloads, "Unable to update version number.");
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.Payloads, "Error updating the version number: " + ex);
            }

            return retVal;
        }

        /// <summary>
        /// The default uses the timed, cached probe path.
        /// </summary>
        public bool WCFCanConnect()
        {
            return WCFCanConnect(false);
        }

        /// <summary>
        /// Reports whether the host answers, and records that in
        /// ConnectivityService.ConnectionState. When Ready is false it returns false without
        /// touching the state. Within 4000 ms of the last timed probe it returns the current state
        /// without a network call. Otherwise it probes: on a worker thread bounded by
        /// IsAvailableTimeout, or inline when BypassTimeout is true.
        /// </summary>
        public bool WCFCanConnect(bool BypassTimeout)
        {
            if (!Ready) return false;

            var start = TimeService.CurrentTime;

            var timeSinceLastCheck = start.Subtract(LastAvailabilityCheck);

            // Example: a timed probe 3.5 seconds ago gives 3500 ms, so the stored state is
            // returned. At 4.2 seconds a new probe runs.
            if (timeSinceLastCheck.TotalMilliseconds < 4000)
            {
                //If we haven't actually lost connectivity, don't flip state back
                return ConnectivityService.ConnectionState == ConnectionState.Full;
            }

            var retVal = false;

            if (!BypassTimeout)
            {
                // The probe runs on a background thread so that a host which does not answer
                // cannot block the caller past IsAvailableTimeout. If the wait ends first, retVal
                // has not been set by the worker when it is read below, so the check reports no
                // connection.
                var probeDone = new System.Threading.AutoResetEvent(false);
                new System.Threading.Thread(() =>
                {
                    retVal = PerformIsAvailableTest(start);
                    probeDone.Set();
                }) { IsBackground = true }.Start();

                probeDone.WaitOne(IsAvailableTimeout, false);

                // The time is recorded even if the probe timed out, so callers within the next 4
                // seconds get the cached state instead of waiting again.
                LastAvailabilityCheck = start;
            }
            else
            {
                // The bypass path blocks for the full WCF call, bounded only by the binding
                // timeouts, and does not update LastAvailabilityCheck.
                retVal = PerformIsAvailableTest(start);
            }

            // Every real probe overwrites the shared state with Full or None. AddPunch and
            // DeletePunch read that state to decide whether to use the network.
            ConnectivityService.ConnectionState = retVal ? ConnectionState.Full : ConnectionState.None;

            return retVal;
        }

        /// <summary>
        /// Converts remote benefit rows into IEmployeeBenefit objects, each with a new IBenefit
        /// holding the benefit id and name. A null input array gives an empty array, never null.
        /// When EmployeeId has a value, only rows for that employee are kept.
        /// </summary>
        private IEmployeeBenefit[] ParseEmployeeBenefits(EmployeeBenefit[] wcfInput, int? EmployeeId = null)
        {
            var retVal = new List<IEmployeeBenefit>(wcfInput != null ? wcfInput.Length : 0);
            foreach (var wcfB in wcfInput ?? new EmployeeBenefit[0])
            {
                if (!EmployeeId.HasValue || (wcfB.EmployeeID == EmployeeId.Value))
                {
                    var b = EntityService.CreateEmployeeBenefit();
                    b.Allowed = wcfB.Allowed;
                    b.AsOf = wcfB.AsOf;
                    b.Balance = wcfB.Balance;
                    b.Benefit = EntityService.CreateBenefit();
                    b.Benefit.BenefitID = wcfB.Benefit.BenefitID;
                    b.Benefit.BenefitName = wcfB.Benefit.BenefitName;
                    b.EmployeeID = wcfB.EmployeeID;
                    b.Taken = wcfB.Taken;
                    retVal.Add(b);
                }
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Converts remote worked-hours rows, keeping rows whose EmployeeID equals id.ID, or all
        /// rows when id.ID is 0. Example: id.ID 7 keeps only employee 7's rows.
        /// </summary>
        private IWorkedHours[] ParseWorkedHours(WorkedHours[] wcfInput, EntityIdentifier id)
        {
            var retVal = wcfInput != null ? new List<IWorkedHours>(wcfInput.Length) : null;
            foreach (var wcfW in wcfInput)
            {
                if ((wcfW.EmployeeID == id.ID) || (id.ID == 0))
                {
                    var w = EntityService.CreateWorkedHour();
                    w.AsOf = wcfW.AsOf;
                    w.EmployeeID = wcfW.EmployeeID;
                    w.HoursLastPeriod = wcfW.HoursLastPeriod;
                    w.HoursThisPeriod = wcfW.HoursThisPeriod;
                    retVal.Add(w);
                }
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Always returns a worked-hours object. A null input gives a blank one, so the inquiries
        /// built in AddPunch and GetEmployeeInquiry never carry null hours.
        /// </summary>
        private IWorkedHours ParseInquiryWorkedHours(WorkedHours wcfInput)
        {
            var retVal = EntityService.CreateWorkedHour();

            if (wcfInput != null)
            {
                retVal.AsOf = wcfInput.AsOf;
                retVal.EmployeeID = wcfInput.EmployeeID;
                retVal.HoursLastPeriod = wcfInput.HoursLastPeriod;
                retVal.HoursThisPeriod = wcfInput.HoursThisPeriod;
            }

            return retVal;
        }

        /// <summary>
        /// Calls IsAvailable once and returns its answer. A successful call resets the failure
        /// count, and an exception logs, counts, and returns false. On the fifth failure in a row
        /// the client is rebuilt. Example: failures 1 to 4 only log, the fifth calls
        /// InitializeProxy, and the count is back at 0.
        /// </summary>
        private bool PerformIsAvailableTest(DateTime Start)
        {
            var retVal = false;

            try
            {
                retVal = ServiceInstance.IsAvailable();
                IsAvailableFailCount = 0;
            }
            catch (Exception ex)
            {
                IsAvailableFailCount++;

                LogService.Log(LogZone.Payloads, "IsAvailable Failure " + ex.Message);

                if (IsAvailableFailCount >= 5)
                {
                    // The lock is taken on the current client, which InitializeProxy replaces
                    // inside the lock. Later rebuilds therefore lock on the new client.
                    lock (ServiceInstance)
                    {
                        try
                        {
                            // null is passed for the address argument, and InitializeProxy builds
                            // the new endpoint from HostedServerAddress. That call also resets
                            // IsAvailableFailCount and HostedModeHelper.HostedModeChanged.
                            InitializeProxy(IsAvailableTimeout, null);
                        }
                        catch (Exception ex2)
                        {
                            LogService.Log(LogZone.Payloads, "Error re-initializing WCF service" + ex2.Message);
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Turns the service's per-punch strings into a GUID-to-accepted map. Strings that
        /// ParseResult cannot split are skipped. A GUID that appears twice makes Dictionary.Add
        /// throw, and the exception goes up to the caller's catch.
        /// </summary>
        private Dictionary<Guid, bool> ParseOfflineResults(string[] rawResults)
        {
            var retVal = new Dictionary<Guid, bool>();
            foreach (var r in rawResults)
            {
                var pr = ParseResult(r);

                if (null != pr)
                {
                    // Success, RegistrationGuidExists and DuplicatePunch all mean the host already
                    // holds the punch, so all three map to true. Every other code maps to false.
                    retVal.Add(pr.PunchGuid, 
                        (pr.Result == ResultCode.Success) 
                        || (pr.Result == ResultCode.RegistrationGuidExists) 
                        || (pr.Result == ResultCode.DuplicatePunch));
                }
            }

            return retVal;
        }

        /// <summary>
        /// Expects "&lt;guid&gt;,&lt;code&gt;". The first part is parsed as a Guid and the second
        /// as an integer cast to ResultCode, and any further parts are ignored. A null, empty or
        /// comma-free string returns null. A malformed GUID or number throws FormatException to the
        /// caller.
        /// </summary>
        private OfflinePunchResult ParseResult(string rawResult)
        {
            if (!string.IsNullOrEmpty(rawResult))
            {
                var parts = rawResult.Split(',');

                if (parts.Length > 1)
                {
                    return new OfflinePunchResult
                    {
                        PunchGuid = new Guid(parts[0]),
                        Result = (ResultCode)Int32.Parse(parts[1])
                    };
                }

                return null;
            }

            return null;
        }
    }
}

/*
 * Adapts the terminal's local entity model to a host web service reached over SOAP
 * (BasicHttpBinding), translating each wire type into a local interface built by EntityService.
 * The constructor resolves shared services from RootWorkItem, records the device serial number and
 * calls InitializeProxy, which builds the client and sets Ready; every service call passes that
 * serial number first. The retrieval methods share one shape: call the host, and on Success map
 * each returned element, otherwise log. Any failure yields null or a default value rather than an
 * exception. Punch add and delete pick among host operation variants through two static selectors
 * that step down to a simpler variant on CFFaultException. WCFCanConnect caches host availability
 * for 4 seconds, probes on a background thread bounded by IsAvailableTimeout, and the probe
 * rebuilds the client after 5 consecutive failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Microsoft.Tools.ServiceModel;
using PC600.WCF.Interfaces;
using Models = PC600.WCF.Interfaces.Models;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF.IoC;
using System.Diagnostics;
using PC600.Infrastructure;
using PC600.Infrastructure.Constants;
using System.Threading;

namespace PC600.WCF.Legacy
{
	public class LegacyServiceProxy : IWCFServiceProxy
	{
		#region Private Vars
		/// <summary>
		/// Composite format template; BuildEndpointAddress substitutes the host IP for {0}, so only
		/// the host part varies while the port and path stay fixed.
		/// </summary>
		private const string LocalBaseAddress = "http://{0}:7350/PC600";
		/// <summary>
		/// Generated client used by every service method. It is assigned only by InitializeProxy
		/// when it receives a non-empty host IP, and is replaced with a new instance on each such
		/// call.
		/// </summary>
		private PC600ServiceClient ServiceInstance;
		/// <summary>
		/// Kept so PerformIsAvailableTest can rebuild the client against the same host after
		/// repeated probe failures.
		/// </summary>
		private string LastUsedIP;
		/// <summary>
		/// Sent as the first argument of every host call to identify this terminal; GetSystemInfo
		/// also uses it to choose this terminal's record from the host's list.
		/// </summary>
		private string SerialNumber;
		/// <summary>
		/// Milliseconds WCFCanConnect waits for the background availability probe before treating
		/// the host as unreachable.
		/// </summary>
		private int IsAvailableTimeout;
		/// <summary>
		/// Consecutive IsAvailable exceptions. It is reset to 0 by a successful probe and by
		/// InitializeProxy, and reaching 5 triggers a client rebuild.
		/// </summary>
		private int IsAvailableFailCount;
		/// <summary>
		/// Starts at MinValue so the first WCFCanConnect call always falls outside the 4-second
		/// cache window and runs a real probe.
		/// </summary>
		private DateTime LastAvailabilityCheck = DateTime.MinValue;
		/// <summary>
		/// Static, so every instance shares it and a downgrade lasts across calls until
		/// InitializeProxy resets it. AddPunch decrements it on a fault and stops stepping once it
		/// equals AddRegistration, so the enum's declared order sets the fallback sequence.
		/// </summary>
		private static AddRegistrationType AddType = AddRegistrationType.AddRegistrationHostedMode;
		/// <summary>
		/// Shared fallback selector for DeletePunch. It works like AddType but stops stepping at
		/// DeleteRegistration, and InitializeProxy resets it.
		/// </summary>
		private static DeleteRegistrationType DeleteType = DeleteRegistrationType.DeleteRegistrationHostedMode;
		#endregion 

		#region Private Properties
		/// <summary>
		/// These services are resolved once in the constructor and then used by all methods;
		/// EntityService creates every local entity this class returns.
		/// </summary>
		private IEntityService EntityService { get; set; }
		private ITimeService TimeService { get; set; }
		private IDataService DataService { get; set; }
		private ILogService LogService { get; set; }
		private IConnectivityService ConnectivityService { get; set; }
		#endregion

		#region Public Properties
		/// <summary>
		/// True only after InitializeProxy has built a client for a non-empty host IP. While it is
		/// false, WCFCanConnect reports the host as unavailable without probing.
		/// </summary>
		public bool Ready { get; private set; }
		#endregion

		#region Constructors
		/// <summary>
		/// Info must be non-null: its serial number is stored and it is handed on to
		/// InitializeProxy. The services are resolved first because the service methods rely on
		/// them once Ready is set.
		/// </summary>
		public LegacyServiceProxy(ISystemInfo Info)
		{
			EntityService = RootWorkItem.Services.Get<IEntityService>();
			TimeService = RootWorkItem.Services.Get<ITimeService>();
			// Resolved from Items under a key rather than from Services; GetAllEmployees reads the
			// reference tables it needs from this store.
			DataService = RootWorkItem.Items.Get<IDataService>("item:LOCAL_DATA_STORE");
			LogService = RootWorkItem.Services.Get<ILogService>();
			ConnectivityService = RootWorkItem.Services.Get<IConnectivityService>();

			SerialNumber = Info.DeviceSerialNumber;

			// Runs last so SerialNumber is already set before the client can be used.
			InitializeProxy(Info);
		}
		#endregion

		#region Service Implementation (should not use Infrastructure-References!)
		#region Private
		/// <summary>
		/// Raises the maximum received message size to 4 * 1024 * 1024 = 4,194,304 bytes so that
		/// large responses, such as the full employee list, fit in one message.
		/// </summary>
		private BasicHttpBinding BuildBinding()
		{
            //NOTE: allow sending the max number of employees in one request
            BasicHttpBinding wsHttpBinding = new BasicHttpBinding()
            {
                MaxReceivedMessageSize = 1024 * 1024 * 4, //4MB
            };

			return wsHttpBinding;
		}
		/// <summary>
		/// Builds the host endpoint by formatting LocalBaseAddress with the given IP; no validation
		/// is applied to the IP string.
		/// </summary>
		private EndpointAddress BuildEndpointAddress(string IP)
		{
			EndpointAddress address = new EndpointAddress(string.Format(LocalBaseAddress, IP));

			return address;
		}
		#endregion

		#region IWCFServiceProxy Members
		#region Infrastructure
		/// <summary>
		/// Convenience overload that takes the probe timeout and host IP from the terminal's system
		/// info.
		/// </summary>
		public void InitializeProxy(ISystemInfo Info)
		{
			InitializeProxy(Info.IsAvailableTimeout, Info.HostIPAddress);
		}
		/// <summary>
		/// Resets per-connection state: it clears the HostedModeChanged flag and the probe failure
		/// count, and it restores both static operation selectors to their HostedMode variants so a
		/// fresh connection tries the full operations again. With an empty or null host IP it only
		/// clears Ready and leaves ServiceInstance and LastUsedIP as they were.
		/// </summary>
		public void InitializeProxy(int AvailableTimeout, string HostIP)
		{
			HostedModeHelper.HostedModeChanged = false;

			IsAvailableTimeout = AvailableTimeout;
			IsAvailableFailCount = 0;

			AddType = AddRegistrationType.AddRegistrationHostedMode;
			DeleteType = DeleteRegistrationType.DeleteRegistrationHostedMode;

            if (!string.IsNullOrEmpty(HostIP))
            {
                EndpointAddress endpointAddress = BuildEndpointAddress(HostIP);
                BasicHttpBinding binding = BuildBinding();

                // Recorded before the client is built so a later rebuild in PerformIsAvailableTest
                // reuses this host.
                LastUsedIP = HostIP;

                ServiceInstance = new PC600ServiceClient(binding, endpointAddress);

                Ready = true;
            }
            else
            {
                Ready = false;
            }
		}
		#endregion

		#region Service Implementation (should not use Infrastructure-References!)
		/// <summary>
		/// Sends a new employee to the host on behalf of SupervisorId. On Success the host-assigned
		/// badge number and PIN are copied back; known duplicate and limit codes map to
		/// EmployeeErrorType values. Exceptions are logged and the model is returned with whatever
		/// ErrorType was last set.
		/// </summary>
		public Models.AddEmpResultModel AddEmployee(IEmployee Emp, Guid SupervisorId)
		{
			Models.AddEmpResultModel retVal = new Models.AddEmpResultModel();

			Employee localEmpObj = Emp.AsWCFEmployee();

			if (localEmpObj == null)
			{
				retVal.ErrorType = EmployeeErrorType.GeneralError;
			}

			try
			{
				// The employee is passed by ref so the host can return the updated record;
				// BadgeNumber and EmployeePIN are read from that returned object.
				ResultCode result = ServiceInstance.AddEmployee(SerialNumber, SupervisorId.ToString(), ref localEmpObj);

				if (result == ResultCode.Success)
				{
					retVal.BadgeNumber = localEmpObj.BadgeNumber;
					retVal.PIN = localEmpObj.EmployeePIN;
					retVal.ErrorType = EmployeeErrorType.None;
				}
				else
				{
					// Result codes with no mapping here leave ErrorType at its earlier value; only
					// the log line records them.
					if (result == ResultCode.EmployeeBadgeExists)
						retVal.ErrorType = EmployeeErrorType.DuplicateBadge;
					else if (result == ResultCode.EmployeePinExists)
						retVal.ErrorType = EmployeeErrorType.DuplicatePIN;
                    else if (result == ResultCode.EmployeeGuidExists)
                        retVal.ErrorType = EmployeeErrorType.DuplicateGuid;
                    else if (result == ResultCode.MaxEmployeesReached)
                        retVal.ErrorType = EmployeeErrorType.MaxEmployeesReached;

					LogService.Log(LogZone.Service, "AddEmployee Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "AddEmployee Failure " + ex.Message);
			}

			return retVal;
		}

		/// <summary>
		/// Tries to register a punch with the host in real time. The returned inquiry carries the
		/// host's view of the employee (last punch time, in/out status, hours, benefits) or, with
		/// ShouldQueue set, tells the caller to store the punch for later upload. Queuing happens
		/// when not in host mode, when not connected, on UnknownError or other failure codes, and
		/// on any non-fault exception.
		/// </summary>
		public RealtimeEmployeeInquiry AddPunch(IPunch Punch)
		{
		    // Fallback result for every queuing path: no last-punch time, PunchStatus.None, and no
		    // hours or benefits.
		    RealtimeEmployeeInquiry retVal = new RealtimeEmployeeInquiry(Punch.EmployeeID, DateTime.MinValue, PunchStatus.None, null, null);

		    // The first two checks return without touching the network; the connection state they
		    // read is the one WCFCanConnect keeps up to date.
		    if (ConnectivityService.ConnectionMode != ConnectionMode.Host)
		    {
		        retVal.ShouldQueue = true;
		        return retVal;
		    }

		    if (ConnectivityService.ConnectionState != ConnectionState.Connected)
		    {
		        retVal.ShouldQueue = true;
		        return retVal;
		    }

		    // The host may overwrite these through the ref parameters; if it does not, direction
		    // stays InPunch and the other values stay empty.
		    RegistrationFunctionEnum direction = RegistrationFunctionEnum.InPunch;
		    DateTime hostTime = DateTime.MinValue;
		    WorkedHours realTimeWorkedHours = null;
		    EmployeeBenefit[] realTimeBenefits = null;

            //we are connected, so lets try to send it
		    try
		    {
		        var stopWatch = new Stopwatch();
                stopWatch.Start();
		        var result = ResultCode.UnknownError;

		        // AddType picks the richest operation the host has accepted so far. The HostedMode
		        // variant also sends the negated CustomMessageFromClock flag and the supervisor
		        // id; the Ex variant sends only the flag.
		        switch (AddType)
		        {
		            case AddRegistrationType.AddRegistrationHostedMode:
		                result = ServiceInstance.AddRegistrationHostedMode(SerialNumber, Punch.AsWCFPunch(),
		                                    ref hostTime, ref direction, ref realTimeWorkedHours, ref realTimeBenefits,
		                                    !Punch.CustomMessageFromClock, Punch.SupervisorId.ToString());
		                break;
		            case AddRegistrationType.AddRegistrationEx:
		                result = ServiceInstance.AddRegistrationEx(SerialNumber, Punch.AsWCFPunch(),
		                                    ref hostTime, ref direction, ref realTimeWorkedHours, ref realTimeBenefits,
		                                    !Punch.CustomMessageFromClock);
		                break;
		            case AddRegistrationType.AddRegistration:
		            default:
		                result = ServiceInstance.AddRegistration(SerialNumber, Punch.AsWCFPunch(),
		                                    ref hostTime, ref direction, ref realTimeWorkedHours, ref realTimeBenefits);
		                break;
		        }

		        stopWatch.Stop();
		        // DuplicatePunch still builds a full inquiry from the host's data, but it is
		        // flagged as a duplicate and does not stamp SentToHost, which is set only on
		        // Success.
		        if (result == ResultCode.Success || result == ResultCode.DuplicatePunch)
		        {
		            var workedHours = ParseInquiryWorkedHours(realTimeWorkedHours);
		            var benefits = ParseEmployeeBenefits(realTimeBenefits);
		            var newLastPunchTime = hostTime;
		            // Any direction other than InPunch maps to Out.
		            var punchStatus = direction == RegistrationFunctionEnum.InPunch
		                ? PunchStatus.In
		                : PunchStatus.Out;
		            if (result == ResultCode.Success)
		                Punch.SentToHost = RootWorkItem.Services.Get<ITimeService>().GetCurrentTime();

		            retVal = new RealtimeEmployeeInquiry(Punch.EmployeeID, newLastPunchTime, punchStatus,
		                workedHours, benefits, (result == ResultCode.DuplicatePunch));

		            // Only for a genuine Success with a non-zero employee id, the host's hours and
		            // benefits are written to the local store on a background thread. AddPunch
		            // returns without waiting, and IsBackground keeps the thread from holding the
		            // process open. The thread resolves IDataService from Services, not the keyed
		            // item the constructor uses.
		            if (retVal.ID.ID != 0 && result == ResultCode.Success)
		            {
                        new Thread((ThreadStart)(() =>
                        {
                            var dataService = RootWorkItem.Services.Get<IDataService>();
                            if (dataService != null)
                            {
                                dataService.ReplaceWorkedHoursForUser(retVal.ID, retVal.WorkedHours);
                                dataService.ReplaceEmployeeBenefitsForUser(retVal.ID, retVal.EmployeeBenefits);
                            }
                        })) {IsBackground = true}.Start();
		            }
		        }
		        else if (result == ResultCode.UnknownError)
		        {
		            // UnknownError is queued silently; other failure codes are logged before
		            // queuing.
		            retVal.ShouldQueue = true;
		        }
		        else
		        {
		            LogService.Log(LogZone.Service, "AddRegistration Result " + result.ToString("G"));
		            retVal.ShouldQueue = true;
		        }
		    }
		    catch (CFFaultException ex)
		    {
		        // A fault means the host rejected this operation variant. Unless the simplest
		        // variant is already in use, AddType steps back one enum value and the whole call
		        // repeats recursively, with the retry's result replacing retVal. Because AddType
		        // is static, the downgrade applies to later punches as well. A fault on
		        // AddRegistration itself queues the punch.
		        if (AddType == AddRegistrationType.AddRegistration)
		        {
		            retVal.ShouldQueue = true;
		            LogService.Log(LogZone.Service, "AddRegistration Failure " + ex.Message);
		        }
		        else
		        {
		            AddType--;
		            retVal = AddPunch(Punch);
		        }
		    }
		    catch (System.Exception ex)
		    {
		        retVal.ShouldQueue = true;
		        LogService.Log(LogZone.Service, "AddRegistration Failure " + ex.Message);
		    }

		    return retVal;
		}

		/// <summary>
		/// Returns null for every input; callers get no result model from this proxy.
		/// </summary>
		public Models.AddOfflinePunchesResultModel AddOfflinePunches(List<IPunch> Punches)
		{
			return null;
		}

		/// <summary>
		/// Returns true only when the host answers Success. A null tip returns false without a
		/// call. An exception is logged with the result code held at that moment, which is still
		/// UnknownError if the host call itself threw.
		/// </summary>
		public bool AddTip(ITip Tip)
		{
			bool retVal = false;

			if (Tip != null)
			{
				ResultCode result = ResultCode.UnknownError;

				try
				{
					result = ServiceInstance.AddTip(SerialNumber, Tip.AsWCFTip());

					if (result == ResultCode.Success)
						retVal = true;
				}
				catch (System.Exception)
				{
					LogService.Log(LogZone.Service, "AddTip Result " + result.ToString("G"));
				}
			}

			return retVal;
		}

		/// <summary>
		/// Tells the host this terminal has finished updating. Returns true only on Success;
		/// failure codes and exceptions are logged and give false.
		/// </summary>
		public bool CompleteUpdate(DateTime Time)
		{
			bool retVal = false;

			try
			{

				ResultCode result = ServiceInstance.TerminalUpdated(SerialNumber);

				if (result == ResultCode.Success)
					retVal = true;
				else
					LogService.Log(LogZone.Service, "TerminalUpdated Result " + result.ToString("G"));
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "TerminalUpdated Failure " + ex.Message);
			}

			return retVal;
		}

		/// <summary>
		/// Removes a punch from the host, returning false without a call when not in host mode or
		/// not connected. Unlike AddPunch, a fault does not retry: it steps DeleteType down one
		/// value for later calls, and this call returns false without logging. Once DeleteType
		/// reaches DeleteRegistration, faults leave it there.
		/// </summary>
		public bool DeletePunch(IPunch Punch)
		{
			bool retVal = false;

			if (ConnectivityService.ConnectionMode != ConnectionMode.Host)
				return retVal;

			if (ConnectivityService.ConnectionState != ConnectionState.Connected)
				return retVal;

			try
			{
				ResultCode result = ResultCode.UnknownError;

				switch (DeleteType)
				{
					case DeleteRegistrationType.DeleteRegistrationHostedMode:
						result = ServiceInstance.DeleteRegistrationHostedMode(SerialNumber, Punch.AsWCFPunch(), Punch.SupervisorId.ToString());
						break;
					case DeleteRegistrationType.DeleteRegistration:
					default:
						result = ServiceInstance.DeleteRegistration(SerialNumber, Punch.AsWCFPunch());
						break;
				}

				retVal = (result == ResultCode.Success);

				if (result != ResultCode.Success)
					LogService.Log(LogZone.Service, "DeleteRegistration Result " + result.ToString("G"));
			}
			catch (CFFaultException)
			{
				if (DeleteType != DeleteRegistrationType.DeleteRegistration)
					DeleteType--;
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "DeleteRegistration Failure " + ex.Message);
			}

			return retVal;
		}

		public bool DoesTerminalExist()
		{
			return true; //for legacy, always return true
		}

		/// <summary>
		/// Shows the shape most retrieval methods below share. A failure code or any exception
		/// returns null, and a Success with a null array also returns null. A Success with an empty
		/// array returns an empty array. Each element is copied field by field into a new entity
		/// from EntityService.
		/// </summary>
		public IEmployeeAllowedDepartment[] GetAllAllowedDepartments()
		{
			EmployeeAllowedDepartment[] externalValue = null;
			IEmployeeAllowedDepartment[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllEmployeeAllowedDepartments(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						// externalValue is already known to be non-null here, so the list is
						// always allocated with capacity equal to the host array length.
						List<IEmployeeAllowedDepartment> data = externalValue != null ? new List<IEmployeeAllowedDepartment>(externalValue.Length) : null;
						foreach (EmployeeAllowedDepartment eExternal in externalValue)
						{
							IEmployeeAllowedDepartment tmpVar = EntityService.CreateEmployeeAllowedDepartment();
							tmpVar.DepartmentID = eExternal.DepartmentID;
							tmpVar.EmployeeID = eExternal.EmployeeID;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllEmployeeAllowedDepartments Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllEmployeeAllowedDepartments Failure " + ex.Message);
			}

			return localValue;
		}

		/// <summary>
		/// Same retrieval shape; each cue keeps its id, file name and display name.
		/// </summary>
		public IAudioCue[] GetAllAudioCues()
		{
			AudioCue[] externalValue = null;
			IAudioCue[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllAudioCues(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<IAudioCue> data = externalValue != null ? new List<IAudioCue>(externalValue.Length) : null;
						foreach (AudioCue eExternal in externalValue)
						{
							IAudioCue tmpVar = EntityService.CreateAudioCue();
							tmpVar.AudioCueID = eExternal.AudioCueID;
							tmpVar.Filename = eExternal.Filename;
							tmpVar.FriendlyName = eExternal.FriendlyName;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllAudioCues Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllAudioCues Failure " + ex.Message);
			}

			return localValue;
		}

		/// <summary>
		/// Same retrieval shape; only the benefit id and name are copied.
		/// </summary>
		public IBenefit[] GetAllBenefits()
		{
			Benefit[] externalValue = null;
			IBenefit[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllBenefits(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<IBenefit> data = externalValue != null ? new List<IBenefit>(externalValue.Length) : null;
						foreach (Benefit eExternal in externalValue)
						{
							IBenefit tmpVar = EntityService.CreateBenefit();
							tmpVar.BenefitID = eExternal.BenefitID;
							tmpVar.BenefitName = eExternal.BenefitName;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllBenefits Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllBenefits Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// LocalCustomMessages are converted and sent by ref, and the host replaces them with the
		/// list the terminal should hold. A null AudioCueID becomes 0 and an empty employee guid
		/// becomes Guid.Empty. ClockCreated is cleared on every entry because these come from the
		/// host. A malformed guid string makes new Guid throw, and the outer catch turns the whole
		/// result into null.
		/// </summary>
		public ICustomMessage[] GetAllCustomMessages(ICustomMessage[] LocalCustomMessages)
		{
			ICustomMessage[] localValue = null;

			try
			{
				CustomMessage[] externalValue = LocalCustomMessages.AsWCFCustomMessages();
				ResultCode result = ServiceInstance.RetrieveAllCustomMessages(SerialNumber, ref externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<ICustomMessage> data = externalValue != null ? new List<ICustomMessage>(externalValue.Length) : null;
						foreach (CustomMessage eExternal in externalValue)
						{
							ICustomMessage tmpVar = EntityService.CreateCustomMessage();
						    int employeeid = eExternal.EmployeeID;
						    string employeeguid = eExternal.EmployeeGuid;
                            tmpVar.AudioCueID = (eExternal.AudioCueID.HasValue ? eExternal.AudioCueID.Value : 0);
                            tmpVar.EmployeeID = new EntityIdentifier(employeeid,
						                    (!string.IsNullOrEmpty(employeeguid)) ? new Guid(employeeguid) : Guid.Empty);
							tmpVar.Message = eExternal.Message;
                            tmpVar.Remaining = eExternal.Remaining;
							tmpVar.InPunch = eExternal.InPunch;
							tmpVar.ClockCreated = false;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllCustomMessages Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllCustomMessages Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Same retrieval shape, copying each day's id and display text.
		/// </summary>
		public IDayOfWeek[] GetAllDaysOfWeek()
		{
			DayOfWeekObj[] externalValue = null;
			IDayOfWeek[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllDayOfWeekObjs(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<IDayOfWeek> data = externalValue != null ? new List<IDayOfWeek>(externalValue.Length) : null;
						foreach (DayOfWeekObj eExternal in externalValue)
						{
							IDayOfWeek tmpVar = EntityService.CreateDayOfWeek();
							tmpVar.DayOfWeekID = eExternal.DayOfWeekID;
							tmpVar.DayOfWeekDisplay = eExternal.DayOfWeekDisplay;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllDayOfWeekObjs Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllDayOfWeekObjs Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Same retrieval shape, copying each department's id and name.
		/// </summary>
		public IDepartment[] GetAllDepartments()
		{
            Department[] externalValue = null;
			IDepartment[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllDepartments(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<IDepartment> data = externalValue != null ? new List<IDepartment>(externalValue.Length) : null;
						foreach (Department eExternal in externalValue)
						{
							IDepartment tmpVar = EntityService.CreateDepartment();
							tmpVar.DepartmentID = eExternal.DepartmentID;
							tmpVar.DepartmentName = eExternal.DepartmentName;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllDepartments Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllDepartments Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Delegates the mapping to ParseEmployeeBenefits with no employee filter, so benefits for
		/// every employee are returned.
		/// </summary>
		public IEmployeeBenefit[] GetAllEmployeeBenefits()
		{
			EmployeeBenefit[] externalValue = null;
			IEmployeeBenefit[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllEmployeeBenefits(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						localValue = ParseEmployeeBenefits(externalValue);
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllSystemInfos Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllSystemInfos Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// The host's integer class id is cast straight to EmployeeClassification; a value outside
		/// the enum is kept as a raw number.
		/// </summary>
		public IEmployeeClass[] GetAllEmployeeClasses()
		{
			EmployeeClass[] externalValue = null;
			IEmployeeClass[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllEmployeeClasses(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<IEmployeeClass> data = externalValue != null ? new List<IEmployeeClass>(externalValue.Length) : null;
						foreach (EmployeeClass eExternal in externalValue)
						{
							IEmployeeClass tmpVar = EntityService.CreateEmployeeClass();
                            tmpVar.EmployeeClassID = (EmployeeClassification)eExternal.EmployeeClassID;
							tmpVar.EmployeeClassName = eExternal.EmployeeClassName;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllEmployeeClasses Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllEmployeeClasses Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Builds each employee by resolving its department, class, type, environment and pay class
		/// from the local DataService. When a lookup finds nothing, a stub holding only the id is
		/// created, so these references are never null. For full records, the local store therefore
		/// needs those reference tables loaded before this runs.
		/// </summary>
		public IEmployee[] GetAllEmployees()
		{
			Employee[] externalValue = null;
			IEmployee[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveEmployees(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<IEmployee> data = externalValue != null ? new List<IEmployee>(externalValue.Length) : null;
						foreach (Employee eExternal in externalValue)
						{
							IEmployee tmpVar = EntityService.CreateEmployee();
							tmpVar.BadgeNumber = eExternal.BadgeNumber;
							tmpVar.BasePay = eExternal.BasePay;
							tmpVar.DateOfHire = eExternal.DateOfHire;
                            tmpVar.Department = DataService.GetDepartmentsByID(eExternal.DepartmentID).FirstOrDefault();
                            if (tmpVar.Department == null)
                            {
                                tmpVar.Department = EntityService.CreateDepartment();
                                tmpVar.Department.DepartmentID = eExternal.DepartmentID;
                            }
                            // The local class is matched by comparing its enum value, cast to int,
                            // with the host's integer id.
                            tmpVar.EmployeeClass = DataService.GetEmployeeClasses().Where(n => (int) n.EmployeeClassID == eExternal.EmployeeClassID).FirstOrDefault();
                            if (tmpVar.EmployeeClass == null)
                            {
                                tmpVar.EmployeeClass = EntityService.CreateEmployeeClass();
                                tmpVar.EmployeeClass.EmployeeClassID = (EmployeeClassification) eExternal.EmployeeClassID;
                            }
							tmpVar.EmployeeID = eExternal.EmployeeID;
							tmpVar.EmployeeNumber = eExternal.EmployeeNumber;
							tmpVar.EmployeePIN = eExternal.EmployeePIN;
							tmpVar.EmployeeStatus = eExternal.EmployeeStatus;
							tmpVar.EmployeeType = DataService.GetEmployeeTypesByID(eExternal.EmployeeTypeID).FirstOrDefault();
                            if (tmpVar.EmployeeType == null)
                            {
                                tmpVar.EmployeeType = EntityService.CreateEmployeeType();
                                tmpVar.EmployeeType.EmployeeTypeID = eExternal.EmployeeTypeID;
                            }
                            // An employee without its own environment falls back to
                            // GlobalEnvironmentID from the locally stored system info.
                            int envid = (eExternal.EnvironmentID.HasValue
                                             ? eExternal.EnvironmentID.Value
                                             : DataService.GetSystemInfo().GlobalEnvironmentID);
                            tmpVar.Environment = DataService.GetEnvironmentsByID(envid).FirstOrDefault();
                            if (tmpVar.Environment == null)
                            {
                                tmpVar.Environment = EntityService.CreateEnvironment();
                                tmpVar.Environment.EnvironmentID = envid;
                            }
							// Optional host fields arrive as value plus Specified flag. An
							// unspecified threshold becomes -1, unspecified validation types
							// become 0 (no flags), and an unspecified update time becomes
							// MinValue.
							tmpVar.FingerprintValidationThreshold = (eExternal.FingerprintValidationThresholdSpecified ? eExternal.FingerprintValidationThreshold : -1);
							tmpVar.FirstName = eExternal.FirstName;
							tmpVar.LastName = eExternal.LastName;
							// The host sends the middle initial as a numeric value, which is cast
							// to a char here.
							tmpVar.MiddleInitial = (char)eExternal.MiddleInitial;
							tmpVar.GUID = (!string.IsNullOrEmpty(eExternal.EmployeeGuid)) ? new Guid(eExternal.EmployeeGuid) : Guid.Empty;
							tmpVar.PayClass = DataService.GetPayClassesByID(eExternal.PayClassID).FirstOrDefault();
                            if (tmpVar.PayClass == null)
                            {
                                tmpVar.PayClass = EntityService.CreatePayClass();
                                tmpVar.PayClass.PayClassID = eExternal.PayClassID;
                            }
                            // A host punch status of 0 means In; any other value means Out.
                            tmpVar.PunchStatus = eExternal.PunchStatus == 0 ? PunchStatus.In : PunchStatus.Out;
							tmpVar.SupportedUserValidationTypes = (UserValidationTypes)(eExternal.SupportedUserValidationTypesSpecified ? (int)eExternal.SupportedUserValidationTypes : 0);
							tmpVar.UpdateDateTime = (eExternal.UpdateDateTimeSpecified ? eExternal.UpdateDateTime : DateTime.MinValue);
                            tmpVar.AllowAccess = eExternal.AllowAccess;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveEmployees Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveEmployees Failure " + ex.Message);
			}

			return localValue;
		}

		/// <summary>
		/// Same retrieval shape, copying each employee type's id and name.
		/// </summary>
		public IEmployeeType[] GetAllEmployeeTypes()
		{
			EmployeeType[] externalValue = null;
			IEmployeeType[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllEmployeeTypes(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<IEmployeeType> data = externalValue != null ? new List<IEmployeeType>(externalValue.Length) : null;
						foreach (EmployeeType eExternal in externalValue)
						{
							IEmployeeType tmpVar = EntityService.CreateEmployeeType();
							tmpVar.EmployeeTypeID = eExternal.EmployeeTypeID;
							tmpVar.EmployeeTypeName = eExternal.EmployeeTypeName;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllEmployeeTypes Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllEmployeeTypes Failure " + ex.Message);
			}

			return localValue;
		}

		/// <summary>
		/// Same retrieval shape; each entry links an environment id to a message range id.
		/// </summary>
		public IEnvironmentMessageRange[] GetAllEnvironmentMessagesRanges()
		{
			EnvironmentMessageRange[] externalValue = null;
			IEnvironmentMessageRange[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllEnvironmentMessageRanges(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<IEnvironmentMessageRange> data = externalValue != null ? new List<IEnvironmentMessageRange>(externalValue.Length) : null;
						foreach (EnvironmentMessageRange eExternal in externalValue)
						{
							IEnvironmentMessageRange tmpVar = EntityService.CreateEnvironmentMessageRange();
							tmpVar.EnvironmentID = eExternal.EnvironmentID;
							tmpVar.MessageRangeID = eExternal.MessageRangeID;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllEnvironmentMessageRanges Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllEnvironmentMessageRanges Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Same retrieval shape, copying each environment's in and out messages, audio cue ids,
		/// culture name and UseRanges flag.
		/// </summary>
		public IEnvironment[] GetAllEnvironments()
		{
			Environment[] externalValue = null;
			IEnvironment[] localValue = null;

			try
			{
				var result = ServiceInstance.RetrieveAllEnvironments(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						var data = externalValue != null ? new List<IEnvironment>(externalValue.Length) : null;
						foreach (var eExternal in externalValue)
						{
							var tmpVar = EntityService.CreateEnvironment();
							tmpVar.EnvironmentID = eExternal.EnvironmentID;
							tmpVar.InAudioCueID = eExternal.InAudioCueID;
							tmpVar.InMessage = eExternal.InMessage;
							tmpVar.LanguageCultureName = eExternal.LanguageCultureName;
							tmpVar.OutAudioCueID = eExternal.OutAudioCueID;
							tmpVar.OutMessage = eExternal.OutMessage;
							tmpVar.UseRanges = eExternal.UseRanges;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllEnvironments Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllEnvironments Failure " + ex.Message);
			}

			return localValue;
		}

		/// <summary>
		/// Same retrieval shape. The lockout's own GUID is always set to Guid.Empty, and the
		/// employee is identified by both the numeric id and the parsed guid (Empty when missing).
		/// </summary>
		public ILockout[] GetAllLockouts()
		{
			Lockout[] externalValue = null;
			ILockout[] localValue = null;
			List<ILockout> data = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllLockouts(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						data = externalValue != null ? new List<ILockout>(externalValue.Length) : null;
						foreach (Lockout eExternal in externalValue)
						{
							ILockout tmpVar = EntityService.CreateLockout();
						    int employeeid = eExternal.EmployeeID;
                            string employeeguid = eExternal.EmployeeGuid;
                            tmpVar.EmployeeID = new EntityIdentifier( employeeid,
                                                    (string.IsNullOrEmpty(employeeguid)) ? Guid.Empty : new Guid(employeeguid));
							tmpVar.GUID = Guid.Empty;
							tmpVar.LockoutDate = eExternal.LockoutDate;
							tmpVar.LockoutTime = eExternal.LockoutTime;
							tmpVar.LockoutID = eExternal.LockoutID;
							tmpVar.LockoutType = eExternal.LockoutType;
							tmpVar.ScheduledTime = eExternal.ScheduledTime;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllLockouts Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllLockouts Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Same retrieval shape, copying each message's id and text.
		/// </summary>
		public IMessage[] GetAllMessages()
		{
			Message[] externalValue = null;
			IMessage[] localValue = null;
			List<IMessage> data = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllMessages(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						data = externalValue != null ? new List<IMessage>(externalValue.Length) : null;
						foreach (Message eExternal in externalValue)
						{
							IMessage tmpVar = EntityService.CreateMessage();
							tmpVar.MessageID = eExternal.MessageID;
							tmpVar.MessageText = eExternal.MessageText;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllMessages Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllMessages Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Same retrieval shape; each range keeps its environment, audio cue, message text and
		/// start/stop times.
		/// </summary>
		public IMessageRange[] GetAllMessageRanges()
		{
			MessageRange[] externalValue = null;
			IMessageRange[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllMessageRanges(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<IMessageRange> data = externalValue != null ? new List<IMessageRange>(externalValue.Length) : null;
						foreach (MessageRange eExternal in externalValue)
						{
							IMessageRange tmpVar = EntityService.CreateMessageRange();
							tmpVar.AudioCueID = eExternal.AudioCueID;
							tmpVar.EnvironmentID = eExternal.EnvironmentID;
							tmpVar.Message = eExternal.Message;
							tmpVar.MessageRangeID = eExternal.MessageRangeID;
							tmpVar.StartTime = eExternal.StartTime;
							tmpVar.StopTime = eExternal.StopTime;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllMessageRanges Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllMessageRanges Failure " + ex.Message);
			}

			return localValue;
		}

		/// <summary>
		/// The host's pay class fields are named ID and Name; they are copied into PayClassID and
		/// PayClassName.
		/// </summary>
		public IPayClass[] GetAllPayclasses()
		{
			PayClass[] externalValue = null;
			IPayClass[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllPayClasses(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<IPayClass> data = externalValue != null ? new List<IPayClass>(externalValue.Length) : null;
						foreach (PayClass eExternal in externalValue)
						{
							IPayClass tmpVar = EntityService.CreatePayClass();
							tmpVar.PayClassID = eExternal.ID;
							tmpVar.PayClassName = eExternal.Name;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllPayClasses Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllPayClasses Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Both guids are parsed without an empty check, so a missing or malformed string throws
		/// and the outer catch makes the whole method return null.
		/// </summary>
		public ISupervisedEmployee[] GetAllSupervisedEmployees()
		{
			SupervisedEmployee[] externalValue = null;
			ISupervisedEmployee[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllSupervisedEmployees(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<ISupervisedEmployee> data = externalValue != null ? new List<ISupervisedEmployee>(externalValue.Length) : null;
						foreach (SupervisedEmployee eExternal in externalValue)
						{
							ISupervisedEmployee tmpVar = EntityService.CreateSupervisedEmployee();
							tmpVar.SupervisorId = new Guid(eExternal.SupervisorGuid);
							tmpVar.EmployeeId = new Guid(eExternal.EmployeeGuid);
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllSupervisedEmployees Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllSupervisedEmployees Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Same retrieval shape, copying each override code's id and display text.
		/// </summary>
		public ISupervisorOverrideCode[] GetAllSupervisorOverrideCodes()
		{
			SupervisorOverrideCode[] externalValue = null;
			ISupervisorOverrideCode[] localValue = null;
			List<ISupervisorOverrideCode> data = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllSupervisorOverrideCodes(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						data = externalValue != null ? new List<ISupervisorOverrideCode>(externalValue.Length) : null;
						foreach (SupervisorOverrideCode eExternal in externalValue)
						{
							ISupervisorOverrideCode tmpVar = EntityService.CreateSupervisorOverrideCode();
							tmpVar.SupervisorOverrideCodeID = eExternal.SupervisorOverrideCodeID;
							tmpVar.SupervisorOverrideCodeDisplay = eExternal.SupervisorOverrideCodeDisplay;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllSupervisorOverrideCodes Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllSupervisorOverrideCodes Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Same retrieval shape, copying each transaction type's id and display text.
		/// </summary>
		public ITransactionType[] GetAllTransactionTypes()
		{
			TransactionType[] externalValue = null;
			ITransactionType[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllTransactionTypes(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						List<ITransactionType> data = externalValue != null ? new List<ITransactionType>(externalValue.Length) : null;
						foreach (TransactionType eExternal in externalValue)
						{
							ITransactionType tmpVar = EntityService.CreateTransactionType();
							tmpVar.TransactionTypeID = eExternal.TransactionTypeID;
							tmpVar.TransactionTypeDisplay = eExternal.TransactionTypeDisplay;
							data.Add(tmpVar);
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllTransactionTypes Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllTransactionTypes Failure " + ex.Message);
			}

			return localValue;
		}

		/// <summary>
		/// ParseWorkedHours is called without an id, so its default id of 0 disables filtering and
		/// all employees' hours are returned.
		/// </summary>
		public IWorkedHours[] GetAllWorkedHours()
		{
			WorkedHours[] externalValue = null;
			IWorkedHours[] localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveAllWorkedHours(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						localValue = ParseWorkedHours(externalValue);
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllWorkedHours Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllWorkedHours Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// Asks the host for an employee's punches by GUID and calendar date, then filters again on
		/// the client. Null is returned on failure, and an empty array when nothing passes the
		/// filter.
		/// </summary>
		public IPunch[] GetEmployeePunches(EntityIdentifier ID, DateTime Date)
		{
			Punch[] externalValue = null;
			IPunch[] localValue = null;
			List<IPunch> data = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveEmployeeRegistrations(SerialNumber, ID.GUID, Date.Date, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						data = externalValue != null ? new List<IPunch>(externalValue.Length) : null;
						foreach (Punch eExternal in externalValue)
						{
							// Despite their names, both flags mark a mismatch. A punch is dropped
							// if its date differs from Date (unless Date is MinValue) or its
							// employee id differs from ID.ID (unless ID.ID is 0). For example,
							// MinValue with id 0 keeps every punch the host returned.
							bool dateEquals = (!eExternal.RecordedOn.Date.Equals(Date.Date) && Date != DateTime.MinValue);
							bool IDEquals = (eExternal.EmployeeID != ID.ID && ID.ID != 0);

							if (!dateEquals && !IDEquals)
							{
								IPunch tmpVar = EntityService.CreatePunch();
								// Department and TransactionType are always non-null entities;
								// they stay empty placeholders when the host omits them.
								tmpVar.Department = EntityService.CreateDepartment();

								if (eExternal.Department != null)
								{
									tmpVar.Department.DepartmentID = eExternal.Department.DepartmentID;
									tmpVar.Department.DepartmentName = eExternal.Department.DepartmentName;
								}

								tmpVar.DSTSinceLastPunch = eExternal.DSTSinceLastPunch;

								string id = !string.IsNullOrEmpty(eExternal.EmployeeGuid) ? eExternal.EmployeeGuid : string.Empty;

								tmpVar.EmployeeID = new EntityIdentifier(eExternal.EmployeeID, !string.IsNullOrEmpty(id) ? new Guid(id) : Guid.Empty);

								tmpVar.GUID = !string.IsNullOrEmpty(eExternal.PunchGuid) ? new Guid(eExternal.PunchGuid) : Guid.Empty;

								tmpVar.RecordedOn = eExternal.RecordedOn;

								tmpVar.SupervisorOverrideID = eExternal.SupervisorOverrideID;

								tmpVar.TransactionID = eExternal.TransactionID;
								
								tmpVar.TransactionType = EntityService.CreateTransactionType();
								if (eExternal.TransactionType != null)
								{
									tmpVar.TransactionType.TransactionTypeDisplay = eExternal.TransactionType.TransactionTypeDisplay;
									tmpVar.TransactionType.TransactionTypeID = eExternal.TransactionType.TransactionTypeID;
								}

								tmpVar.UploadedOn = eExternal.UploadedOn;
								tmpVar.VerifiedDirection = eExternal.VerifiedDirection;
								data.Add(tmpVar);
							}
						}
						localValue = data.ToArray();
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveEmployeeRegistrations Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveEmployeeRegistrations Failure " + ex.Message);
			}

			return localValue;
		}

		/// <summary>
		/// Returns the host's current view of one employee. On any failure, including a Success
		/// with no data, a default inquiry is returned. Without a last punch the time is MinValue
		/// and the status Out; otherwise VerifiedDirection 0 means In and any other value Out.
		/// </summary>
		public RealtimeEmployeeInquiry GetEmployeeInquiry(EntityIdentifier ID)
		{
			EmployeeInquiry externalValue = null;
			RealtimeEmployeeInquiry retVal = new RealtimeEmployeeInquiry();

			try
			{
				ResultCode result = ServiceInstance.GetEmployeeInquiry(SerialNumber, ID.GUID, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						IWorkedHours parsedhours = ParseInquiryWorkedHours(externalValue.WorkedHours);
						IEmployeeBenefit[] benefits = ParseEmployeeBenefits(externalValue.Benefits);
						DateTime lastpunchdate = (externalValue.LastPunch != null ? externalValue.LastPunch.RecordedOn : DateTime.MinValue);
						PunchStatus pstatus = (externalValue.LastPunch != null ? (externalValue.LastPunch.VerifiedDirection == 0 ? PunchStatus.In : PunchStatus.Out) : PunchStatus.Out);
						retVal = new RealtimeEmployeeInquiry(ID, lastpunchdate, pstatus, parsedhours, benefits);
					}
				}
				else
				{
				    LogService.Log(LogZone.Service, "GetEmployeeInquiry Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "GetEmployeeInquiry Failure " + ex.Message);
			}

			return retVal;
		}

		/// <summary>
		/// Returns MinValue when the call fails, throws, or the host has no last punch for the
		/// employee.
		/// </summary>
		public DateTime GetLastPunch(Guid EmployeeId)
		{
			DateTime retVal = DateTime.MinValue;
			Punch externalValue = null;
			
			try
			{
				ResultCode result = ServiceInstance.GetLastPunch(SerialNumber, EmployeeId.ToString(), out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						retVal = externalValue.RecordedOn;
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "GetLastPunch Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "GetLastPunch Failure " + ex.Message);
			}

			return retVal;
		}

		/// <summary>
		/// MinValue signals that the host's database time could not be read.
		/// </summary>
		public DateTime GetServerDateTime()
		{
			DateTime retVal = DateTime.MinValue;
			DateTime time = DateTime.MinValue;

			try
			{
				ResultCode result = ServiceInstance.GetDatabaseServerDateTime(SerialNumber, out time);

                if (result == ResultCode.Success)
                {
                    retVal = time;
                }
                else
                {
                    LogService.Log(LogZone.Service, "GetDatabaseServerDateTime Result " + result.ToString("G"));
                }
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "GetDatabaseServerDateTime Failure " + ex.Message);
			}

			return retVal;
		}

		/// <summary>
		/// On Success only the company name and license code are copied. If the host reports
		/// Success without a company, the resulting exception is caught and null is returned.
		/// </summary>
		public ICompany GetCompany()
		{
			Company externalValue = null;
			ICompany localValue = null;

			try
			{
				ResultCode result = ServiceInstance.RetrieveCompany(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					ICompany localCompany = EntityService.CreateCompany();

					localCompany.CompanyName = externalValue.CompanyName;
					localCompany.LicenseCode = externalValue.LicenseCode;
					localValue = localCompany;
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveCompany Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveCompany Failure " + ex.Message);
			}

			return localValue;
		}
		/// <summary>
		/// The host returns system info records for many terminals; only the first whose
		/// DeviceSerialNumber equals this terminal's serial number is mapped. The result is null
		/// when none matches or the call fails.
		/// </summary>
		public ISystemInfo GetSystemInfo()
		{
			SystemInfo[] externalValue = null;
			ISystemInfo retVal = null;
			try
			{
				ResultCode result = ServiceInstance.RetrieveAllSystemInfos(SerialNumber, out externalValue);

				if (result == ResultCode.Success)
				{
					if (externalValue != null)
					{
						foreach (SystemInfo eExternal in externalValue)
						{

							if (eExternal.DeviceSerialNumber != SerialNumber)
								continue;

							ISystemInfo tmpVar = EntityService.CreateSystemInfo();
							tmpVar.AdminPassword = eExternal.AdminPassword;
							tmpVar.AmountDecimals = eExternal.AmountDecimals;
							tmpVar.AutoScrollInterval = eExternal.AutoScrollInterval;
							tmpVar.Clock24Hour = eExternal.Clock24Hour;
							tmpVar.CommunicationMode = eExternal.CommunicationMode;
							tmpVar.DatabaseVersion = eExternal.DatabaseVersion;
							tmpVar.DefaultHomeScreen = eExternal.DefaultHomeScreen;
							tmpVar.DefaultScreenTimeout = eExternal.DefaultScreenTimeout;
							tmpVar.DHCPEnabled = eExternal.DHCPEnabled;
							tmpVar.DoublePunchRestrictionTime = eExternal.DoublePunchRestrictionTime;
							tmpVar.DSTMode = eExternal.DSTMode;
							tmpVar.ElevatedUserScreenTimeout = eExternal.ElevatedUserScreenTimeout;
							tmpVar.FingerprintValidationThreshold = eExternal.FingerprintValidationThreshold;
							tmpVar.Gateway = eExternal.Gateway;
							tmpVar.GlobalEnvironmentID = eExternal.GlobalEnvironmentID;
							tmpVar.HostDataCheckInterval = eExternal.HostDataCheckInterval;
							tmpVar.HostIPAddress = eExternal.HostIPAddress;
							tmpVar.HostTimeout = eExternal.HostTimeout;
							tmpVar.IdleMessageTimeout = eExternal.IdleMessageTimeout;
							tmpVar.IPAddress = eExternal.IPAddress;
							tmpVar.IsAvailableTimeout = eExternal.IsAvailableTimeout;
							tmpVar.LanguageCultureName = eExternal.LanguageCultureName;
							tmpVar.MaxEmployees = eExternal.MaxEmployees;
							tmpVar.PowerSaveMode = eExternal.PowerSaveMode;
							tmpVar.ProgramMemoryThreshhold = eExternal.ProgramMemoryThreshhold;
							tmpVar.Subnet = eExternal.Subnet;
							tmpVar.SupportedUserValidationTypes = eExternal.SupportedUserValidationTypes;
							tmpVar.TimeSyncMode = eExternal.TimeSyncMode;
							tmpVar.TimeZone = eExternal.TimeZone;
							tmpVar.TimeSyncMode = eExternal.TimeSyncMode;
							tmpVar.UseTips = eExternal.UseTips;
							tmpVar.UseTransfers = eExternal.UseTransfers;
							tmpVar.Volume = eExternal.Volume;
							// The host's relay mode value is cast directly to the local RelayMode
							// enum.
							tmpVar.RelayMode = (RelayMode)eExternal.RelayMode;
		                    tmpVar.MaxPunchAge = eExternal.MaxPunchAge;
							retVal = tmpVar;

							break;
						}
						return retVal;
					}
				}
				else
				{
					LogService.Log(LogZone.Service, "RetrieveAllSystemInfos Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "RetrieveAllSystemInfos Failure " + ex.Message);
			}

			return retVal;
		}

		/// <summary>
		/// The flag starts false and the host may set it through the ref parameter. A failure code
		/// forces it back to false, so only a successful call can report that recovery is needed.
		/// </summary>
		public bool IsRecoveryRequired()
		{
			bool retVal = false;

			try
			{
				ResultCode result = ServiceInstance.RecoverTerminalRequired(SerialNumber, ref retVal);

				if (result != ResultCode.Success)
				{
					retVal = false;
					LogService.Log(LogZone.Service, "NeedRecoverTerminal Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "NeedRecoverTerminal Failure " + ex.Message);
			}

			return retVal;
		}

		/// <summary>
		/// TerminalExists defaults to true and is cleared only by the TerminalDoesNotExist code.
		/// Other failures and exceptions leave it true and UpdateRequired at its default.
		/// </summary>
		public Models.UpdateRequiredModel IsUpdatedRequired()
		{
			var retVal = new Models.UpdateRequiredModel();
			retVal.TerminalExists = true;
			bool update = false;

			try
			{
				ResultCode result = ServiceInstance.UpdateRequired(SerialNumber, ref update);

				if (result == ResultCode.Success)
				{
					retVal.UpdateRequired = update;
				}
				else
				{
					if (result == ResultCode.TerminalDoesNotExist)
						retVal.TerminalExists = false;

					LogService.Log(LogZone.Service, "UpdateRequired Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "UpdateRequired Failure " + ex.Message);
			}

			return retVal;
		}

		/// <summary>
		/// Returns the mapped error for duplicate badge, PIN or guid codes, and GeneralError for
		/// any exception. A failure code without a mapping keeps the value held before the call:
		/// None, or GeneralError when the conversion returned null.
		/// </summary>
		public EmployeeErrorType UpdateEmployee(IEmployee Emp)
		{
			Employee localEmpObj = Emp.AsWCFEmployee();
			EmployeeErrorType retVal = EmployeeErrorType.None;

			if (localEmpObj == null)
			{
				retVal = EmployeeErrorType.GeneralError;
			}

			try
			{
				ResultCode result = ServiceInstance.UpdateEmployee(SerialNumber, localEmpObj);

				if (result == ResultCode.Success)
				{
					retVal = EmployeeErrorType.None;
				}
				else
				{
					if (result == ResultCode.EmployeeBadgeExists)
						retVal = EmployeeErrorType.DuplicateBadge;
					else if (result == ResultCode.EmployeePinExists)
						retVal = EmployeeErrorType.DuplicatePIN;
                    else if (result == ResultCode.EmployeeGuidExists)
                        retVal = EmployeeErrorType.DuplicateGuid;

					LogService.Log(LogZone.Service, "UpdateEmployee Result " + result.ToString("G"));
				}
			}
			catch (System.Exception ex)
			{
				retVal = EmployeeErrorType.GeneralError;
				LogService.Log(LogZone.Service, "UpdateEmployee Failure " + ex.Message);
			}

			return retVal;
		}

		/// <summary>
		/// Returns true only on Success; the record the host sends back by ref is not read. An
		/// exception is logged with the result code held then, which is UnknownError if the call
		/// threw.
		/// </summary>
		public bool UpdateSystemInfo(ISystemInfo Info)
		{
			bool retVal = false;
			ResultCode result = ResultCode.UnknownError;

			try
			{
				SystemInfo localInfo = Info.AsWCFSystemInfo();
				result = ServiceInstance.UpdateSystemInfo(SerialNumber, ref localInfo);

				if (result == ResultCode.Success)
					retVal = true;
			}
			catch (System.Exception)
			{
				if (result != ResultCode.Success)
					LogService.Log(LogZone.Service, "UpdateSystemInfo Result " + result.ToString("G"));
			}

			return retVal;
		}

		/// <summary>
		/// Reports this assembly's version to the host, trying up to 5 times and sleeping 1 second
		/// after each failed attempt, the last one included. Success also sets
		/// Global.HasSentVersion. WCFCanConnect caches results for 4 seconds, so with these
		/// 1-second pauses several retries reuse the cached ConnectionState instead of probing
		/// again.
		/// </summary>
		public bool UpdateTerminalVersion()
		{
			bool retVal = false;

			try
			{
				int retries = 5;
				var clientVersion = Assembly.GetExecutingAssembly().GetName().Version;

				for (int x = 0; x < retries; x++)
				{
					ResultCode result = (WCFCanConnect() ? ResultCode.Success : ResultCode.NotAvailable);

					if (result == ResultCode.Success)
					{
						result = ServiceInstance.UpdateTerminalVersion(SerialNumber, clientVersion.ToString());

						if (result == ResultCode.Success)
						{
							Global.HasSentVersion = true;
							retVal = true;
						}
					}

					if (!retVal)
					{
						System.Threading.Thread.Sleep(1000);
					}
					else
					{
						break;
					}
				}

				if (!retVal)
					LogService.Log(LogZone.Service, "Unable to update version number.");
			}
			catch (System.Exception ex)
			{
				LogService.Log(LogZone.Service, "Error updating the version number: " + ex);
			}

			return retVal;
		}

		/// <summary>
		/// Answers whether the host is reachable, caching for 4 seconds. Within 4000 ms of the last
		/// probe start it simply returns whether ConnectionState is Connected. Otherwise it runs
		/// PerformIsAvailableTest on a background thread and waits up to IsAvailableTimeout. For
		/// example, with a 3000 ms timeout and a probe taking 5000 ms, it returns false after 3
		/// seconds and any result the thread writes later is ignored.
		/// </summary>
		public bool WCFCanConnect()
		{
            if (!Ready)
                return false;

			DateTime now = this.TimeService.CurrentTime;

			if ((now.Subtract(this.LastAvailabilityCheck).TotalMilliseconds < 4000))
			{
                return (ConnectivityService.ConnectionState == ConnectionState.Connected);
			}

			bool retVal = false;
			AutoResetEvent evt = new AutoResetEvent(false);

            new Thread(() => 
            {
				retVal = this.PerformIsAvailableTest(now);
				evt.Set();
			})
            {IsBackground = true}.Start();

			evt.WaitOne(IsAvailableTimeout, false);

			// Publishes the outcome to the shared connectivity service, which AddPunch and
			// DeletePunch consult before calling the host.
			ConnectivityService.ConnectionState = ((retVal == true) ? ConnectionState.Connected : ConnectionState.HostVerificationFailed);

			// The cache window is measured from when this probe started, not when it finished.
			LastAvailabilityCheck = now;

			return retVal;
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Never returns null: null input gives an empty array. When EmployeeId is given, only
		/// benefits of that employee are kept. Each element's nested Benefit is read without a null
		/// check and copied into a new benefit entity.
		/// </summary>
		private IEmployeeBenefit[] ParseEmployeeBenefits(EmployeeBenefit[] wcfInput, int? EmployeeId = new int?())
		{
			if (wcfInput == null)
				return new IEmployeeBenefit[0];
			List<IEmployeeBenefit> retVal = wcfInput != null ? new List<IEmployeeBenefit>(wcfInput.Length) : null;
			foreach (EmployeeBenefit eb in wcfInput)
			{
			    if(EmployeeId.HasValue && eb.EmployeeID != EmployeeId.Value)
                    continue;

				IEmployeeBenefit tmpVar = EntityService.CreateEmployeeBenefit();
				tmpVar.Allowed = eb.Allowed;
				tmpVar.AsOf = eb.AsOf;
				tmpVar.Balance = eb.Balance;
				tmpVar.Benefit = EntityService.CreateBenefit();
				tmpVar.Benefit.BenefitID = eb.Benefit.BenefitID;
				tmpVar.Benefit.BenefitName = eb.Benefit.BenefitName;
				tmpVar.EmployeeID = eb.EmployeeID;
				tmpVar.Taken = eb.Taken;
				retVal.Add(tmpVar);
			}
			return retVal.ToArray();
		}

		/// <summary>
		/// wcfInput must be non-null, because foreach over null throws; GetAllWorkedHours checks
		/// this before calling.
		/// </summary>
		private IWorkedHours[] ParseWorkedHours(WorkedHours[] wcfInput, EntityIdentifier id = default(EntityIdentifier))
		{
			List<IWorkedHours> retVal = wcfInput != null ? new List<IWorkedHours>(wcfInput.Length) : null;
			foreach (WorkedHours wh in wcfInput)
			{
				// Keeps a row when its employee matches id.ID or when id.ID is 0, which is the
				// default and means no filtering.
				if (!(wh.EmployeeID != id.ID && id.ID != 0))
				{
					IWorkedHours tmpVar = EntityService.CreateWorkedHour();
					tmpVar.AsOf = wh.AsOf;
					tmpVar.EmployeeID = wh.EmployeeID;
					tmpVar.HoursLastPeriod = wh.HoursLastPeriod;
					tmpVar.HoursThisPeriod = wh.HoursThisPeriod;
					retVal.Add(tmpVar);
				}
			}
			return retVal.ToArray();
		}

		/// <summary>
		/// Never returns null: a null host value yields a freshly created, unfilled worked-hours
		/// entity.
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
		/// Runs on WCFCanConnect's background thread. Any answer from IsAvailable, true or false,
		/// resets the failure count; only exceptions count as failures.
		/// </summary>
		private bool PerformIsAvailableTest(DateTime now)
		{
			bool result = false;
			try
			{
				result = this.ServiceInstance.IsAvailable();
				this.IsAvailableFailCount = 0;
			}
			catch (System.Exception ex)
			{
				this.IsAvailableFailCount++;
				LogService.Log(LogZone.Service, "IsAvailable Failure " + ex.Message);

				// On the 5th consecutive exception the client is rebuilt for LastUsedIP. That
				// rebuild also zeroes the count and resets both static operation selectors to
				// their HostedMode variants.
				if (IsAvailableFailCount >= 5)
				{
					// The lock is taken on the client instance being replaced, and a failed
					// rebuild is only logged.
					lock (ServiceInstance)
					{
						try
						{
							InitializeProxy(IsAvailableTimeout, LastUsedIP);
						}
						catch (System.Exception exInit)
						{
							LogService.Log(LogZone.Service, "Error re-initializing WCF service" + exInit.Message);
						}
					}
					
				}
			}

			return result;
		}
		#endregion
		#endregion
		#endregion
	}
}

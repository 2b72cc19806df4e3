/*
 * Implements IDataService with an in-memory list of employees and fixed answers for everything
 * else. The constructor resolves an IEntityService from RootWorkItem and then fills the list
 * through PopulateSampleData, which builds sixteen employees in GetSampleEmployees and passes them
 * to AddEmployee. Apart from the constructor, only GetEmployeeList, the PIN, badge and ID lookups,
 * AddEmployee, DeleteEmployee and ClearEmployeesCache read or change m_employees. Most other reads
 * return null, a new object from EntityService or a constant. Most writes return true or
 * EmployeeErrorType.None without keeping their argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using OpenNETCF.IoC;
using OpenNETCF.Net;
using OpenNETCF.Schedule;

using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;

namespace PC600.DAL.Services
{
    /// <summary>
    /// Answers come from m_employees, from EntityService factory calls, from DateTime.Now, or from
    /// constants written into the members themselves.
    /// </summary>
    public class MockDataService:IDataService
    {
        #region Services

        /// <summary>
        /// Factory for every entity this class builds, such as employees, departments, system info
        /// and log items. It is resolved once in the constructor and is read by GetSystemInfo and
        /// by each sample-data builder, so it must be set before PopulateSampleData runs.
        /// </summary>
        IEntityService EntityService { get; set; }

        #endregion
        /// <summary>
        /// The only mutable collection here, holding employees in insertion order. Lookups scan it
        /// from the front, and duplicates can exist because AddEmployee does not compare IDs, PINs
        /// or badges.
        /// </summary>
        List<IEmployee> m_employees;

        /// <summary>
        /// The order matters. EntityService is resolved first and the list is created second,
        /// because PopulateSampleData calls ClearEmployeesCache, which needs m_employees, and the
        /// builders, which need EntityService. Any exception from the sample-data build escapes
        /// this constructor.
        /// </summary>
        public MockDataService()
        {
            EntityService = RootWorkItem.Services.Get<IEntityService>();
            m_employees = new List<IEmployee>();
            //This sets up local sample data
            PopulateSampleData();
        }

        /// <summary>
        /// Reports success without sending or storing anything. The same holds for the
        /// UpdateSystemInfo overloads and UpdateSystemInfoNow below, so a later GetSystemInfo does
        /// not reflect the info passed here.
        /// </summary>
        public bool UpdateSystemInfoOnHostImmediate(ISystemInfo info)
        {
            return true;
        }

        /// <summary>
        /// Returns null, so callers that build an address from this result must handle a null
        /// value.
        /// </summary>
        public string GetWebServiceAddress()
        {
            return null;
        }

        /// <summary>
        /// The out value always says the terminal exists, and the return value always says no
        /// update is required.
        /// </summary>
        public bool UpdateRequired(out bool terminalExists)
        {
            terminalExists = true;
            return false;
        }

        public bool DoesTerminalExist()
        {
            return true;
        }

        /// <summary>
        /// Paired with DoesTerminalExist above: the terminal is reported as known and unchanged on
        /// every call.
        /// </summary>
        public bool TerminalUpdated()
        {
            return false;
        }

        /// <summary>
        /// ToArray copies the list into a new array, so callers can alter the array without
        /// affecting m_employees. The IEmployee objects themselves are shared, though, and edits to
        /// them show up in later lookups. An empty list yields an empty array, never null.
        /// </summary>
        public IEmployee[] GetEmployeeList()
        {
            return m_employees.ToArray();
        }

        /// <summary>
        /// Returns every employee whose PIN equals the argument by ordinal string equality, so any
        /// duplicates all come back. For example, "0002" against the sample data yields a
        /// one-element array holding employee 2. An unknown PIN yields an empty array rather than
        /// null.
        /// </summary>
        public IEmployee[] GetEmployeeByPIN(string pin)
        {
            return m_employees.FindAll(e => e.EmployeePIN == pin).ToArray();
        }

        /// <summary>
        /// Works like GetEmployeeByPIN but on BadgeNumber, using an exact, case-sensitive match.
        /// "EMP003" finds employee 3, while "emp003" finds nothing and gives an empty array.
        /// </summary>
        public IEmployee[] GetEmployeeByBadgeNumber(string badge)
        {
            return m_employees.FindAll(e => e.BadgeNumber == badge).ToArray();
        }

        /// <summary>
        /// Matches only on the numeric ID carried by the identifier and ignores its other parts.
        /// Returns the first hit in insertion order, or null when nothing matches.
        /// </summary>
        public IEmployee GetEmployeeByID(EntityIdentifier id)
        {
            return m_employees.FirstOrDefault(e => e.EmployeeID == id.ID);
        }

        /// <summary>
        /// Integer overload of the lookup above. Against the sample data, an argument of 5 returns
        /// employee 5, and 99 returns null.
        /// </summary>
        public IEmployee GetEmployeeByID(int id)
        {
            return m_employees.FirstOrDefault(e => e.EmployeeID == id);
        }

        /// <summary>
        /// Like most lookups below, this returns null rather than an empty array, so callers that
        /// iterate the result need a null check.
        /// </summary>
        public IAudioCue GetAudioCueByID(int id)
        {
            return null;
        }

        /// <summary>
        /// Benefits are not looked up here, even though employee 2's sample record carries one on
        /// its IEmployee object.
        /// </summary>
        public IEmployeeBenefit[] GetEmployeeBenefitsByID(EntityIdentifier id)
        {
            return null;
        }

        /// <summary>
        /// The inquiry argument is ignored, and the result is null as in the overload above.
        /// </summary>
        public IEmployeeBenefit[] GetEmployeeBenefitsByID(EntityIdentifier id, RealtimeEmployeeInquiry realTimeInfo)
        {
            return null;
        }

        /// <summary>
        /// Returns null even for employee 2, whose sample record carries ten punches. Those punches
        /// are reachable only through the IEmployee object's Punches property.
        /// </summary>
        public IPunch[] GetPunchesByID(EntityIdentifier id)
        {
            return null;
        }

        public IPunch[] GetPunchesByID(int id)
        {
            return null;
        }

        /// <summary>
        /// No punch is ever pending, because AddPunch keeps nothing and this returns null.
        /// </summary>
        public IPunch[] GetPendingPunches()
        {
            return null;
        }

        public IPunch[] GetPunchesByIDAndDate(EntityIdentifier id, DateTime selectedDate)
        {
            return null;
        }

        /// <summary>
        /// Employee 2's sample tip lives only on its IEmployee object; this lookup does not search
        /// m_employees.
        /// </summary>
        public ITip[] GetTipsByID(EntityIdentifier id)
        {
            return null;
        }

        /// <summary>
        /// Worked hours likewise exist only on the employee 2 object built in GetSampleEmployees,
        /// and this lookup returns null.
        /// </summary>
        public IWorkedHours GetWorkedHoursByID(EntityIdentifier id)
        {
            return null;
        }

        public IWorkedHours[] GetWorkedHours()
        {
            return null;
        }

        /// <summary>
        /// Accepts the item and returns true, storing nothing.
        /// </summary>
        public bool AddWorkedHour(IWorkedHours item)
        {
            return true;
        }

        /// <summary>
        /// The environment ID is ignored. The message ranges built in PopulateSampleData are not
        /// reachable from here.
        /// </summary>
        public IMessageRange[] GetMessageRangesByEnvironmentID(int environmentId)
        {
            return null;
        }

        public IEnvironmentMessageRange[] GetEnvironmentMessageRanges()
        {
            return null;
        }

        public IAudioCue[] GetAudioCues()
        {
            return null;
        }

        public IMessage[] GetMessageList()
        {
            return null;
        }

        /// <summary>
        /// Returns null for every employee and date, so lockout checks that rely on this result
        /// find nothing to enforce.
        /// </summary>
        public ILockout[] GetLockoutsByIDAndDay(EntityIdentifier id, DateTime date, bool ignoreDate)
        {
            return null;
        }

        public ISupervisorOverride[] GetSupervisorOverrides()
        {
            return null;
        }

        /// <summary>
        /// Both override-code overloads return null whatever ID is given.
        /// </summary>
        public ISupervisorOverrideCode[] GetSupervisorOverrideCodesByID(EntityIdentifier ID)
        {
            return null;
        }

        public ISupervisorOverrideCode[] GetSupervisorOverrideCodesByID(int ID)
        {
            return null;
        }

        public ITransactionType GetTransactionTypeByID(int ID)
        {
            return null;
        }

        /// <summary>
        /// Each call gets its result from EntityService.CreateSystemInfo, and nothing is cached in
        /// this class. The system info assembled in PopulateSampleData is not consulted.
        /// </summary>
        public ISystemInfo GetSystemInfo()
        {
            return EntityService.CreateSystemInfo();
        }

        /// <summary>
        /// The PullFromDB flag is ignored, and the result is obtained the same way as in the
        /// overload above.
        /// </summary>
        public ISystemInfo GetSystemInfo(bool PullFromDB)
        {
            return EntityService.CreateSystemInfo();
        }

        /// <summary>
        /// Returns true without storing the item. That is why GetEventLogItems below returns null
        /// even after PopulateSampleEvents has run.
        /// </summary>
        public bool AddEventLogItem(IEventLogItem eventItem)
        {
            return true;
        }

        public IEventLogItem[] GetEventLogItems()
        {
            return null;
        }

        /// <summary>
        /// Uses the local clock, so a caller comparing device time with this value sees almost no
        /// difference.
        /// </summary>
        public DateTime GetDatabaseServerDateTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Builds a snapshot stamped now with status ClockedOut, two null arguments and both flags
        /// false. The identifier is passed through unchanged, and the result is the same for any
        /// employee.
        /// </summary>
        public RealtimeEmployeeInquiry GetRealtimeEmployeeDetails(EntityIdentifier ID)
        {
            return new RealtimeEmployeeInquiry(ID, DateTime.Now, PunchStatus.ClockedOut, null, null, false, false);
        }

        public bool UpdateSystemInfo(ISystemInfo info)
        {
            return true;
        }

        public bool UpdateSystemInfo(ISystemInfo info, bool raiseChangeEvent)
        {
            return true;
        }

        public bool UpdateSystemInfoNow(ISystemInfo info)
        {
            return true;
        }

        /// <summary>
        /// No custom messages are returned, whatever the filters or the clock-created array passed
        /// in.
        /// </summary>
        public ICustomMessage[] GetCustomMessagesByID(EntityIdentifier id, bool hostCreatedOnly, ICustomMessage[] clockCreated)
        {
            return null;
        }

        public bool AddCustomMessage(ICustomMessage messages)
        {
            return true;
        }

        /// <summary>
        /// Fingerprint lookups return null for every argument, and the matching Add, Update and
        /// Delete members further down return true without storing anything.
        /// </summary>
        public IFingerprintTemplate GetFingerprintTemplateByEmployeeID(EntityIdentifier employeeID)
        {
            return null;
        }

        public IFingerprintTemplate GetFingerprintTemplateByFingerprintID(EntityIdentifier fingerprintID)
        {
            return null;
        }

        public IFingerprintTemplate GetFingerprintTemplateByFingerprintID(int fingerprintID)
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty array, so code that enumerates all FMDs must guard
        /// against null.
        /// </summary>
        public IFingerprintFMD[] GetAllFingerprintFMDs()
        {
            return null;
        }

        public IFingerprintFMD GetFingerprintFMDByEmployeeID(EntityIdentifier employeeID)
        {
            return null;
        }

        /// <summary>
        /// Both benefit-hours overloads return null instead of a formatted string.
        /// </summary>
        public string BenefitsTotalHoursForUser(EntityIdentifier ID)
        {
            return null;
        }

        public string BenefitsTotalHoursForUser(EntityIdentifier ID, RealtimeEmployeeInquiry realTimeInfo)
        {
            return null;
        }

        /// <summary>
        /// Reports a last punch two minutes before now; at 09:30:00 the result is 09:28:00. The
        /// value moves with the clock, so two calls a second apart differ by a second.
        /// </summary>
        public DateTime LastPunchForUser(EntityIdentifier ID)
        {
            return DateTime.Now.AddMinutes(-2);
        }

        /// <summary>
        /// Returns the same time as the overload above and sets the out direction to ClockedOut,
        /// which matches GetRealtimeEmployeeDetails and AddPunch.
        /// </summary>
        public DateTime LastPunchForUser(EntityIdentifier ID, out PunchStatus punchDirection, RealtimeEmployeeInquiry realTimeInfo)
        {
            punchDirection = PunchStatus.ClockedOut;
            return DateTime.Now.AddMinutes(-2);
        }

        /// <summary>
        /// Returns null, so tip text for display must be null-checked.
        /// </summary>
        public string TipsForUser(EntityIdentifier ID)
        {
            return null;
        }

        /// <summary>
        /// Every employee is reported with 42 hours. The overload below returns the same value and
        /// ignores the inquiry.
        /// </summary>
        public decimal WorkedHoursForUser(EntityIdentifier ID)
        {
            return 42;
        }

        public decimal WorkedHoursForUser(EntityIdentifier ID, RealtimeEmployeeInquiry realTimeInfo)
        {
            return 42;
        }

        /// <summary>
        /// Every employee may punch, because no lockout, status or department check is made.
        /// </summary>
        public bool EmployeeCanPunch(IEmployee employee)
        {
            return true;
        }

        /// <summary>
        /// Both ID generators return 0 on every call, so records created from them all receive the
        /// same ID.
        /// </summary>
        public int GetNextFingerprintID()
        {
            return 0;
        }

        public int GetNextEmployeeID()
        {
            return 0;
        }

        /// <summary>
        /// Appends the employee exactly as given. It does not check for a duplicate ID, PIN or
        /// badge, it ignores the supervisor, and it leaves badgeNumber and pinNumber as the caller
        /// passed them. A null employee is appended too, and later lookups would throw when their
        /// lambdas read its fields.
        /// </summary>
        public EmployeeErrorType AddEmployee(IEmployee employee, ISupervisedEmployee Supervisor, ref string badgeNumber, ref string pinNumber)
        {
            m_employees.Add(employee);
            return EmployeeErrorType.None;
        }

        /// <summary>
        /// PopulateSampleData uses this overload. It adds each item in enumeration order, so a null
        /// sequence throws NullReferenceException at the foreach before anything is added, and an
        /// empty one adds nothing. The result is None in every case.
        /// </summary>
        public EmployeeErrorType AddEmployee(IEnumerable<IEmployee> employees, ISupervisedEmployee Supervisor)
        {
            foreach (var item in employees)
            {
               m_employees.Add(item);
            }
            return EmployeeErrorType.None;
        }

        public bool AddOrUpdateCustomMessage(ICustomMessage customMessage)
        {
            return true;
        }

        /// <summary>
        /// Returns null, so callers must not dereference the registration punch without checking.
        /// </summary>
        public IPunch CreateRegistrationForEmployee(IEmployee employee, DateTime recordedOn, int supervisorOverrideID, TransactionTypes regType)
        {
            return null;
        }

        /// <summary>
        /// Reads punch.EmployeeID to build the reply, so a null punch throws. The punch itself is
        /// not stored, and the reply always says ClockedOut with the current time.
        /// </summary>
        public RealtimeEmployeeInquiry AddPunch(IPunch punch)
        {
            return new RealtimeEmployeeInquiry(punch.EmployeeID, DateTime.Now, PunchStatus.ClockedOut, null, null, false, false);
        }

        public bool AddSupervisedEmployee(ISupervisedEmployee item)
        {
            return true;
        }

        /// <summary>
        /// Both overloads return override ID 0 and record nothing.
        /// </summary>
        public int AddSupervisorOverride(IEmployee supervisor, IEmployee employee)
        {
            return 0;
        }

        public int AddSupervisorOverride(IEmployee supervisor, IEmployee employee, bool overrideNextPunch)
        {
            return 0;
        }

        public bool AddSupervisorOverrideCode(ISupervisorOverrideCode item)
        {
            return true;
        }

        /// <summary>
        /// Returns null instead of a new ITip, so the tip objects used in the sample data are made
        /// directly with EntityService.CreateTip.
        /// </summary>
        public ITip CreateTip(EntityIdentifier employeeID, decimal amount)
        {
            return null;
        }

        /// <summary>
        /// Fingerprint writes report success without keeping the data, so a later
        /// GetFingerprintTemplateByEmployeeID still returns null.
        /// </summary>
        public bool AddFingerprintTemplateRow(EntityIdentifier employeeID, int fingerprintID1, int fingerprintID2, byte[] fpData1, byte[] fpData2)
        {
            return true;
        }

        public bool AddFingerprintFMDRow(EntityIdentifier employeeID, int savedIndex, int fingerID, string fmdData)
        {
            return true;
        }

        public bool AddFingerprintFMDRow(EntityIdentifier employeeID, int savedIndex, int fingerID, string fmdData, DateTime StoredOn, Guid FingerGuid)
        {
            return true;
        }

        public bool DeleteFingerprintFMD(IFingerprintFMD fmd)
        {
            return true;
        }

        public bool UpdateFingerprintFMD(IFingerprintFMD fmd)
        {
            return true;
        }

        public bool UpdateFingerprintFMD(IFingerprintFMD fmd, bool UpdateStoredOn)
        {
            return true;
        }

        /// <summary>
        /// Returns null whatever the flag is, so server-side sync finds no templates to merge.
        /// </summary>
        public IFingerprintFMD[] FetchServerFingerPrintFMDs(bool IncludeAllTemplates)
        {
            return null;
        }

        public bool UpdateServerFingerPrintFMDs(DateTime SyncTime, IFingerprintFMD[] Fingers)
        {
            return true;
        }

        /// <summary>
        /// Does nothing; neither time passed in is kept.
        /// </summary>
        public void CompleteSyncOperation(DateTime UpdateTime, DateTime LastSync)
        {
        }

        /// <summary>
        /// Returns true without finding or changing any punch.
        /// </summary>
        public bool UpdatePunchSentDate(Guid PunchGuid, DateTime SentDateTime)
        {
            return true;
        }

        /// <summary>
        /// Both AddTip overloads and UpdateTip and DeleteTip return true without changing any
        /// employee's Tips array.
        /// </summary>
        public bool AddTip(EntityIdentifier employeeID, decimal amount)
        {
            return true;
        }

        public bool AddTip(ITip tip)
        {
            return true;
        }

        public bool UpdateTip(ITip tip)
        {
            return true;
        }

        public bool DeleteTip(EntityIdentifier employeeid)
        {
            return true;
        }

        public bool DeletePunch(IPunch punch)
        {
            return true;
        }

        /// <summary>
        /// Company writes succeed without effect, and GetCompany below returns null, so the company
        /// built in PopulateSampleData cannot be read back.
        /// </summary>
        public bool AddCompany(ICompany company)
        {
            return true;
        }

        public bool UpdateCompany(ICompany company)
        {
            return true;
        }

        public ICompany GetCompany()
        {
            return null;
        }

        public bool UpdateOrDeleteCustomMessage(ICustomMessage customMessage, int newValue)
        {
            return true;
        }

        /// <summary>
        /// Returns None without replacing anything in m_employees. Because lookups hand out the
        /// stored objects, callers that edit an employee in place already see the edit.
        /// </summary>
        public EmployeeErrorType UpdateEmployee(IEmployee employee)
        {
            return EmployeeErrorType.None;
        }

        /// <summary>
        /// Removes only the first employee with that numeric ID, so any later duplicates stay.
        /// Returns true whether or not a match existed, so a true result does not prove anything
        /// was deleted.
        /// </summary>
        public bool DeleteEmployee(EntityIdentifier id)
        {
            var item = m_employees.FirstOrDefault(emp => emp.EmployeeID == id.ID);
            if (item != null)
            {
                m_employees.Remove(item);
            }
            return true;
        }

        /// <summary>
        /// Employee-type reads return null, and the add, update and delete members return true, so
        /// no type set through them is kept.
        /// </summary>
        public IEmployeeType[] GetEmployeeTypesByID(int employeeTypeId)
        {
            return null;
        }

        public bool AddEmployeeType(IEmployeeType type)
        {
            return true;
        }

        public bool UpdateEmployeeType(IEmployeeType type)
        {
            return true;
        }

        public bool DeleteEmployeeType(int id)
        {
            return true;
        }

        /// <summary>
        /// Returns null, so the departments passed to AddDepartment in PopulateSampleDepartments do
        /// not appear here.
        /// </summary>
        public IDepartment[] GetDepartmentsByID(int departmentId)
        {
            return null;
        }

        public bool AddDepartment(IDepartment record)
        {
            return true;
        }

        public bool UpdateDepartment(IDepartment record)
        {
            return true;
        }

        public bool DeleteDepartment(int departmentId)
        {
            return true;
        }

        public bool UpdateAudioCue(IAudioCue cue)
        {
            return true;
        }

        public bool DeleteAudioCue(int id)
        {
            return true;
        }

        /// <summary>
        /// Audio cue lookups return null even for IDs 1 and 2, which the sample cues use.
        /// </summary>
        public IAudioCue[] GetAudioCuesByID(int id)
        {
            return null;
        }

        public bool AddAudioCue(IAudioCue cue)
        {
            return true;
        }

        /// <summary>
        /// Benefit lookups return null, and the related writes just return true.
        /// </summary>
        public IBenefit[] GetBenefitsByID(int benefitID)
        {
            return null;
        }

        public bool AddBenefit(IBenefit benefit)
        {
            return true;
        }

        public bool DeleteBenefit(int benefitID)
        {
            return true;
        }

        public bool UpdateBenefit(IBenefit benefit)
        {
            return true;
        }

        /// <summary>
        /// Returns null even for the transaction types 0 to 2 that PopulateSampleData builds.
        /// </summary>
        public ITransactionType[] GetTransactionTypesByID(int transactionTypeId)
        {
            return null;
        }

        public bool AddTransactionType(ITransactionType record)
        {
            return true;
        }

        public bool UpdateTransactionType(ITransactionType record)
        {
            return true;
        }


        public bool DeleteTransactionType(int transactionTypeId)
        {
            return true;
        }

        /// <summary>
        /// Pay class reads return null and writes return true; no pay class data is held.
        /// </summary>
        public IPayClass[] GetPayClassesByID(int id)
        {
            return null;
        }

        public bool AddPayClass(IPayClass record)
        {
            return true;
        }

        public bool UpdatePayClass(IPayClass record)
        {
            return true;
        }

        public bool DeletePayClass(int payClassId)
        {
            return true;
        }

        public bool UpdateDayOfWeek(IDayOfWeek record)
        {
            return true;
        }

        public bool DeleteDayOfWeek(int id)
        {
            return true;
        }

        public bool AddDayOfWeek(IDayOfWeek dayOfWeek)
        {
            return true;
        }

        /// <summary>
        /// Returns null, so the seven day-of-week objects built in PopulateSampleData cannot be
        /// read back.
        /// </summary>
        public IDayOfWeek[] GetDaysOfWeekByID(int id)
        {
            return null;
        }

        public bool DeleteCustomMessage(EntityIdentifier id)
        {
            return true;
        }

        public bool AddMessage(IMessage msg)
        {
            return true;
        }

        public bool AddMessageRange(IMessageRange item)
        {
            return true;
        }

        public bool UpdateMessage(IMessage msg)
        {
            return true;
        }

        public bool DeleteMessage(int id)
        {
            return true;
        }

        /// <summary>
        /// Returns null even though the sample employees reference regular and supervisor class
        /// objects.
        /// </summary>
        public IEmployeeClass[] GetEmployeeClasses()
        {
            return null;
        }

        public bool AddEmployeeClass(IEmployeeClass employeeClass)
        {
            return true;
        }

        public bool AddEmployeeBenefits(IEmployeeBenefit[] benefits)
        {
            return true;
        }

        public bool UpdateEmployeeClass(IEmployeeClass employeeClass)
        {
            return true;
        }

        public bool DeleteEmployeeClass(EmployeeClassification employeeClassId)
        {
            return true;
        }

        /// <summary>
        /// Returns null for every employee, including employees 16 and 2, which
        /// PopulateSampleDepartments grants allowed departments.
        /// </summary>
        public IDepartment[] GetDepartmentsForEmployee(IEmployee employee)
        {
            return null;
        }

        public IEmployeeAllowedDepartment[] GetEmployeeAllowedDepartments()
        {
            return null;
        }

        public bool AddEmployeeAllowedDepartment(IEmployeeAllowedDepartment item)
        {
            return true;
        }

        public bool DeleteEmployeeAllowedDepartment(int employeeId, int departmentId)
        {
            return true;
        }

        /// <summary>
        /// The punch is not changed, and the connection flag has no effect.
        /// </summary>
        public bool UpdatePunch(IPunch punch, bool useNewConnection)
        {
            return true;
        }

        /// <summary>
        /// Culture, time zone and time format updates report success without storing anything.
        /// </summary>
        public bool UpdateDatabaseSystemCulture(System.Globalization.CultureInfo culture)
        {
            return true;
        }

        /// <summary>
        /// Auto-property with no extra logic. It starts false and holds only what callers set.
        /// </summary>
        public bool DSTModeEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at the enum's default value until a caller sets it.
        /// </summary>
        public TimeSource TimeSource
        {
            get;
            set;
        }

        public bool UpdateDatabaseTimeZone(string tzDisplay)
        {
            return true;
        }

        public bool UpdateDatabaseTimeFormat(ClockType clockType)
        {
            return true;
        }

        public bool UpdateLockout(ILockout lockout)
        {
            return true;
        }

        public bool AddLockout(ILockout lockout)
        {
            return true;
        }

        /// <summary>
        /// Returns null, so lockouts added through AddLockout cannot be read back.
        /// </summary>
        public ILockout[] GetLockoutsByID(int lockoutId)
        {
            return null;
        }

        public bool UpdateEnvironment(IEnvironment environment)
        {
            return true;
        }

        public bool DeleteEnvironment(int id)
        {
            return true;
        }

        public bool AddEnvironment(IEnvironment lockout)
        {
            return true;
        }

        public bool AddEnvironmentMessageRange(IEnvironmentMessageRange environmentMsgRange)
        {
            return true;
        }

        /// <summary>
        /// Returns null, so environment 1 used by employees 2 and 9 is reachable only through those
        /// employee objects.
        /// </summary>
        public IEnvironment[] GetEnvironmentsByID(int environmentId)
        {
            return null;
        }

        /// <summary>
        /// Overload that takes a Padarn table; like the other UpdateSystemInfo overloads, it keeps
        /// nothing.
        /// </summary>
        public bool UpdateSystemInfo(Padarn.TableData data)
        {
            return true;
        }

        /// <summary>
        /// Metrics are accepted and dropped, and the result is true.
        /// </summary>
        public bool LogMetrics(int networkDisconnections, bool usingWifi, int uiTransitions)
        {
            return true;
        }

        /// <summary>
        /// The cache operations from here on do nothing, except ClearEmployeesCache, which empties
        /// m_employees.
        /// </summary>
        public void RebuildAllCaches()
        {
            return;
        }

        public void ClearAllCaches()
        {
            return;
        }

        public void ClearAudioCuesCache()
        {
            return;
        }

        public void ClearBenefitCache()
        {
            return;
        }

        public void ClearCompanyCache()
        {
            return;
        }

        public void ClearDayOfWeekCache()
        {
            return;
        }

        public void ClearDepartmentCache()
        {
            return;
        }

        public void ClearEmployeeClassCache()
        {
            return;
        }

        public void ClearEmployeeTypeCache()
        {
            return;
        }

        public void ClearEnvironmentsCache()
        {
            return;
        }

        public void ClearMessagesCache()
        {
            return;
        }

        public void ClearMessageRangesCache()
        {
            return;
        }

        public void ClearPayClassesCache()
        {
            return;
        }

        public void ClearPunchesCache()
        {
            return;
        }

        public void ClearTransactionTypesCache()
        {
            return;
        }

        public void ClearSupervisedEmployeesCache()
        {
            return;
        }

        public void ClearSupervisorOverrideCodesCache()
        {
            return;
        }

        public void ClearSystemInfoCache()
        {
            return;
        }

        public void ClearEmployeeAllowedDepartmentsCache()
        {
            return;
        }

        public void ClearCustomMessagesCache()
        {
            return;
        }

        public void ClearEmployeeBenefitsCache()
        {
            return;
        }

        /// <summary>
        /// The only clear that changes state. PopulateSampleData calls it first, so rebuilding the
        /// sample data replaces the sixteen employees instead of doubling them to thirty-two.
        /// Called on its own, it leaves every employee lookup empty until employees are added
        /// again.
        /// </summary>
        public void ClearEmployeesCache()
        {
            m_employees.Clear();
        }

        public void ClearEnvironmentMessageRangesCache()
        {
            return;
        }

        public void ClearLockoutsCache()
        {
            return;
        }

        public void ClearWorkedHoursCache()
        {
            return;
        }

        /// <summary>
        /// Does nothing, so m_employees keeps its current contents. Calling PopulateSampleData
        /// restores the sample set.
        /// </summary>
        public void RevertDatabaseToFactoryState()
        {
            return;
        }

        /// <summary>
        /// Both connectivity checks and TestHostedMode report success without attempting a
        /// connection.
        /// </summary>
        public bool WCFCanConnect()
        {
            return true;
        }

        public bool WCFCanConnect(bool CheckLiveSyncMode)
        {
            return true;
        }

        public bool TestHostedMode()
        {
            return true;
        }

        /// <summary>
        /// Replacement calls return true without touching the employee objects in m_employees.
        /// </summary>
        public bool ReplaceEmployeeBenefitsForUser(EntityIdentifier ID, IEmployeeBenefit[] benefits)
        {
            return true;
        }

        public bool ReplaceWorkedHoursForUser(EntityIdentifier ID, IWorkedHours workedHours)
        {
            return true;
        }

        /// <summary>
        /// Returns true without storing the info, so GetSystemInfo still builds a new object from
        /// EntityService.
        /// </summary>
        public bool CreateSystemInfo(ISystemInfo info)
        {
            return true;
        }

        /// <summary>
        /// Returns null even for transaction IDs 1 to 10, which employee 2's sample punches carry.
        /// </summary>
        public IPunch GetPunchByTransactionId(int transactionId)
        {
            return null;
        }

        public void UpdateVersionNumber()
        {
            return;
        }

        /// <summary>
        /// Schedule calls accept their input and return true. GetSchedule returns null, so a
        /// schedule set here is not read back.
        /// </summary>
        public bool SetSchedule(RecurringEvent[] events)
        {
            return true;
        }

        public bool AddScheduleEvent(RecurringEvent @event)
        {
            return true;
        }

        public RecurringEvent[] GetSchedule()
        {
            return null;
        }

        public bool DeleteScheduleEvent(Guid eventID)
        {
            return true;
        }

        public bool SetScheduleDuration(int durationMs)
        {
            return true;
        }

        /// <summary>
        /// Both supervised-employee reads return null, even for a supervisor such as employee 1.
        /// </summary>
        public ISupervisedEmployee[] GetAllSupervisedEmployees()
        {
            return null;
        }

        public Guid[] GetSupervisedEmployees(Guid SupervisorId)
        {
            return null;
        }

        /// <summary>
        /// Recovery is never requested, and the two RecoverTerminal overloads below do nothing.
        /// </summary>
        public bool NeedRecoverTerminal()
        {
            return false;
        }

        public void RecoverTerminal()
        {
        }

        public void RecoverTerminal(IPunch[] AllPunches)
        {
        }

        /// <summary>
        /// Returns null, so the punches held on employee 2's object are not gathered here.
        /// </summary>
        public IPunch[] GetAllPunches()
        {
            return null;
        }

        #region Sample Data

        /// <summary>
        /// Loads a picture for the employee if one exists on disk. The folders are tried in array
        /// order, and the first one that exists is used even if it lacks the file. Any exception,
        /// whether from the file system or from Bitmap, is swallowed and leaves Picture as it was.
        /// </summary>
        void PopulateSampleEmployeeImage(IEmployee employee)
        {
            var imageFolders = new string[] { "\\FlashDisk\\pics", "\\Hard Disk\\pics" };

            try
            {
                // find an image folder
                string folder = null;
                foreach (var item in imageFolders)
                {
                    if (System.IO.Directory.Exists(item))
                    {
                        folder = item;
                        break;
                    }
                }

                // No folder was found, so the method returns quietly with Picture untouched.
                if (folder == null) return;
                
                // form the filename
                string filename;
                // '\0' is treated as having no middle initial. Among the sample employees, only 6,
                // 9 and 11 set one. First, 'M' and Last give First_M_Last.png, while First and
                // Last alone give First_Last.png.
                if (employee.MiddleInitial == '\0')
                {
                    filename = string.Format("{0}_{1}.png", employee.FirstName, employee.LastName);
                }
                else
                {
                    filename = string.Format("{0}_{1}_{2}.png", employee.FirstName, employee.MiddleInitial, employee.LastName);
                }
                // Path.Combine adds the separator between the folder and the file name.
                filename = System.IO.Path.Combine(folder, filename);

                // if that file doesn't exist, we're out of luck
                if (!System.IO.File.Exists(filename)) return;

                // This line runs only when the file exists, and the new Bitmap becomes the
                // employee's Picture.
                var image = new System.Drawing.Bitmap(filename);
                employee.Picture = image;
                
            }
            catch {}
        }

        /// <summary>
        /// Builds the sixteen sample employees with IDs 1 to 16 and PINs 0001 to 0016, accepting
        /// badge or PIN. Employee 1 is the only one in the supervisor class. Employee 2 carries the
        /// fullest record, and employees 1, 2 and 16 try to load pictures. The list is returned as
        /// a new array in ID order.
        /// </summary>
        IEmployee[] GetSampleEmployees()
        {
            var regularClass = EntityService.RegularClass;
            var superClass = EntityService.SupervisorClass;

            // If the entity service has no regular class, a local one is made and classified None.
            if (regularClass == null)
            {
                regularClass = EntityService.CreateEmployeeClass();
                regularClass.EmployeeClassID = EmployeeClassification.None;
                regularClass.EmployeeClassName = "Normal Employee";
            }

            // If the entity service has no supervisor class, a local one is made and classified
            // Supervisor, for employee 1.
            if (superClass == null)
            {
                superClass = EntityService.CreateEmployeeClass();
                superClass.EmployeeClassID = EmployeeClassification.Supervisor;
                superClass.EmployeeClassName = "Supervisor";
            }
            // One employee type and eight departments, with IDs 1 to 8 named A to H, are shared by
            // reference among the employees below. Changing one department object therefore
            // changes it for every employee that holds it.
            var employeeType = EntityService.CreateEmployeeType();
            var deptA = EntityService.CreateDepartment();
            var deptB = EntityService.CreateDepartment();
            var deptC = EntityService.CreateDepartment();
            var deptD = EntityService.CreateDepartment();
            var deptE = EntityService.CreateDepartment();
            var deptF = EntityService.CreateDepartment();
            var deptG = EntityService.CreateDepartment();
            var deptH = EntityService.CreateDepartment();

            employeeType.EmployeeTypeID = 1;
            employeeType.EmployeeTypeName = "Full Time";

            deptA.DepartmentID = 1;
            deptA.DepartmentName = "Department A";

            deptB.DepartmentID = 2;
            deptB.DepartmentName = "Department B";

            deptC.DepartmentID = 3;
            deptC.DepartmentName = "Department C";

            deptD.DepartmentID = 4;
            deptD.DepartmentName = "Department D";

            deptE.DepartmentID = 5;
            deptE.DepartmentName = "Department E";

            deptF.DepartmentID = 6;
            deptF.DepartmentName = "Department F";

            deptG.DepartmentID = 7;
            deptG.DepartmentName = "Department G";

            deptH.DepartmentID = 8;
            deptH.DepartmentName = "Department H";

            List<IEmployee> rtn = new List<IEmployee>();

            // Employee 1 is the supervisor, placed in department A.
            var emp1 = EntityService.CreateEmployee();
            emp1.EmployeeID = 1;
            emp1.FirstName = "George";
            emp1.LastName = "Washington";
            emp1.BadgeNumber = "0009296082";
            emp1.EmployeePIN = "0001";
            emp1.EmployeeClass = superClass;
            emp1.Department = deptA;
            emp1.EmployeeStatus = EmployeeStatus.Active;
            emp1.EmployeeType = employeeType;
            emp1.AllowAccess = true;
            PopulateSampleEmployeeImage(emp1);
            emp1.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp1);


            // Employee 2 receives the most linked data: an environment, a benefit, a tip, worked
            // hours and ten punches.
            var emp2 = EntityService.CreateEmployee();
            emp2.EmployeeID = 2;
            emp2.FirstName = "John";
            emp2.LastName = "Adams";
            emp2.BadgeNumber = "EMP002";
            emp2.EmployeePIN = "0002";
            emp2.EmployeeClass = regularClass;
            emp2.Department = deptA;
            emp2.EmployeeStatus = EmployeeStatus.Active;
            emp2.EmployeeType = employeeType;
            PopulateSampleEmployeeImage(emp2);

            // Environment 1 has UseRanges set to false and InAudioCueID 1, which matches the first
            // audio cue built in PopulateSampleData. Employee 9 gets a separate object with the
            // same EnvironmentID.
            var emp2Env = EntityService.CreateEnvironment();
            emp2Env.EnvironmentID = 1;
            emp2Env.UseRanges = false;
            emp2Env.InMessage = "Environment Message";
            emp2Env.InAudioCueID = 1;
            emp2Env.LanguageCultureName = "en-us";
            emp2.Environment = emp2Env;

            // The benefit record has allowed 1, balance 31.4 and taken 0. It points to a benefit
            // with ID 2, the same ID as benefit2 in PopulateSampleData.
            var emp2Benefit = EntityService.CreateEmployeeBenefit();
            emp2Benefit.Allowed = 1m;
            emp2Benefit.AsOf = DateTime.Now;
            emp2Benefit.Balance = 31.4m;
            var emp2Benefit2 = EntityService.CreateBenefit();
            emp2Benefit2.BenefitID = 2;
            emp2Benefit.Benefit = emp2Benefit2;
            emp2Benefit.EmployeeID = emp2.EmployeeID;
            emp2Benefit.Taken = 0m;
            // The tip and the punches take the employee through GetID(), whereas the benefit and
            // the worked hours copy the integer EmployeeID.
            var emp2Tip = EntityService.CreateTip();
            emp2Tip.Amount = 40.1m;
            emp2Tip.EmployeeID = emp2.GetID();
            emp2Tip.RecordedOn = DateTime.Now;
            emp2Tip.TipCode = 3;
            emp2Tip.TransactionID = 0;
            emp2Tip.UploadedOn = DateTime.Now;
            // The worked hours are 14.2 for the last period and 9.0 for this one, stamped now.
            var emp2WorkedHour = EntityService.CreateWorkedHour();
            emp2WorkedHour.AsOf = DateTime.Now;
            emp2WorkedHour.EmployeeID = emp2.EmployeeID;
            emp2WorkedHour.HoursLastPeriod = 14.2m;
            emp2WorkedHour.HoursThisPeriod = 9.0m;
            emp2.Benefits = new IEmployeeBenefit[] { emp2Benefit };
            emp2.Tips = new ITip[] { emp2Tip };
            emp2.WorkedHours = emp2WorkedHour;
            // Ten punches get TransactionID i + 1, so the IDs run from 1 to 10. Each punch gets
            // its own new department object rather than deptA, with the same ID 1 and name. A
            // reference comparison with deptA therefore fails while an ID comparison matches.
            // Every punch has transaction type 0, shown as Punch, and RecordedOn is read inside
            // the loop, so the times are nearly equal.
            IPunch[] ePunches = new IPunch[10];
            for (int i = 0; i < 10; ++i)
            {
                var ePunch = EntityService.CreatePunch();
                var eDept = EntityService.CreateDepartment();
                eDept.DepartmentID = 1;
                eDept.DepartmentName = "Department A";
                ePunch.Department = eDept;
                ePunch.DSTSinceLastPunch = false;
                ePunch.EmployeeID = emp2.GetID();
                ePunch.RecordedOn = DateTime.Now;
                ePunch.SupervisorOverrideID = 0;
                ePunch.TransactionID = i + 1;
                ePunch.TransactionType = EntityService.CreateTransactionType();
                ePunch.TransactionType.TransactionTypeID = 0;
                ePunch.TransactionType.TransactionTypeDisplay = "Punch";
                ePunch.UploadedOn = DateTime.Now;
                ePunch.VerifiedDirection = 0;
                ePunches[i] = ePunch;
            }
            emp2.Punches = ePunches;
            emp2.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp2);


            // Employees 3 to 9 each go to their own department, B through H, and employees 10 to
            // 16 all go to department A.
            var emp3 = EntityService.CreateEmployee();
            emp3.EmployeeID = 3;
            emp3.FirstName = "Thomas";
            emp3.LastName = "Jefferson";
            emp3.BadgeNumber = "EMP003";
            emp3.EmployeePIN = "0003";
            emp3.EmployeeClass = regularClass;
            emp3.Department = deptB;
            emp3.EmployeeStatus = EmployeeStatus.Active;
            emp3.EmployeeType = employeeType;
            emp3.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp3);

            var emp4 = EntityService.CreateEmployee();
            emp4.EmployeeID = 4;
            emp4.FirstName = "James";
            emp4.LastName = "Madison";
            emp4.BadgeNumber = "EMP004";
            emp4.EmployeePIN = "0004";
            emp4.EmployeeClass = regularClass;
            emp4.Department = deptC;
            emp4.EmployeeStatus = EmployeeStatus.Active;
            emp4.EmployeeType = employeeType;
            emp4.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp4);

            var emp5 = EntityService.CreateEmployee();
            emp5.EmployeeID = 5;
            emp5.FirstName = "James";
            emp5.LastName = "Monroe";
            emp5.BadgeNumber = "EMP005";
            emp5.EmployeePIN = "0005";
            emp5.EmployeeClass = regularClass;
            emp5.Department = deptD;
            emp5.EmployeeStatus = EmployeeStatus.Active;
            emp5.EmployeeType = employeeType;
            emp5.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp5);

            // Employee 6 shares first and last name with employee 2 and differs only by the middle
            // initial, so its picture file name includes the initial.
            var emp6 = EntityService.CreateEmployee();
            emp6.EmployeeID = 6;
            emp6.FirstName = "John";
            emp6.MiddleInitial = 'Q';
            emp6.LastName = "Adams";
            emp6.BadgeNumber = "EMP006";
            emp6.EmployeePIN = "0006";
            emp6.EmployeeClass = regularClass;
            emp6.Department = deptE;
            emp6.EmployeeStatus = EmployeeStatus.Active;
            emp6.EmployeeType = employeeType;
            emp6.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp6);

            var emp7 = EntityService.CreateEmployee();
            emp7.EmployeeID = 7;
            emp7.FirstName = "Andrew";
            emp7.LastName = "Jackson";
            emp7.BadgeNumber = "EMP007";
            emp7.EmployeePIN = "0007";
            emp7.EmployeeClass = regularClass;
            emp7.Department = deptF;
            emp7.EmployeeStatus = EmployeeStatus.Active;
            emp7.EmployeeType = employeeType;
            emp7.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp7);

            var emp8 = EntityService.CreateEmployee();
            emp8.EmployeeID = 8;
            emp8.FirstName = "Martin";
            emp8.LastName = "Van Buren";
            emp8.BadgeNumber = "EMP008";
            emp8.EmployeePIN = "0008";
            emp8.EmployeeClass = regularClass;
            emp8.Department = deptG;
            emp8.EmployeeStatus = EmployeeStatus.Active;
            emp8.EmployeeType = employeeType;
            emp8.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp8);

            // Employee 9's environment also has ID 1, but it has a different InMessage and no
            // LanguageCultureName.
            var emp9 = EntityService.CreateEmployee();
            emp9.EmployeeID = 9;
            emp9.FirstName = "William";
            emp9.MiddleInitial = 'H';
            emp9.LastName = "Harrison";
            emp9.BadgeNumber = "EMP009";
            emp9.EmployeePIN = "0009";
            emp9.EmployeeClass = regularClass;
            emp9.Department = deptH;
            emp9.EmployeeStatus = EmployeeStatus.Active;
            emp9.EmployeeType = employeeType;
            var emp9Env = EntityService.CreateEnvironment();
            emp9Env.EnvironmentID = 1;
            emp9Env.UseRanges = false;
            emp9Env.InMessage = "Global Message";
            emp9Env.InAudioCueID = 1;
            emp9.Environment = emp9Env;
            emp9.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp9);

            var emp10 = EntityService.CreateEmployee();
            emp10.EmployeeID = 10;
            emp10.FirstName = "John";
            emp10.LastName = "Tyler";
            emp10.BadgeNumber = "EMP010";
            emp10.EmployeePIN = "0010";
            emp10.EmployeeClass = regularClass;
            emp10.Department = deptA;
            emp10.EmployeeStatus = EmployeeStatus.Active;
            emp10.EmployeeType = employeeType;
            emp10.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp10);

            var emp11 = EntityService.CreateEmployee();
            emp11.EmployeeID = 11;
            emp11.FirstName = "James";
            emp11.MiddleInitial = 'K';
            emp11.LastName = "Polk";
            emp11.BadgeNumber = "EMP011";
            emp11.EmployeePIN = "0011";
            emp11.EmployeeClass = regularClass;
            emp11.Department = deptA;
            emp11.EmployeeStatus = EmployeeStatus.Active;
            emp11.EmployeeType = employeeType;
            emp11.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp11);

            var emp12 = EntityService.CreateEmployee();
            emp12.EmployeeID = 12;
            emp12.FirstName = "Zachary";
            emp12.LastName = "Taylor";
            emp12.BadgeNumber = "EMP012";
            emp12.EmployeePIN = "0012";
            emp12.EmployeeClass = regularClass;
            emp12.Department = deptA;
            emp12.EmployeeStatus = EmployeeStatus.Active;
            emp12.EmployeeType = employeeType;
            emp12.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp12);

            var emp13 = EntityService.CreateEmployee();
            emp13.EmployeeID = 13;
            emp13.FirstName = "Millard";
            emp13.LastName = "Filmore";
            emp13.BadgeNumber = "EMP013";
            emp13.EmployeePIN = "0013";
            emp13.EmployeeClass = regularClass;
            emp13.Department = deptA;
            emp13.EmployeeStatus = EmployeeStatus.Active;
            emp13.EmployeeType = employeeType;
            emp13.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp13);

            var emp14 = EntityService.CreateEmployee();
            emp14.EmployeeID = 14;
            emp14.FirstName = "Franklin";
            emp14.LastName = "Pierce";
            emp14.BadgeNumber = "EMP014";
            emp14.EmployeePIN = "0014";
            emp14.EmployeeClass = regularClass;
            emp14.Department = deptA;
            emp14.EmployeeStatus = EmployeeStatus.Active;
            emp14.EmployeeType = employeeType;
            emp14.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp14);

            var emp15 = EntityService.CreateEmployee();
            emp15.EmployeeID = 15;
            emp15.FirstName = "James";
            emp15.LastName = "Buchanan";
            emp15.BadgeNumber = "EMP015";
            emp15.EmployeePIN = "0015";
            emp15.EmployeeClass = regularClass;
            emp15.Department = deptA;
            emp15.EmployeeStatus = EmployeeStatus.Active;
            emp15.EmployeeType = employeeType;
            emp15.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp15);

            // Employee 16 is the one granted four allowed departments in
            // PopulateSampleDepartments. Its picture is loaded before the class and department are
            // set, which does not matter because only the name fields are read.
            var emp16 = EntityService.CreateEmployee();
            emp16.EmployeeID = 16;
            emp16.FirstName = "Abraham";
            emp16.LastName = "Lincoln";
            emp16.BadgeNumber = "EMP016";
            emp16.EmployeePIN = "0016";
            PopulateSampleEmployeeImage(emp16);
            emp16.EmployeeClass = regularClass;
            emp16.Department = deptA;
            emp16.EmployeeStatus = EmployeeStatus.Active;
            emp16.EmployeeType = employeeType;
            emp16.SupportedUserValidationTypes = UserValidationTypes.Badge | UserValidationTypes.PIN;
            rtn.Add(emp16);

            return rtn.ToArray();
        }

        /// <summary>
        /// Empty; message objects are built inline in PopulateSampleData instead.
        /// </summary>
        void PopulateSampleMessages()
        {
        }

        /// <summary>
        /// Empty; benefit2 is built inline in PopulateSampleData instead.
        /// </summary>
        void PopulateSampleBenefits()
        {
        }

        /// <summary>
        /// Creates four departments with IDs 1 to 4, then grants employee 16 all four and employee
        /// 2 departments 2 and 4. AddDepartment and AddEmployeeAllowedDepartment in this class
        /// return true and keep nothing, so the later reads still return null. Here ID 3 is named
        /// Department B, whereas GetSampleEmployees gives that name to ID 2.
        /// </summary>
        void PopulateSampleDepartments()
        {
            // dept is reassigned to a new object each time, so each Add call receives a separate
            // department.
            var dept = EntityService.CreateDepartment();
            dept.DepartmentID = 1;
            dept.DepartmentName = "Department A";
            AddDepartment(dept);

            dept = EntityService.CreateDepartment();
            dept.DepartmentID = 2;
            dept.DepartmentName = "Department Aa";
            AddDepartment(dept);

            dept = EntityService.CreateDepartment();
            dept.DepartmentID = 3;
            dept.DepartmentName = "Department B";
            AddDepartment(dept);

            dept = EntityService.CreateDepartment();
            dept.DepartmentID = 4;
            dept.DepartmentName = "Department C";
            AddDepartment(dept);

            var eAllowedDept = EntityService.CreateEmployeeAllowedDepartment();
            eAllowedDept.EmployeeID = 16;
            eAllowedDept.DepartmentID = 1;
            AddEmployeeAllowedDepartment(eAllowedDept);
            
            eAllowedDept = EntityService.CreateEmployeeAllowedDepartment();
            eAllowedDept.EmployeeID = 16;
            eAllowedDept.DepartmentID = 2;
            AddEmployeeAllowedDepartment(eAllowedDept);
            
            eAllowedDept = EntityService.CreateEmployeeAllowedDepartment();
            eAllowedDept.EmployeeID = 16;
            eAllowedDept.DepartmentID = 3;
            AddEmployeeAllowedDepartment(eAllowedDept);
            
            eAllowedDept = EntityService.CreateEmployeeAllowedDepartment();
            eAllowedDept.EmployeeID = 16;
            eAllowedDept.DepartmentID = 4;
            AddEmployeeAllowedDepartment(eAllowedDept);

            eAllowedDept = EntityService.CreateEmployeeAllowedDepartment();
            eAllowedDept.EmployeeID = 2;
            eAllowedDept.DepartmentID = 2;
            AddEmployeeAllowedDepartment(eAllowedDept);

            eAllowedDept = EntityService.CreateEmployeeAllowedDepartment();
            eAllowedDept.EmployeeID = 2;
            eAllowedDept.DepartmentID = 4;
            AddEmployeeAllowedDepartment(eAllowedDept);
        }

        /// <summary>
        /// Creates four event items with IDs 1 to 4: one Error, one Warn and two Info. Each is
        /// timestamped now and passed to AddEventLogItem, which returns true and keeps nothing.
        /// </summary>
        void PopulateSampleEvents()
        {
            var eventItem = EntityService.CreateEventLogItem();
            eventItem.EventDetail = "This is an error event item";
            eventItem.EventTime = DateTime.Now;
            eventItem.EventType = LogZone.Error;
            eventItem.ID = 1;
            AddEventLogItem(eventItem);

            eventItem = EntityService.CreateEventLogItem();
            eventItem.EventDetail = "This is a warning event item";
            eventItem.EventTime = DateTime.Now;
            eventItem.EventType = LogZone.Warn;
            eventItem.ID = 2;
            AddEventLogItem(eventItem);

            eventItem = EntityService.CreateEventLogItem();
            eventItem.EventDetail = "This is an info event item";
            eventItem.EventTime = DateTime.Now;
            eventItem.EventType = LogZone.Info;
            eventItem.ID = 3;
            AddEventLogItem(eventItem);
            
            eventItem = EntityService.CreateEventLogItem();
            eventItem.EventDetail = "This is another info event item";
            eventItem.EventTime = DateTime.Now;
            eventItem.EventType = LogZone.Info;
            eventItem.ID = 4;
            AddEventLogItem(eventItem);
        }

        /// <summary>
        /// Rebuilds the sample set. The constructor calls it, and because it is public a caller can
        /// run it again to restore the sixteen employees. The steps are: clear employees, add the
        /// sample employees, run the message, benefit, department and event builders, then build
        /// further entities in a try block. Anything thrown there is rethrown after the employees
        /// are already stored.
        /// </summary>
        public void PopulateSampleData()
        {
            // Clearing first makes the call repeatable: a second run ends with 16 employees, not
            // 32.
            ClearEmployeesCache();
            
            #region Employees

            // The supervisor argument is null, which AddEmployee ignores.
            AddEmployee(GetSampleEmployees(), null);

            #endregion

            #region Messages

            PopulateSampleMessages();

            #endregion

            #region Benefits

            PopulateSampleBenefits();

            #endregion

            #region Departments

            PopulateSampleDepartments();
            
            #endregion

            #region Events

            PopulateSampleEvents();

            #endregion
            
            try
            {

                // Two audio cues share the same file name. Cue 1 matches the InAudioCueID of both
                // sample environments, and cue 2 matches msgRange2.
                var cue1 = EntityService.CreateAudioCue();
                cue1.AudioCueID = 1;
                cue1.Filename = "TestSound.wav";
                cue1.FriendlyName = "Environment Audio";

                var cue2 = EntityService.CreateAudioCue();
                cue2.AudioCueID = 2;
                cue2.Filename = "TestSound.wav";
                cue2.FriendlyName = "MsgRange Audio";


                // Both links attach environment 1 to a message range, one to range 1 and one to
                // range 2.
                var envRange1 = EntityService.CreateEnvironmentMessageRange();
                envRange1.EnvironmentID = 1;
                envRange1.MessageRangeID = 1;

                var envRange2 = EntityService.CreateEnvironmentMessageRange();
                envRange2.EnvironmentID = 1;
                envRange2.MessageRangeID = 2;

                // Each range runs from four hours before to four hours after the moment it is
                // built, eight hours in all; built at 12:00, it covers 08:00 to 16:00. msgRange1
                // has AudioCueID 0 and message text, while msgRange2 has cue 2 and no message.
                var msgRange1 = EntityService.CreateMessageRange();
                msgRange1.AudioCueID = 0;
                msgRange1.Message = "MessageRange Message";
                msgRange1.MessageRangeID = 1;
                msgRange1.StartTime = DateTime.Now.AddHours(-4);
                msgRange1.StopTime = DateTime.Now.AddHours(4);

                var msgRange2 = EntityService.CreateMessageRange();
                msgRange2.AudioCueID = 2;
                msgRange2.MessageRangeID = 2;
                msgRange2.StartTime = DateTime.Now.AddHours(-4);
                msgRange2.StopTime = DateTime.Now.AddHours(4);

                // Five plain messages with IDs 1 to 5 and numbered text.
                var msg1 = EntityService.CreateMessage();
                msg1.MessageID = 1;
                msg1.MessageText = "Test Message Item 1";

                var msg2 = EntityService.CreateMessage();
                msg2.MessageID = 2;
                msg2.MessageText = "Test Message Item 2";

                var msg3 = EntityService.CreateMessage();
                msg3.MessageID = 3;
                msg3.MessageText = "Test Message Item 3";

                var msg4 = EntityService.CreateMessage();
                msg4.MessageID = 4;
                msg4.MessageText = "Test Message Item 4";

                var msg5 = EntityService.CreateMessage();
                msg5.MessageID = 5;
                msg5.MessageText = "Test Message Item 5";

                // Three more Error log items reuse IDs 1 to 3, the same IDs given to the items in
                // PopulateSampleEvents.
                var logItem1 = EntityService.CreateEventLogItem();
                logItem1.EventDetail = "Test item";
                logItem1.EventTime = DateTime.Now;
                logItem1.EventType = LogZone.Error;
                logItem1.ID = 1;

                var logItem2 = EntityService.CreateEventLogItem();
                logItem2.EventDetail = "Test item 2";
                logItem2.EventTime = DateTime.Now;
                logItem2.EventType = LogZone.Error;
                logItem2.ID = 2;

                var logItem3 = EntityService.CreateEventLogItem();
                logItem3.EventDetail = "Test item 3";
                logItem3.EventTime = DateTime.Now;
                logItem3.EventType = LogZone.Error;
                logItem3.ID = 3;

                // Two custom messages for employee 2, one for the in punch and one for the out
                // punch. Each has Remaining set to 2 and AudioCueID 0.
                var myCustomMessage = EntityService.CreateCustomMessage();
                myCustomMessage.EmployeeID = new EntityIdentifier(2,Guid.Empty);
                myCustomMessage.Message = "Custom Message In";
                myCustomMessage.Remaining = 2;
                myCustomMessage.AudioCueID = 0;
                myCustomMessage.InPunch = true;

                var myCustomMessage2 = EntityService.CreateCustomMessage();
                myCustomMessage2.EmployeeID = new EntityIdentifier(2,Guid.Empty);
                myCustomMessage2.Message = "Custom Message Out";
                myCustomMessage2.Remaining = 2;
                myCustomMessage2.AudioCueID = 0;
                myCustomMessage2.InPunch = false;

                // Days of the week are numbered 0 to 6 starting from Sunday, the same order as
                // System.DayOfWeek.
                var day1 = EntityService.CreateDayOfWeek();
                day1.DayOfWeekDisplay = "Sunday";
                day1.DayOfWeekID = 0;

                var day2 = EntityService.CreateDayOfWeek();
                day2.DayOfWeekDisplay = "Monday";
                day2.DayOfWeekID = 1;

                var day3 = EntityService.CreateDayOfWeek();
                day3.DayOfWeekDisplay = "Tuesday";
                day3.DayOfWeekID = 2;

                var day4 = EntityService.CreateDayOfWeek();
                day4.DayOfWeekDisplay = "Wednesday";
                day4.DayOfWeekID = 3;

                var day5 = EntityService.CreateDayOfWeek();
                day5.DayOfWeekDisplay = "Thursday";
                day5.DayOfWeekID = 4;

                var day6 = EntityService.CreateDayOfWeek();
                day6.DayOfWeekDisplay = "Friday";
                day6.DayOfWeekID = 5;

                var day7 = EntityService.CreateDayOfWeek();
                day7.DayOfWeekDisplay = "Saturday";
                day7.DayOfWeekID = 6;

                // Benefit 2 is the one that employee 2's benefit record points to.
                var benefit2 = EntityService.CreateBenefit();
                benefit2.BenefitID = 2;
                benefit2.BenefitName = "Personal";

                // A fingerprint template for employee 1 with template ID and finger ID 1, holding
                // a short byte array in PrintData1 and stamped now.
                var finger1 = EntityService.CreateFingerprintTemplate();
                finger1.EmployeeID = 1;
                finger1.TemplateID = 1;
                finger1.FingerID1 = 1;
                finger1.PrintData1 = new byte[] { 0, 4, 6, 8 };
                finger1.StoredOn = DateTime.Now;

                // Three lockouts for employee 2 with IDs 1 to 3 and types Host, Punch and Host.
                // They share one date, and their time values fall at hours 5, 19 and 23.
                var lock1 = EntityService.CreateLockout();
                lock1.LockoutDate = new DateTime(2010, 3, 3);
                lock1.LockoutTime = new DateTime(2000, 1, 1, 5, 0, 0, 0);
                lock1.EmployeeID = new EntityIdentifier(2,Guid.Empty);
                lock1.LockoutType = LockoutType.Host;
                lock1.LockoutID = 1;

                var lock2 = EntityService.CreateLockout();
                lock2.LockoutDate = new DateTime(2010, 3, 3);
                lock2.LockoutTime = new DateTime(2000, 1, 1, 19, 0, 0, 0);
                lock2.EmployeeID = new EntityIdentifier(2,Guid.Empty);
                lock2.LockoutType = LockoutType.Punch;
                lock2.LockoutID = 2;

                var lock3 = EntityService.CreateLockout();
                lock3.LockoutDate = new DateTime(2010, 3, 3);
                lock3.LockoutTime = new DateTime(2000, 1, 1, 23, 0, 0, 0);
                lock3.EmployeeID = new EntityIdentifier(2,Guid.Empty);
                lock3.LockoutType = LockoutType.Host;
                lock3.LockoutID = 3;

                // Transaction types 0, 1 and 2. Type 0, shown as Punch, is the type each of
                // employee 2's punches uses.
                var tType1 = EntityService.CreateTransactionType();
                tType1.TransactionTypeID = 0;
                tType1.TransactionTypeDisplay = "Punch";

                var tType2 = EntityService.CreateTransactionType();
                tType2.TransactionTypeID = 1;
                tType2.TransactionTypeDisplay = "Transfer";

                var tType3 = EntityService.CreateTransactionType();
                tType3.TransactionTypeID = 2;
                tType3.TransactionTypeDisplay = "PunchAsSupervisor";

                ISystemInfo mySystemInfo;

                // A new system info object from the entity service is filled with fixed settings,
                // and its GUID is new on every run.
                mySystemInfo = EntityService.CreateSystemInfo();
                mySystemInfo.AdminPassword = "99999";
                mySystemInfo.Clock24Hour = false;
                mySystemInfo.CommunicationMode = 0;
                mySystemInfo.DatabaseVersion = "2.1.0";
                mySystemInfo.DefaultHomeScreen = 0;
                mySystemInfo.GUID = Guid.NewGuid();

                // The default serial is replaced by the device service's MAC address when that
                // service resolves and can be read. Any exception from either step keeps the
                // default.
                var deviceSerial = "RalnenexDevice";
                try
                {
                    deviceSerial = RootWorkItem.Services.Get<IDeviceService>().MACAddress;
                }
                catch { }
                mySystemInfo.DeviceSerialNumber = deviceSerial;
                mySystemInfo.FingerprintValidationThreshold = 5;
                mySystemInfo.GlobalEnvironmentID = 1;
                mySystemInfo.HostIPAddress = "localhost";
                mySystemInfo.MaxEmployees = 10;
                
                mySystemInfo.TimeZone = "(GMT-05:00) Eastern Time (US & Canada)";
                mySystemInfo.DSTMode = true;
                mySystemInfo.DefaultScreenTimeout = 30000;
                mySystemInfo.LanguageCultureName = "en-us";
                mySystemInfo.ProgramMemoryThreshhold = 50;
                // The combined Badge and PIN flags are cast to int before assignment, matching the
                // employees' own validation types.
                mySystemInfo.SupportedUserValidationTypes = (int)(UserValidationTypes.Badge | UserValidationTypes.PIN);

                // Both the success path and the catch set gateway, IP address and subnet to
                // Unknown. These three fields therefore come out the same whether or not the
                // connectivity service resolves.
                try
                {
                    var connSvc = RootWorkItem.Services.Get<IConnectivityService>();
                    mySystemInfo.Gateway = "Unknown";
                    mySystemInfo.IPAddress = "Unknown";
                    mySystemInfo.Subnet = "Unknown";

                }
                catch
                {
                    mySystemInfo.Gateway = "Unknown";
                    mySystemInfo.IPAddress = "Unknown";
                    mySystemInfo.Subnet = "Unknown";
                }

                mySystemInfo.HostDataCheckInterval = 30000;
                mySystemInfo.IsAvailableTimeout = 5000;
                mySystemInfo.UseTips = true;
                mySystemInfo.UseTransfers = true;
                mySystemInfo.AutoScrollInterval = 750;
                mySystemInfo.ElevatedUserScreenTimeout = 45000;
                mySystemInfo.AmountDecimals = 2;
                mySystemInfo.IdleMessageTimeout = 6000;
                mySystemInfo.HostTimeout = 5000;
                mySystemInfo.RelayMode = RelayMode.None;
                mySystemInfo.SignalDuration = 10;
                
                // A company record with a name and a license code.
                var company = EntityService.CreateCompany();
                company.CompanyName = "Ralnenex Corp.";
                company.LicenseCode = "TEST123456";

                // The flags record whether the regular class or the supervisor class had to be
                // created here.
                bool createdClasses;
                bool createdSupervisor = false;


                IEmployeeClass rc = EntityService.RegularClass;
                IEmployeeClass sc = EntityService.SupervisorClass;

                createdClasses = false;
                // Same fallback as in GetSampleEmployees, except that this regular class is
                // classified RegularEmployee.
                if (rc == null)
                {
                    createdClasses = true;
                    rc = EntityService.CreateEmployeeClass();
                    rc.EmployeeClassID = EmployeeClassification.RegularEmployee;
                    rc.EmployeeClassName = "Normal Employee";
                }

                if (sc == null)
                {
                    createdSupervisor = true;
                    sc = EntityService.CreateEmployeeClass();
                    sc.EmployeeClassID = EmployeeClassification.Supervisor;
                    sc.EmployeeClassName = "Supervisor";
                }

            }

            catch (Exception ex)
            {
                // Rethrows whatever the block raised, so the caller, and through it the
                // constructor, sees the failure.
                throw ex;
            }
        }

        #endregion
    }
}

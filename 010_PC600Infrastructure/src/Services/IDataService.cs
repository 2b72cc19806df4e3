/*
 * Collects in one interface the data access the terminal needs: lookups for employees, punches,
 * tips, benefits, messages, lockouts, fingerprints, schedule and system settings, and the matching
 * add, update and delete operations. Lookups return arrays or single entity interfaces, and many
 * come in pairs that take either an EntityIdentifier or a plain int. Most mutators return bool,
 * but a few return richer results: EmployeeErrorType for employee edits, an int override ID, or a
 * RealtimeEmployeeInquiry from AddPunch. A RealtimeEmployeeInquiry obtained once can be passed to
 * several reporting overloads. The interface also exposes per-entity cache clearing, host
 * connectivity checks, terminal recovery and fingerprint synchronization.
 */
using System;
using System.Collections.Generic;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Padarn;
using OpenNETCF.Schedule;

namespace PC600.Infrastructure.Services
{
    public interface IDataService
    {
        #region SystemInfo
        bool UpdateSystemInfoOnHostImmediate(ISystemInfo info);
        /// <summary>
        /// Two answers come back: the return value and the terminalExists out flag, which the
        /// caller reads after the call.
        /// </summary>
        bool UpdateRequired(out bool terminalExists);
        bool DoesTerminalExist();
        #endregion

        #region Employee
        IEmployee[] GetEmployeeList();
        IEmployee[] GetEmployeeByPIN(string pin);
        IEmployee[] GetEmployeeByBadgeNumber(string badge);
        /// <summary>
        /// The EntityIdentifier and int overloads here, and in later pairs such as GetPunchesByID
        /// and GetSupervisorOverrideCodesByID, are alternative ways to name the same kind of
        /// record.
        /// </summary>
        IEmployee GetEmployeeByID(EntityIdentifier id);
        IEmployee GetEmployeeByID(int id);
        IAudioCue GetAudioCueByID(int id);
        IEmployeeBenefit[] GetEmployeeBenefitsByID(EntityIdentifier id);
        /// <summary>
        /// This overload takes a RealtimeEmployeeInquiry, the type that AddPunch and
        /// GetRealtimeEmployeeDetails return, so a caller can reuse one it already holds.
        /// </summary>
        IEmployeeBenefit[] GetEmployeeBenefitsByID(EntityIdentifier id, RealtimeEmployeeInquiry realTimeInfo);
        IPunch[] GetPunchesByID(EntityIdentifier id);
        IPunch[] GetPunchesByID(int id);
        IPunch[] GetPendingPunches();
        IPunch[] GetPunchesByIDAndDate(EntityIdentifier id, DateTime selectedDate);
        ITip[] GetTipsByID(EntityIdentifier id);
        IWorkedHours GetWorkedHoursByID(EntityIdentifier id);
        IWorkedHours[] GetWorkedHours();
        bool AddWorkedHour(IWorkedHours item);
        #endregion

        #region AudioCueArea
        IMessageRange[] GetMessageRangesByEnvironmentID(int environmentId);
        IEnvironmentMessageRange[] GetEnvironmentMessageRanges();
        IAudioCue[] GetAudioCues();
        #endregion

        #region MessageArea
        IMessage[] GetMessageList();
        #endregion

        #region LockoutArea
        /// <summary>
        /// The ignoreDate flag sits beside the date argument, so callers pass a date even when they
        /// ask for it not to narrow the result.
        /// </summary>
        ILockout[] GetLockoutsByIDAndDay(EntityIdentifier id, DateTime date, bool ignoreDate);
        #endregion

        #region OverridesArea
        ISupervisorOverride[] GetSupervisorOverrides();
        ISupervisorOverrideCode[] GetSupervisorOverrideCodesByID(EntityIdentifier ID);
        ISupervisorOverrideCode[] GetSupervisorOverrideCodesByID(int ID);
        #endregion

        #region TransactionTypeArea
        ITransactionType GetTransactionTypeByID(int ID);
        #endregion

        #region SystemInfoArea
        ISystemInfo GetSystemInfo();
        /// <summary>
        /// The PullFromDB flag lets the caller choose the source; the parameterless overload takes
        /// no such choice.
        /// </summary>
        ISystemInfo GetSystemInfo(bool PullFromDB);
        #endregion

        #region EventLogArea
        bool AddEventLogItem(IEventLogItem eventItem);
        IEventLogItem[] GetEventLogItems();
        #endregion

        #region HomeScreenStuffIGuess
        DateTime GetDatabaseServerDateTime();
        RealtimeEmployeeInquiry GetRealtimeEmployeeDetails(EntityIdentifier ID);
        bool UpdateSystemInfo(ISystemInfo info);
        /// <summary>
        /// Three update variants exist: a default, one with an explicit raiseChangeEvent switch,
        /// and UpdateSystemInfoNow; UpdateSystemInfoOnHostImmediate above is a fourth aimed at the
        /// host.
        /// </summary>
        bool UpdateSystemInfo(ISystemInfo info, bool raiseChangeEvent);
        bool UpdateSystemInfoNow(ISystemInfo info);
        /// <summary>
        /// clockCreated is optional and defaults to null; hostCreatedOnly is a required flag.
        /// </summary>
        ICustomMessage[] GetCustomMessagesByID(EntityIdentifier id, bool hostCreatedOnly, ICustomMessage[] clockCreated = null);
        bool AddCustomMessage(ICustomMessage messages);
        #endregion

        #region FingerprintData
        IFingerprintTemplate GetFingerprintTemplateByEmployeeID(EntityIdentifier employeeID);
        IFingerprintTemplate GetFingerprintTemplateByFingerprintID(EntityIdentifier fingerprintID);
        IFingerprintTemplate GetFingerprintTemplateByFingerprintID(int fingerprintID);
        IFingerprintFMD[] GetAllFingerprintFMDs();
        IFingerprintFMD GetFingerprintFMDByEmployeeID(EntityIdentifier employeeID);
        bool DeleteFingerprintFMD(IFingerprintFMD fmd);
        bool UpdateFingerprintFMD(IFingerprintFMD fmd);
        /// <summary>
        /// UpdateStoredOn lets a caller update a record while choosing whether its stored-on time
        /// changes.
        /// </summary>
        bool UpdateFingerprintFMD(IFingerprintFMD fmd, bool UpdateStoredOn);
        bool AddFingerprintFMDRow(EntityIdentifier employeeID, int savedIndex, int fingerNumber, string fmdData);
        /// <summary>
        /// The longer overload also takes an explicit StoredOn time and FingerGuid, so a record can
        /// be written with values that came from elsewhere, such as a server sync.
        /// </summary>
        bool AddFingerprintFMDRow(EntityIdentifier employeeID, int savedIndex, int fingerNumber, string fmdData, DateTime StoredOn, Guid FingerGuid);
        #endregion

        #region Metrics

        bool LogMetrics(int networkDisconnections, bool usingWifi, int uiTransitions);

        #endregion

        #region Employee Actions

        string BenefitsTotalHoursForUser(EntityIdentifier ID);
        string BenefitsTotalHoursForUser(EntityIdentifier ID, RealtimeEmployeeInquiry realTimeInfo);
        DateTime LastPunchForUser(EntityIdentifier ID);
        /// <summary>
        /// The punch direction comes back through the out parameter alongside the returned time,
        /// and a previously fetched RealtimeEmployeeInquiry can be supplied.
        /// </summary>
        DateTime LastPunchForUser(EntityIdentifier ID, out PunchStatus punchDirection, RealtimeEmployeeInquiry realTimeInfo);
        string TipsForUser(EntityIdentifier ID);
        decimal WorkedHoursForUser(EntityIdentifier ID);
        decimal WorkedHoursForUser(EntityIdentifier ID, RealtimeEmployeeInquiry realTimeInfo);
        bool EmployeeCanPunch(IEmployee employee);
        int GetNextFingerprintID();
        int GetNextEmployeeID();
        /// <summary>
        /// badgeNumber and pinNumber are ref, so the implementation can write new values into the
        /// caller's variables; callers must pass assignable variables and read them afterward.
        /// </summary>
        EmployeeErrorType AddEmployee(IEmployee employee, ISupervisedEmployee Supervisor, ref string badgeNumber, ref string pinNumber);
        /// <summary>
        /// The batch overload applies one Supervisor to every employee in the sequence and returns
        /// a single EmployeeErrorType for the whole call.
        /// </summary>
        EmployeeErrorType AddEmployee(IEnumerable<IEmployee> employees, ISupervisedEmployee Supervisor);
        bool AddOrUpdateCustomMessage(ICustomMessage customMessage);
        /// <summary>
        /// regType defaults to TransactionTypes.Punch, so omitting it creates a plain punch
        /// registration; supervisorOverrideID is an int such as the one AddSupervisorOverride
        /// returns.
        /// </summary>
        IPunch CreateRegistrationForEmployee(IEmployee employee, DateTime recordedOn, int supervisorOverrideID, TransactionTypes regType = TransactionTypes.Punch);
        /// <summary>
        /// The returned RealtimeEmployeeInquiry can feed the realTimeInfo overloads of
        /// GetEmployeeBenefitsByID, BenefitsTotalHoursForUser, LastPunchForUser and
        /// WorkedHoursForUser.
        /// </summary>
        RealtimeEmployeeInquiry AddPunch(IPunch punch);
        bool AddSupervisedEmployee(ISupervisedEmployee item);
        int AddSupervisorOverride(IEmployee supervisor, IEmployee employee); //returns the supervisor override ID that was just created
        /// <summary>
        /// overrideNextPunch is the extra switch over the two-argument overload above.
        /// </summary>
        int AddSupervisorOverride(IEmployee supervisor, IEmployee employee, bool overrideNextPunch);
        bool AddSupervisorOverrideCode(ISupervisorOverrideCode item);
        ITip CreateTip(EntityIdentifier employeeID, decimal amount);
        bool AddFingerprintTemplateRow(EntityIdentifier employeeID, int fingerprintID1, int fingerprintID2, byte[] fpData1, byte[] fpData2);
        /// <summary>
        /// Marked obsolete; a tip can instead be built with CreateTip and passed to AddTip(ITip)
        /// below.
        /// </summary>
        [Obsolete()]
        bool AddTip(EntityIdentifier employeeID, decimal amount);
        bool AddTip(ITip tip);
        bool UpdateTip(ITip tip);
        bool DeleteTip(EntityIdentifier employeeid);
        bool DeletePunch(IPunch punch);
        #endregion 
    
        void PopulateSampleData();

        bool AddCompany(ICompany company);
        bool UpdateCompany(ICompany company);
        ICompany GetCompany();

        /// <summary>
        /// Unlike the other custom message writers, this one takes an int newValue along with the
        /// message.
        /// </summary>
        bool UpdateOrDeleteCustomMessage(ICustomMessage customMessage, int newValue);
        
        EmployeeErrorType UpdateEmployee(IEmployee employee);
        bool DeleteEmployee(EntityIdentifier id);
        IEmployeeType[] GetEmployeeTypesByID(int employeeTypeId);
        bool AddEmployeeType(IEmployeeType type);
        bool UpdateEmployeeType(IEmployeeType type);
        bool DeleteEmployeeType(int id);
        IDepartment[] GetDepartmentsByID(int departmentId);
        bool AddDepartment(IDepartment record);
        bool UpdateDepartment(IDepartment record);
        bool DeleteDepartment(int departmentId);
        bool UpdateAudioCue(IAudioCue cue);
        bool DeleteAudioCue(int id);
        IAudioCue[] GetAudioCuesByID(int id);
        bool AddAudioCue(IAudioCue cue);
        IBenefit[] GetBenefitsByID(int benefitID);
        bool AddBenefit(IBenefit benefit);
        bool DeleteBenefit(int benefitID);
        bool UpdateBenefit(IBenefit benefit);
        ITransactionType[] GetTransactionTypesByID(int transactionTypeId);
        bool AddTransactionType(ITransactionType record);
        bool UpdateTransactionType(ITransactionType record);
        bool DeleteTransactionType(int transactionTypeId);
        IPayClass[] GetPayClassesByID(int id);
        bool AddPayClass(IPayClass record);
        bool UpdatePayClass(IPayClass record);
        bool DeletePayClass (int payClassId);
        bool UpdateDayOfWeek(IDayOfWeek record);
        bool DeleteDayOfWeek(int id);
        bool AddDayOfWeek(IDayOfWeek dayOfWeek);
        IDayOfWeek[] GetDaysOfWeekByID(int id);
        bool DeleteCustomMessage(EntityIdentifier id);
        bool AddMessage(IMessage msg);
        bool AddMessageRange(IMessageRange item);
        bool UpdateMessage(IMessage msg);
        bool DeleteMessage(int id);
        IEmployeeClass[] GetEmployeeClasses();
        bool AddEmployeeClass(IEmployeeClass employeeClass);
        bool AddEmployeeBenefits(IEmployeeBenefit[] benefits);
        bool UpdateEmployeeClass(IEmployeeClass employeeClass);
        /// <summary>
        /// Employee classes are deleted by an EmployeeClassification value rather than an int ID.
        /// </summary>
        bool DeleteEmployeeClass(EmployeeClassification employeeClassId);
        IDepartment[] GetDepartmentsForEmployee(IEmployee employee);
        IEmployeeAllowedDepartment[] GetEmployeeAllowedDepartments();
        bool AddEmployeeAllowedDepartment(IEmployeeAllowedDepartment item);
        /// <summary>
        /// Allowed-department links are removed by the pair of employee ID and department ID, not
        /// by a single key.
        /// </summary>
        bool DeleteEmployeeAllowedDepartment(int employeeId, int departmentId);
        //punches
        bool UpdatePunch(IPunch punch, bool useNewConnection);
        //env
        bool UpdateDatabaseSystemCulture(System.Globalization.CultureInfo culture);
        /// <summary>
        /// DSTModeEnabled and TimeSource are settable properties; ITimeService also exposes a
        /// TimeSource of the same type.
        /// </summary>
        bool DSTModeEnabled { get; set; }
        TimeSource TimeSource { get; set; }
        bool UpdateDatabaseTimeZone(string tzDisplay);
        bool UpdateDatabaseTimeFormat(ClockType clockType);
        bool UpdateLockout(ILockout lockout);
        bool AddLockout(ILockout lockout);
        ILockout[] GetLockoutsByID(int lockoutId);
        bool UpdateEnvironment(IEnvironment environment);
        bool DeleteEnvironment(int id);
        bool AddEnvironment(IEnvironment lockout);
        bool AddEnvironmentMessageRange(IEnvironmentMessageRange environmentMsgRange);
        IEnvironment[] GetEnvironmentsByID(int environmentId);
        /// <summary>
        /// This overload updates system info from a TableData payload rather than an ISystemInfo.
        /// </summary>
        bool UpdateSystemInfo(TableData data);
        /// <summary>
        /// RebuildAllCaches and ClearAllCaches act on every cache, while the Clear methods that
        /// follow each target one entity set.
        /// </summary>
        void RebuildAllCaches();
        void ClearAllCaches();
        void ClearAudioCuesCache();
        void ClearBenefitCache();
        void ClearCompanyCache();
        void ClearDayOfWeekCache();
        void ClearDepartmentCache();
        void ClearEmployeeClassCache();
        void ClearEmployeeTypeCache();
        void ClearEnvironmentsCache();
        void ClearMessagesCache();
        void ClearMessageRangesCache();
        void ClearPayClassesCache();
        void ClearPunchesCache();
        void ClearTransactionTypesCache();
        void ClearSupervisedEmployeesCache();
        void ClearSupervisorOverrideCodesCache();
        void ClearSystemInfoCache();
        void ClearEmployeeAllowedDepartmentsCache();
        void ClearCustomMessagesCache();
        void ClearEmployeeBenefitsCache();
        void ClearEmployeesCache();
        void ClearEnvironmentMessageRangesCache();
        void ClearLockoutsCache();
        void ClearWorkedHoursCache();
        void RevertDatabaseToFactoryState();
        bool WCFCanConnect();
        /// <summary>
        /// CheckLiveSyncMode adds a mode check to the plain connectivity test above.
        /// </summary>
        bool WCFCanConnect(bool CheckLiveSyncMode);
        bool TestHostedMode();
        bool ReplaceEmployeeBenefitsForUser(EntityIdentifier ID, IEmployeeBenefit[] benefits);
        bool ReplaceWorkedHoursForUser(EntityIdentifier ID, IWorkedHours workedHours);
        bool CreateSystemInfo(ISystemInfo info);
        void UpdateVersionNumber();
        /// <summary>
        /// SetSchedule takes the full event set, while AddScheduleEvent and DeleteScheduleEvent
        /// edit one event, the latter by Guid.
        /// </summary>
        bool SetSchedule(RecurringEvent[] events);
        bool AddScheduleEvent(RecurringEvent @event);
        RecurringEvent[] GetSchedule();
        bool DeleteScheduleEvent(Guid eventID);
        /// <summary>
        /// The duration is an int whose parameter name marks it as milliseconds.
        /// </summary>
        bool SetScheduleDuration(int durationMs);
        bool UpdatePunchSentDate(Guid PunchGuid, DateTime SentDateTime);
        string GetWebServiceAddress();
        ISupervisedEmployee[] GetAllSupervisedEmployees();
        Guid[] GetSupervisedEmployees(Guid SupervisorId);
        /// <summary>
        /// NeedRecoverTerminal reports whether recovery applies, and RecoverTerminal performs it,
        /// either on its own or with a supplied punch array.
        /// </summary>
        bool NeedRecoverTerminal();
        void RecoverTerminal();
        /// <summary>
        /// The array shape matches what GetAllPunches returns.
        /// </summary>
        void RecoverTerminal(IPunch[] AllPunches);
        IPunch[] GetAllPunches();
        /// <summary>
        /// IncludeAllTemplates widens the fetch beyond the default set of fingerprint records.
        /// </summary>
        IFingerprintFMD[] FetchServerFingerPrintFMDs(bool IncludeAllTemplates);
        bool UpdateServerFingerPrintFMDs(DateTime SyncTim, IFingerprintFMD[] Fingers);
        /// <summary>
        /// Takes two times, the update time and the last sync time.
        /// </summary>
        void CompleteSyncOperation(DateTime UpdateTime, DateTime LastSync);
    }
}

/*
 * Declares the terminal's data access layer and two view delegate types. Most methods take an
 * IDbConnection, which GetDatabaseConnection can supply, and read, insert, update or delete rows
 * of the entity interfaces. The sync members work on tables by name: they export them as XML,
 * bulk-insert rows, and mark rows sent or unsent. A few members, such as GetPunchCount,
 * TruncateTable and UpdatePunchSentDate, take no connection. Write methods differ in return type,
 * some returning bool and some int.
 */
#region Namespace Inclusions

using System;
using System.Collections.Generic;
using System.Data;

using OpenNETCF.Schedule;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Padarn;

using System.Xml.Linq;

#endregion

namespace PC600.Infrastructure
{
	#region Delegate Declarations

    /// <summary>
    /// A handler receives the sender and a view type constrained to System.Type or a subclass, and
    /// returns an ISmartPart from OpenNETCF.IoC.UI.
    /// </summary>
    public delegate OpenNETCF.IoC.UI.ISmartPart ViewRequestHandler<TView>(object sender, TView viewType) where TView : Type;
    /// <summary>
    /// This has the same signature as ViewRequestHandler but is a separate delegate type, so a
    /// handler of one cannot be assigned to a variable of the other without wrapping it.
    /// </summary>
    public delegate OpenNETCF.IoC.UI.ISmartPart MessageViewSubmittedHandler<TView>(object sender, TView viewType) where TView : Type;

	#endregion

    #region Interface Definitions

	/// <summary>
	/// Interface definition for the Employee Database Access Layer
	/// classes.
	/// </summary>
	public interface IDataProvider
	{
		#region Public Methods

		/// <summary>
		/// Returns an IDbConnection for the many methods below that take one as a parameter.
		/// </summary>
		IDbConnection GetDatabaseConnection();
        /// <summary>
        /// The createNew flag is the only difference from the parameterless overload.
        /// </summary>
        IDbConnection GetDatabaseConnection(bool createNew);

		/// <summary>
		/// Checks for a row by ITable and int ID. Entities tracked by EntityIdentifier or GUID need
		/// their int ID first.
		/// </summary>
		bool RowExists(ITable table, int rowID, IDbConnection connection);

		// Insert Methods
        bool ClearTable(string tableName, IDbConnection connection, IDbTransaction transaction);
        /// <summary>
        /// This overload takes no IDbTransaction, while the other ClearTable form lets the clear
        /// run inside a caller's transaction.
        /// </summary>
        bool ClearTable(string tableName, IDbConnection connection);
		/// <summary>
		/// Each insert here receives the caller's IDbConnection. Some return bool and some int, and
		/// the signatures do not say whether an int is a new ID or a row count.
		/// </summary>
		bool InsertEmployeeRow(IEmployee employee, IDbConnection connection);
		int InsertEmployeeClassRow(IEmployeeClass employeeClass, IDbConnection connection);
		int InsertEmployeeTypeRow(IEmployeeType employeeType, IDbConnection connection); 
		int InsertDepartmentRow(IDepartment department, IDbConnection connection);
		int InsertPayClassRow(IPayClass payClass, IDbConnection connection); 
		int InsertEnvironmentRow(IEnvironment environment, IDbConnection connection); 
		/// <summary>
		/// This method and the next two take whole arrays and return one int for the batch, unlike
		/// the single-entity inserts.
		/// </summary>
		int InsertEmployeeBenefitRows(IEmployeeBenefit[] employeeBenefits, IDbConnection connection);
		int InsertPunchesRows(IPunch[] punches, IDbConnection connection);
		int InsertTipsRows(ITip[] tips, IDbConnection connection);
		bool InsertWorkedHoursRow(IWorkedHours workedHours, IDbConnection connection);
		int InsertAudioCueRow(IAudioCue audioCue, IDbConnection connection);
		bool InsertEnvironmentMessageRangeRow(IEnvironmentMessageRange emr, IDbConnection connection);
		bool InsertMessageRangeRow(IMessageRange messageRange, IDbConnection connection); 
		int InsertMessageListRow(IMessage message, IDbConnection connection);
		int InsertCustomMessageRow(ICustomMessage customMessage, IDbConnection connection);
		/// <summary>
		/// InsertDayOfWeek, InsertTransactionType and InsertBenefit return bool. The update block
		/// also has InsertDayOfWeekRow, InsertTransactionTypeRow and InsertBenefitRow for the same
		/// entity types, which return int.
		/// </summary>
		bool InsertDayOfWeek(IDayOfWeek dayOfWeek, IDbConnection connection);
		int InsertLockout(ILockout lockout, IDbConnection connection);
		bool InsertSupervisedEmployee(ISupervisedEmployee employee, IDbConnection connection);
		bool InsertSupervisorOverride(ISupervisorOverride supervisorOverride, IDbConnection connection);
		bool InsertSupervisorOverrideCode(ISupervisorOverrideCode supervisorOverrideCode, IDbConnection connection);
		bool InsertTransactionType(ITransactionType transactionType, IDbConnection connection);
		bool InsertBenefit(IBenefit benefit, IDbConnection connection);
		bool InsertFingerprintTemplateRow(IFingerprintTemplate fingerprintTemplate, IDbConnection connection);
        /// <summary>
        /// Unlike fingerprint templates, FMD rows also have Delete and Update methods in this
        /// block, each returning int.
        /// </summary>
        bool InsertFingerprintFMDRow(IFingerprintFMD fingerprintTemplate, IDbConnection connection);
        int DeleteFingerprintFMDRow(IFingerprintFMD fmd, IDbConnection connection);
        int UpdateFingerprintFMDRow(IFingerprintFMD fmd, IDbConnection connection);
		/// <summary>
		/// System info is inserted here and changed through UpdateSystemInfo, and GetSystemInfo
		/// returns a single object rather than an array.
		/// </summary>
		bool InsertSystemInfoRow(ISystemInfo systemInfo, IDbConnection connection);
        bool InsertEventLogRow(IEventLogItem eventItem, IDbConnection connection);

		// Delete Methods
		int DeleteEmployeeRow(IEmployee employee, IDbConnection connection);
		/// <summary>
		/// Deletes take the full entity, except DeleteWorkedHoursRow and DeleteEmployeeBenefitRow,
		/// which take only an EntityIdentifier.
		/// </summary>
		int DeleteCustomMessageRow(ICustomMessage customMessage, IDbConnection connection);
		int DeletePunchRow(IPunch punch, IDbConnection connection);
		int DeleteEventLogRow(IEventLogItem eventItem, IDbConnection connection);
        int DeleteWorkedHoursRow(EntityIdentifier ID, IDbConnection connection);
        int DeleteEmployeeBenefitRow(EntityIdentifier ID, IDbConnection connection);

		// Get Methods
		IEmployee[] GetAllEmployees(IDbConnection connection);
        /// <summary>
        /// Most getters return arrays of every row in a table. Only the punch and lockout methods
        /// below filter by employee or date.
        /// </summary>
        IEmployeeBenefit[] GetAllEmployeeBenefits(IDbConnection connection);
		int GetNextTransactionID(IDbConnection connection);
        /// <summary>
        /// Filters by EntityIdentifier, while GetPunchesForDateById and GetPunchesForDateRangeById
        /// take a plain int employee ID.
        /// </summary>
        IPunch GetMostRecentPunch(IDbConnection connection, EntityIdentifier employeeID);
		IPunch[] GetAllPunches(IDbConnection connection);
		IPunch[] GetPendingPunches(IDbConnection connection);
		IPunch[] GetPunchesForDateById(IDbConnection connection, int id, DateTime date);
        IPunch[] GetPunchesForDateRange(IDbConnection connection, DateTime dateStart, DateTime dateEnd);
        IPunch[] GetPunchesForDateRangeById(IDbConnection connection, int id, DateTime dateStart, DateTime dateEnd);
		/// <summary>
		/// GetPunchCount and GetAmountCount take no IDbConnection parameter, unlike the getters
		/// around them. newOnly restricts the count to new rows.
		/// </summary>
		int GetPunchCount(bool newOnly);
		int GetAmountCount(bool newOnly);
		ITip[] GetAllTips(IDbConnection connection);
		IWorkedHours[] GetAllWorkedHours(IDbConnection connection);
		IAudioCue[] GetAllAudioCues(IDbConnection connection);
		IMessageRange[] GetAllMessageRanges(IDbConnection connection);
		IMessage[] GetAllMessages(IDbConnection connection);
		ICustomMessage[] GetAllCustomMessages(IDbConnection connection);
    	IDayOfWeek[] GetAllDaysOfWeek(IDbConnection connection);
		ILockout[] GetAllLockouts(IDbConnection connection);
		ISupervisedEmployee[] GetAllSupervisedEmployees(IDbConnection connection);
		ISupervisorOverride[] GetAllSupervisorOverrides(IDbConnection connection);
		ISupervisorOverrideCode[] GetAllSupervisorOverrideCodes(IDbConnection connection);
		ITransactionType[] GetAllTransactionTypes(IDbConnection connection);
		IDepartment[] GetAllDepartments(IDbConnection connection);
		IFingerprintTemplate[] GetAllFingerprintTemplates(IDbConnection connection);
        IFingerprintFMD[] GetAllFingerprintFMDs(IDbConnection connection);
		ISystemInfo GetSystemInfo(IDbConnection connection);
		IEventLogItem[] GetAllEventLogItems(IDbConnection connection);
		IEnvironmentMessageRange[] GetAllEnvironmentMessageRanges(IDbConnection connection);
		/// <summary>
		/// Like GetLockoutsByDateAndEmployee, this takes no connection. It returns the
		/// EntityIdentifier for a plain int ID, which is the form ICustomMessage, ILockout and
		/// IPunch carry.
		/// </summary>
		EntityIdentifier GetEntityIDFromEmployee(int id);
		ILockout[] GetLockoutsByDateAndEmployee(DateTime date, int employeeID);
		
		// Update Methods
		int UpdateSystemInfo(ISystemInfo item, IDbConnection connection);
		/// <summary>
		/// Despite the heading, this block holds get, insert, update and delete calls for lookup
		/// tables, tips, punches, lockouts, environments and the company. Every update and delete
		/// here returns an int.
		/// </summary>
		int UpdateCustomMessageRow(ICustomMessage customMessage, IDbConnection connection);
		int UpdateEmployeeRow(IEmployee employee, IDbConnection connection);
		/// <summary>
		/// InsertTipRow adds one ITip, while InsertTipsRows takes an array. InsertPunchRow and
		/// InsertPunchesRows split the same way.
		/// </summary>
		int InsertTipRow(ITip item, IDbConnection connection);
		int UpdateTipRow(ITip item, IDbConnection connection);
		int DeleteTipRow(ITip item, IDbConnection connection);
    	IEmployeeType[] GetAllEmployeeTypes(IDbConnection connection);
		int UpdateEmployeeTypeRow(IEmployeeType item, IDbConnection connection);
		int DeleteEmployeeTypeRow(IEmployeeType item, IDbConnection connection);
		int UpdateDepartmentRow(IDepartment item, IDbConnection connection);
		int DeleteDepartmentRow(IDepartment item, IDbConnection connection);
		int UpdateAudioCueRow(IAudioCue item, IDbConnection connection);
		int DeleteAudioCueRow(IAudioCue item, IDbConnection connection);
		IBenefit[] GetAllBenefits(IDbConnection connection);
		int InsertBenefitRow(IBenefit item, IDbConnection connection);
		int UpdateBenefitRow(IBenefit item, IDbConnection connection);
		int DeleteBenefitRow(IBenefit item, IDbConnection connection);
		int DeleteTransactionTypeRow(ITransactionType item, IDbConnection connection);
		int UpdateTransactionTypeRow(ITransactionType item, IDbConnection connection);
		int InsertTransactionTypeRow(ITransactionType item, IDbConnection connection);
		IPayClass[] GetAllPayClasses(IDbConnection connection);
		int UpdatePayClassRow(IPayClass item, IDbConnection connection);
		int DeletePayClassRow(IPayClass item, IDbConnection connection);
		int InsertDayOfWeekRow(IDayOfWeek item, IDbConnection connection);
		int UpdateDayOfWeekRow(IDayOfWeek item, IDbConnection connection);
		int DeleteDayOfWeekRow(IDayOfWeek item, IDbConnection connection);
		/// <summary>
		/// InsertCompany returns bool while UpdateCompany returns int, and GetCompany returns one
		/// ICompany rather than an array.
		/// </summary>
		bool InsertCompany(ICompany company, IDbConnection connection);
		int UpdateCompany(ICompany company, IDbConnection connection);
		ICompany GetCompany(IDbConnection connection);
		int UpdateMessageListRow(IMessage item, IDbConnection connection);
		int DeleteMessageListRow(IMessage item, IDbConnection connection);
		int UpdateEmployeeClassRow(IEmployeeClass item, IDbConnection connection);
		int DeleteEmployeeClassRow(IEmployeeClass item, IDbConnection connection);
		IEmployeeClass[] GetAllEmployeeClasses(IDbConnection connection);
		/// <summary>
		/// Allowed-department links have get, insert and delete but no update, so changing a link
		/// means deleting it and inserting a new one.
		/// </summary>
		IEmployeeAllowedDepartment[] GetAllEmployeeAllowedDepartments(IDbConnection connection);
		int InsertEmployeeAllowedDepartmentRow(IEmployeeAllowedDepartment allowedDept, IDbConnection connection);
		int DeleteEmployeeAllowedDepartmentRow(IEmployeeAllowedDepartment allowedDept, IDbConnection connection);
		int InsertPunchRow(IPunch punch, IDbConnection connection);
		int UpdatePunchRow(IPunch punch, IDbConnection connection);
		int UpdateLockoutRow(ILockout item, IDbConnection connection);
		int DeleteLockoutRow(ILockout item, IDbConnection connection);
		int UpdateEnvironmentRow(IEnvironment item, IDbConnection connection);
		int DeleteEnvironmentRow(IEnvironment item, IDbConnection connection);
		IEnvironment[] GetAllEnvironments(IDbConnection connection);

        // Sync
        string[] GetAllTableNames();
    	/// <summary>
    	/// Sync methods address tables by name string and take no IDbConnection. The exceptions are
    	/// the ID-Guid, backup and BulkInsert members, which also require the caller's
    	/// IDbTransaction.
    	/// </summary>
    	void TruncateTable(string tablename);
    	/// <summary>
    	/// newRecordsOnly narrows the export, and the second overload adds a recordCount argument.
    	/// </summary>
    	string GetTableAsXml(string tableName, bool newRecordsOnly);
        string GetTableAsXml(string tableName, bool newRecordsOnly, int recordCount);
		/// <summary>
		/// Rows can be marked sent by the newRecordsOnly flag, by GUID strings or by transaction ID
		/// strings, and MarkEntitiesAsUnsent takes only a table name. The IDs arrive as strings,
		/// not Guid or int.
		/// </summary>
		void MarkEntitiesAsSent(string tableName, bool newRecordsOnly);
        void MarkEntitiesAsSent(string tableName, string[] guids);
        void MarkEntitiesAsSentByTransactionId(string tableName, string[] transactionIds);
        void MarkEntitiesAsUnsent(string tableName);
    	/// <summary>
    	/// GetLastEventLogID and PruneEventLog work on the event log without a connection, and
    	/// PruneEventLog reports its outcome as a bool.
    	/// </summary>
    	int GetLastEventLogID();
		bool PruneEventLog(int recordsToKeep);
		/// <summary>
		/// The key column is passed as a string name alongside the TableData.
		/// </summary>
		void UpdateTableFromTableData(TableData data, string idField);
        /// <summary>
        /// These create and truncate the ID-Guid table inside the caller's transaction.
        /// UpdatePunchEmployeesFromIDGuidTable names that table as its source, so it should be
        /// filled before that call.
        /// </summary>
        void CreateIDGuidTable(IDbConnection connection, IDbTransaction transaction);
        void TruncateIDGuidTable(IDbConnection connection, IDbTransaction transaction);
        /// <summary>
        /// The backup and restore calls form a pair that both take the caller's transaction, so
        /// they can share one transaction with the steps run between them.
        /// </summary>
        void CreateClockMessageBackup(IDbConnection connection, IDbTransaction transaction);
        void RestoreClockMessageBackup(IDbConnection connection, IDbTransaction transaction);
        void UpdatePunchEmployeesFromIDGuidTable(IDbConnection connection, IDbTransaction transaction);
    	/// <summary>
    	/// BulkInsert has two forms, taking rows from an XElement or from any IEnumerable of items.
    	/// skipFields lists field names to leave out.
    	/// </summary>
    	int BulkInsert(string tableName, XElement element, string[] skipFields, IDbConnection connection, IDbTransaction transaction);
        int BulkInsert<TItem>(string tableName, IEnumerable<TItem> items, string[] skipFields, IDbConnection connection, IDbTransaction transaction);

        // other
        int PurgePunchesByAge(int maxAgeInDays);
        /// <summary>
        /// ClearGlobalEnvironment takes no arguments and returns nothing, so whatever it clears is
        /// state held by the implementation.
        /// </summary>
        void ClearGlobalEnvironment();


        // **** Schedule Events ****
        RecurringEvent[] GetAllSchedules(IDbConnection connection);
        /// <summary>
        /// Schedules use OpenNETCF.Schedule's RecurringEvent. Events are deleted by Guid, and
        /// SetScheduleDuration takes a duration in milliseconds.
        /// </summary>
        bool InsertSchedule(RecurringEvent schedule, IDbConnection connection);
        bool DeleteScheduleEvent(Guid eventID, IDbConnection connection);
        bool SetScheduleDuration(int durationMs, IDbConnection connection);
        /// <summary>
        /// Unlike the other schedule members, this takes no connection. It sets a sent date on one
        /// punch identified by its Guid.
        /// </summary>
        bool UpdatePunchSentDate(Guid PunchGuid, DateTime SentDate);

		#endregion
	}

	#endregion
}

/*
 * Serves as the SQL Server Compact data provider: the constructor binds a Database to the
 * \FlashDisk\PC600.sdf file and, while IsFirstRun is set, clears that flag and runs
 * DatabaseUpdaterService.UpdateDatabase. Most callers share one connection held in m_connection,
 * which GetDatabaseConnection() creates lazily and reopens when it is not Open, and which Dispose
 * releases. Passing true to the bool overload hands out a separate connection instead. RowExists
 * and ClearTable build plain SQL from a table name and key, and each ClearTable call whose DELETE
 * returns raises TableCleared with that name. Punch employee IDs are re-pointed in steps:
 * CreateIDGuidTable writes each employee's EmployeeID and GUID through IDGuidTable's insert
 * command, UpdatePunchEmployeesFromIDGuidTable reads pairs from IDGuid and rewrites punches whose
 * GUID now maps to another EmployeeID, and TruncateIDGuidTable empties IDGuid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;

using PC600.DAL.Tables;
using PC600.Infrastructure;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF;

namespace PC600.DAL.Services
{
    public partial class SQLCEDataProvider : IDataProvider, IDisposable
    {
        /// <summary>
        /// Sets up the database file binding and, on the first construction where IsFirstRun is
        /// true, brings the schema up to date before the provider is used.
        /// </summary>
        public SQLCEDataProvider()
        {
            // The file path is fixed here, so every instance talks to the same database file on
            // the device.
            Database = new Database(@"\FlashDisk\PC600.sdf");
            // IsFirstRun is set to false before UpdateDatabase is called, so the flag is already
            // cleared even if the update throws.
            if (IsFirstRun)
            {
                // check to see if all tables are here and create/update as necessary
                IsFirstRun = false;
                DatabaseUpdaterService.UpdateDatabase();
            }
        }

        /// <summary>
        /// Reads only the Employees table; unlike the joined query below it yields no department,
        /// pay class, class or type names.
        /// </summary>
        private const string EMPLOYEES_SELECT_SQL =
            "SELECT EmployeeID, GUID, FirstName, LastName, MiddleInitial, BadgeNumber, EmployeePIN, EmployeeNumber, EmployeeTypeID, EmployeeClassID, DepartmentID, PayClassID, EnvironmentID, BasePay, DateOfHire, Picture, UpdateDateTime, EmployeeStatus, OverrideNextPunch, SupportedUserValidationTypes, FingerprintValidationThreshold, LanguageCultureName FROM Employees";
        /// <summary>
        /// Each LEFT OUTER JOIN keeps an employee row even when its lookup row is absent; for
        /// example, an employee whose DepartmentID matches no Departments row still comes back,
        /// with DepartmentName null.
        /// </summary>
        private const string EMPLOYEES_SELECT_SQL2 =
            "SELECT Employees.EmployeeID, Employees.GUID, Employees.FirstName, Employees.LastName, Employees.MiddleInitial, Employees.BadgeNumber, Employees.EmployeePIN, Employees.EmployeeNumber, Employees.EmployeeTypeID, Employees.EmployeeClassID, Employees.DepartmentID, Employees.PayClassID, Employees.EnvironmentID, Employees.BasePay, Employees.DateOfHire, Employees.Picture, Employees.UpdateDateTime, Employees.EmployeeStatus, Employees.OverrideNextPunch, Employees.SupportedUserValidationTypes, Employees.FingerprintValidationThreshold, Employees.AllowAccess, Environments.LanguageCultureName, Environments.UseRanges, Environments.InMessage, Environments.OutMessage, Environments.InAudioCueID, Environments.OutAudioCueID, Departments.DepartmentName, PayClasses.PayClassName, EmployeeClasses.EmployeeClassName, EmployeeTypes.EmployeeTypeName FROM Employees LEFT OUTER JOIN EmployeeClasses ON Employees.EmployeeClassID = EmployeeClasses.EmployeeClassID LEFT OUTER JOIN EmployeeTypes ON Employees.EmployeeTypeID = EmployeeTypes.EmployeeTypeID LEFT OUTER JOIN Environments ON Employees.EnvironmentID = Environments.EnvironmentID LEFT OUTER JOIN Departments ON Employees.DepartmentID = Departments.DepartmentID LEFT OUTER JOIN PayClasses ON Employees.PayClassID = PayClasses.PayClassID";
        /// <summary>
        /// Returns the GlobalEnvironmentID stored in SystemInfo, which can then be put into the {0}
        /// slot of ENVIRONMENT_GLOBAL_SELECT_SQL.
        /// </summary>
        private const string SYSINFO_ENV_SELECT_SQL = "SELECT GlobalEnvironmentID from SystemInfo";

        private const string ENVIRONMENT_SELECT_SQL =
            "SELECT EnvironmentID, LanguageCultureName, UseRanges, InMessage, OutMessage, InAudioCueID, OutAudioCueID from Environments";

        /// <summary>
        /// The {0} placeholder must be filled with String.Format before use; with 2 the query ends
        /// in WHERE EnvironmentID = 2.
        /// </summary>
        private const string ENVIRONMENT_GLOBAL_SELECT_SQL =
            "SELECT EnvironmentID, LanguageCultureName, UseRanges, InMessage, OutMessage, InAudioCueID, OutAudioCueID from Environments WHERE EnvironmentID = {0}";
        /// <summary>
        /// Joined to Benefits so each balance row carries its benefit name; an unmatched BenefitID
        /// leaves BenefitID and BenefitName null.
        /// </summary>
        private const string EMPLOYEE_BENEFIT_SELECT_SQL =
           "SELECT EmployeeBenefit.EmployeeID, EmployeeBenefit.Allowed, EmployeeBenefit.Taken, EmployeeBenefit.Balance, Benefits.BenefitID, Benefits.BenefitName FROM EmployeeBenefit LEFT OUTER JOIN Benefits ON EmployeeBenefit.BenefitID = Benefits.BenefitID";
        private const string PUNCHES_SELECT_SQL =
            "SELECT Punches.GUID, Punches.EmployeeID, Punches.DepartmentID, Punches.RecordedOn, Punches.DSTSinceLastPunch, Punches.VerifiedDirection, Punches.TransactionID, Punches.SupervisorOverrideID, TransactionTypes.TransactionTypeID, TransactionTypes.TransactionTypeDisplay, Departments.DepartmentName FROM Punches LEFT OUTER JOIN TransactionTypes ON Punches.TransactionTypeID = TransactionTypes.TransactionTypeID LEFT OUTER JOIN Departments ON Punches.DepartmentID = Departments.DepartmentID";
        /// <summary>
        /// Same columns and joins as PUNCHES_SELECT_SQL, limited to rows whose SentToHost is still
        /// NULL, that is, punches not yet marked as sent.
        /// </summary>
        private const string PUNCHES_SELECT_PENDING_SQL =
            "SELECT Punches.GUID, Punches.EmployeeID, Punches.DepartmentID, Punches.RecordedOn, Punches.DSTSinceLastPunch, Punches.VerifiedDirection, Punches.TransactionID, Punches.SupervisorOverrideID, TransactionTypes.TransactionTypeID, TransactionTypes.TransactionTypeDisplay, Departments.DepartmentName FROM Punches LEFT OUTER JOIN TransactionTypes ON Punches.TransactionTypeID = TransactionTypes.TransactionTypeID LEFT OUTER JOIN Departments ON Punches.DepartmentID = Departments.DepartmentID Where Punches.SentToHost is NULL";
        private const string TIPS_SELECT_SQL =
            "SELECT TransactionID, GUID, EmployeeID, RecordedOn, Amount FROM Tips";
        private const string EMPLOYEE_TYPES_SELECT_SQL =
            "SELECT EmployeeTypeID, EmployeeTypeName FROM EmployeeTypes";
        private const string WORKED_HOURS_SELECT_SQL =
            "SELECT EmployeeID, HoursLastPeriod, HoursThisPeriod, AsOf FROM WorkedHours";
        private const string AUDIO_CUES_SELECT_SQL =
            "SELECT AudioCueID, Filename, FriendlyName FROM AudioCues";
        /// <summary>
        /// A range linked to no environment comes back once with a null EnvironmentID, while a
        /// range linked to two environments comes back twice, once per EnvironmentID.
        /// </summary>
        private const string MESSAGE_RANGE_SELECT_SQL =
            "SELECT MessageRanges.MessageRangeID, MessageRanges.StartTime, MessageRanges.StopTime, MessageRanges.Message, MessageRanges.AudioCueID,  EnvironmentMessageRange.EnvironmentID FROM MessageRanges LEFT OUTER JOIN EnvironmentMessageRange ON MessageRanges.MessageRangeID = EnvironmentMessageRange.MessageRangeID";
        private const string MESSAGE_LISTSELECT_SQL =
            "SELECT MessageID, MessageText FROM MessageList";
        private const string CUSTOM_MESSAGES_SELECT_SQL =
            "SELECT EmployeeID, EmployeeGuid, Message, AudioCueID, InPunch, Remaining, ClockCreated FROM CustomMessages";
        /// <summary>
        /// Uses the same column list, in the same order, as CUSTOM_MESSAGES_SELECT_SQL, so rows
        /// from the backup table can be read by the same positions.
        /// </summary>
        private const string CUSTOM_MESSAGES_TEMP_SELECT_SQL =
            "SELECT EmployeeID, EmployeeGuid, Message, AudioCueID, InPunch, Remaining, ClockCreated FROM CustomMessagesBackup";
        private const string DAYSOFWEEK_SELECT_SQL =
            "SELECT DayOfWeekID, DayOfWeekDisplay FROM DaysOfWeek";
        private const string LOCKOUTS_SELECT_SQL =
            "SELECT LockoutID, EmployeeID, EmployeeGuid, LockoutDate, LockoutTime, ScheduledTime, LockoutType FROM Lockouts";
        /// <summary>
        /// Selects every column, so the column order follows the SupervisorEmployees table
        /// definition rather than this text.
        /// </summary>
        private const string SUPERVISEDEMPLOYEES_SELECT_SQL =
            "Select * from SupervisorEmployees";
        private const string SUPERVISOROVERRIDES_SELECT_SQL =
            "SELECT SupervisorOverrides.SupervisorOverrideID, SupervisorOverrides.GUID, SupervisorOverrides.SupervisorID, SupervisorOverrides.UploadDate, SupervisorOverrideCodes.SupervisorOverrideCodeID, SupervisorOverrideCodes.SupervisorOverrideCodeDisplay FROM SupervisorOverrides LEFT OUTER JOIN SupervisorOverrideCodes ON SupervisorOverrides.SupervisorOverrideCodeID = SupervisorOverrideCodes.SupervisorOverrideCodeID";
        private const string SUPERVISOROVERRIDE_CODES_SELECT_SQL =
            "SELECT SupervisorOverrideCodeID, SupervisorOverrideCodeDisplay FROM SupervisorOverrideCodes";
        private const string TRANSACTIONTYPE_CODES_SELECT_SQL =
            "SELECT TransactionTypeID, TransactionTypeDisplay FROM TransactionTypes";
        private const string DEPARTMENTS_SELECT_SQL =
            "SELECT DepartmentID, DepartmentName FROM Departments";
        private const string FINGERPRINT_TEMPLATES_SELECT_SQL =
            "SELECT TemplateID, GUID, EmployeeID, FingerID1, FingerID2, PrintData1, PrintData2, StoredOn FROM FingerprintTemplates";
        private const string FINGERPRINTS_FMD_SELECT_SQL =
            "SELECT GUID, EmployeeID, FingerID, SavedIndex, FMDString, Flags, StoredOn, SentToHost FROM FingerprintFMDs";
        private const string SYSTEMINFO_SELECT_SQL =
            "SELECT * FROM SystemInfo";
        private const string ENVIRONMENT_MESSAGE_RANGES_SELECT_SQL =
            "SELECT * FROM EnvironmentMessageRange";
        private const string BENEFITS_SELECT_SQL =
            "SELECT BenefitID, BenefitName FROM Benefits";
        private const string PAYCLASS_SELECT_SQL =
            "SELECT PayClassID, PayClassName FROM PayClasses";
        private const string EMPLOYEE_CLASS_SELECT_SQL =
            "SELECT EmployeeClassID, EmployeeClassName FROM EmployeeClasses";
        private const string EMPLOYEE_ALLOWED_DEPTS_SELECT_SQL =
            "SELECT EmployeeID, DepartmentID FROM EmployeeAllowedDepartments";
        /// <summary>
        /// Sorted by EventTime descending, so the newest event is read first.
        /// </summary>
        private const string EVENTLOG_SELECT_SQL =
            "SELECT * FROM EventLog ORDER BY EventTime DESC";
        private const string COMPANY_SELECT_SQL =
            "SELECT CompanyName, LicenseCode FROM Company";

        /// <summary>
        /// Each dictionary below pairs a string key with an int value; none is assigned in these
        /// methods, so each starts out null.
        /// </summary>
        private Dictionary<string, int> m_employeeFieldOrdinals;
        private Dictionary<string, int> m_messageRangeOrdinals;
        private Dictionary<string, int> m_envMessageRangeOrdinals;
        private Dictionary<string, int> m_audioCuesOrdinals;
        private Dictionary<string, int> m_workedHoursFieldOrdinals;
        private Dictionary<string, int> m_tipsFieldOrdinals;
        private Dictionary<string, int> m_punchesFieldOrdinals;
        private Dictionary<string, int> m_employeeBenefitFieldOrdinals;
        private Dictionary<string, int> m_employeeClassesFieldOrdinals;
        private Dictionary<string, int> m_messageListFieldOrdinals;
        private Dictionary<string, int> m_customMessageOrdinals;
        private Dictionary<string, int> m_daysOfWeekFieldOrdinals;
        private Dictionary<string, int> m_lockoutsFieldOrdinals;
        private Dictionary<string, int> m_supervisorOverridesFieldOrdinals;
        private Dictionary<string, int> m_supervisorOverrideCodesFieldOrdinals;
        private Dictionary<string, int> m_transactionTypesFieldOrdinals;
        private Dictionary<string, int> m_departmentsFieldOrdinals;
        private Dictionary<string, int> m_employeeTypesFieldOrdinals;
        private Dictionary<string, int> m_benefitsFieldOrdinals;
        private Dictionary<string, int> m_fingerprintTemplatesFieldOrdinals;
        private Dictionary<string, int> m_fingerprintFMDFieldOrdinals;
        private Dictionary<string, int> m_payClassFieldOrdinals;
        private Dictionary<string, int> m_employeeAllowedDepartmentFieldOrdinals;
        private Dictionary<string, int> m_systemInfoFieldOrdinals;
        private Dictionary<string, int> m_environmentFieldOrdinals;
        private Dictionary<string, int> m_punchTableOrdinals;
        private Dictionary<string, int> m_eventLogTableOrdinals;
        private Dictionary<string, int> m_companyTableOrdinals;
        private Dictionary<string, int> m_supervisedEmployeeOrdinals;

        /// <summary>
        /// Table helper objects, one field per table; these methods assign none of them, so each
        /// starts out null.
        /// </summary>
        private ScheduleTable m_scheduleTable;
        private EmployeeTable m_employeeTable;
        private EmployeeClassesTable m_employeeClassesTable;
        private EmployeeTypesTable m_employeeTypesTable;
        private DepartmentsTable m_departmentsTable;
        private PayClassesTable m_payClassesTable;
        private EnvironmentsTable m_environmentsTable;
        private EmployeeBenefitTable m_employeeBenefitTable;
        private PunchesTable m_punchesTable;
        private TipsTable m_tipsTable;
        private WorkedHoursTable m_workedHoursTable;
        private AudioCuesTable m_audioCuesTable;
        private EnvironmentMessageRangeTable m_environmentMessageRangeTable;
        private MessageRangesTable m_messageRangesTable;
        private MessageListTable m_messageListTable;
        private CustomMessagesTable m_customMessagesTable;
        private CustomMessagesBackupTable m_customMessagesBackupTable;
        private DaysOfWeekTable m_daysOfWeekTable;
        private LockoutsTable m_lockoutsTable;
        private SupervisorOverridesTable m_supervisorOverridesTable;
        private SupervisorOverrideCodesTable m_supervisorOverrideCodesTable;
        private TransactionTypesTable m_transactionTypesTable;
        private BenefitsTable m_benefitsTable;
        private FingerprintTemplatesTable m_fingerprintTemplatesTable;
        private FingerprintFMDTable m_fingerprintFMDTable;
        private EmployeeAllowedDepartmentsTable m_employeeAllowedDepartmentsTable;
        private SystemInfoTable m_systemInfoTable;
        private EventLogTable m_eventLogTable;
        private CompanyTable m_companyTable;
        private SupervisorEmployeesTable m_supervisorEmployeeTable;

        /// <summary>
        /// Holds an environment object; it starts out null and is not assigned in these methods.
        /// </summary>
        private IEnvironment m_globalEnvironment;

        /// <summary>
        /// The one shared connection returned by GetDatabaseConnection(); null until first
        /// requested and again after Dispose.
        /// </summary>
        private SqlCeConnection m_connection;
        /// <summary>
        /// Releases only the shared connection; connections handed out by
        /// GetDatabaseConnection(true) are not tracked here and must be disposed by whoever asked
        /// for them.
        /// </summary>
        public void Dispose()
        {
            if (m_connection != null)
            {
                m_connection.Dispose();
                // Clearing the field lets a later GetDatabaseConnection() build a fresh connection
                // instead of reusing a disposed one, and makes a second Dispose call do nothing.
                m_connection = null;
            }
        }

        #region Methods
        #region Database Methods
        private Database Database { get; set; }
        /// <summary>
        /// With createNew true the caller gets a separate connection from
        /// Database.CreateConnection, returned without the Open step the shared path performs; with
        /// false this falls through to the shared, opened connection.
        /// </summary>
        public IDbConnection GetDatabaseConnection(bool createNew)
        {
            if (createNew)
                return Database.CreateConnection();

            return GetDatabaseConnection();
        }

        // return the singleton connection object
        public IDbConnection GetDatabaseConnection()
        {
            // Created lazily, so no connection exists until the first caller needs one.
            if (m_connection == null)
                m_connection = Database.CreateConnection();
            // Any state other than Open, such as Closed, triggers an Open attempt; a connection
            // that is already open is returned unchanged.
            if (m_connection.State != ConnectionState.Open)
            {
                try
                {
                    m_connection.Open();
                }
                catch (ObjectDisposedException)
                {
                    // If the held connection was disposed elsewhere, Open throws
                    // ObjectDisposedException; a replacement is created and opened, and a failure
                    // on that second Open propagates to the caller.
                    m_connection = Database.CreateConnection();
                    m_connection.Open();
                }
            }
            return m_connection;
        }

        // check for existance of row by key and ID
        public bool RowExists(ITable table, int rowID, IDbConnection connection)
        {
            // The SQL is built by formatting the table name, key field name and integer ID into
            // the text; for table Employees with key EmployeeID and rowID 5 it reads SELECT
            // COUNT(*) FROM Employees WHERE EmployeeID = 5.
            using (SqlCeCommand cmd = new SqlCeCommand(String.Format(@"SELECT COUNT(*) FROM {0} WHERE {1} = {2}",
                                                                     table.Name,
                                                                     table.KeyField.Name,
                                                                     rowID),
                                                       connection as SqlCeConnection))
            {
                // The cast unboxes directly, so it relies on COUNT(*) coming back as an Int32; the
                // command also runs with no transaction attached.
                int count = (int)cmd.ExecuteScalar();

                // Any count of one or more gives true, so duplicate keys still read as a single
                // existing row.
                return (count > 0);
            }
        }

        public bool RowExists(PC600.Infrastructure.BusinessEntities.ITable table, Guid rowID, IDbConnection connection)
        {
            // The Guid is formatted with its default ToString, the hyphenated 8-4-4-4-12 form, and
            // wrapped in single quotes, so the key column is compared as text.
            using (SqlCeCommand cmd = new SqlCeCommand(String.Format(@"SELECT COUNT(*) FROM {0} WHERE {1} = '{2}'",
                                                                     table.Name,
                                                                     table.KeyField.Name,
                                                                     rowID),
                                                       connection as SqlCeConnection))
            {
                int count = (int)cmd.ExecuteScalar();

                return (count > 0);
            }
        }

        // check for existance of row with a singular "empty" row in it
        public bool RowExists(ITable table, IDbConnection connection)
        {
            // No WHERE clause: the result is true as soon as the table holds any row at all,
            // whatever its contents.
            using (SqlCeCommand cmd = new SqlCeCommand(String.Format(@"SELECT COUNT(*) FROM {0}",
                                                                     table.Name),
                                                       connection as SqlCeConnection))
            {
                int count = (int)cmd.ExecuteScalar();

                return (count > 0);
            }
        }

        /// <summary>
        /// Deletes every row of the named table, inside the given transaction when one is passed,
        /// and reports whether anything was removed.
        /// </summary>
        public bool ClearTable(string tableName, IDbConnection connection, IDbTransaction transaction)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = String.Format(@"DELETE FROM {0}", tableName);
                cmd.Connection = connection as SqlCeConnection;
                // A null transaction leaves the command outside any transaction, so the delete
                // takes effect on its own.
                if (transaction != null)
                    cmd.Transaction = transaction as SqlCeTransaction;
                // True only when at least one row was deleted; clearing an already empty table
                // returns false.
                bool result = (cmd.ExecuteNonQuery() > 0);

                // The event fires whether or not rows were deleted, but only after ExecuteNonQuery
                // returns; if it throws, no event is raised. When a transaction was passed,
                // subscribers hear of the clear before the caller commits or rolls back.
                RaiseTableCleared(tableName);

                return result;
            }
        }

        /// <summary>
        /// Convenience overload that clears the table with no transaction, so the delete is not
        /// tied to any caller-controlled commit.
        /// </summary>
        public bool ClearTable(string tableName, IDbConnection connection)
        {
            return ClearTable(tableName, connection, null);
        }

        /// <summary>
        /// Published under the topic string in the attribute; the OpenNETCF.IoC event broker wires
        /// subscribers to it by that topic.
        /// </summary>
        [EventPublication("event:SystemInfoChanged")]
        public event EventHandler<GenericEventArgs<ISystemInfo>> SystemInfoChanged;

        [EventPublication("event:TableCleared")]
        public event EventHandler<GenericEventArgs<string>> TableCleared;
        private void RaiseTableCleared(string tableName)
        {
            // Copying the delegate to a local first means a subscriber removed after the null
            // check cannot leave a null delegate to be invoked.
            var handler = this.TableCleared;
            if (handler == null) return;

            handler(this, new GenericEventArgs<string>(tableName));
        }

        [EventPublication("event:TableMarkedAsSent")]
        public event EventHandler<GenericEventArgs<string>> TableMarkedAsSent;

        /// <summary>
        /// Filled in by the OpenNETCF.IoC container when this object is built through it; otherwise
        /// the property stays null.
        /// </summary>
        [ServiceDependency]
        public IEntityService EntityService { get; set; }

        [ServiceDependency]
        public IStringService StringService { get; set; }

        // reinitialize the table structure for ID/GUID
        public void CreateIDGuidTable(IDbConnection connection, IDbTransaction transaction)
        {
            Dictionary<int, string> employeeIDHash = new Dictionary<int, string>();
            IDGuidTable idGuidTable = new IDGuidTable();

            // The read runs on the caller's connection and transaction, so it sees employee rows
            // the transaction has already changed.
            using (SqlCeCommand employeeCmd = new SqlCeCommand("SELECT EmployeeID, GUID FROM Employees", connection as SqlCeConnection, transaction as SqlCeTransaction))
            {
                using (SqlCeDataReader employeeReader = employeeCmd.ExecuteReader())
                {
                    while (employeeReader.Read())
                    {
                        // A NULL GUID is stored as an empty string, so every snapshot row has a
                        // non-null GUID for the later GetString read.
                        string guid = employeeReader.IsDBNull(1) ? String.Empty : employeeReader.GetString(1);
                        // Dictionary.Add throws if the same EmployeeID is read twice, which aborts
                        // the snapshot before any row is inserted.
                        employeeIDHash.Add(employeeReader.GetInt32(0), guid);
                    }
                }
            }

            // now populate the new table from the hash
            using (SqlCeCommand idGuidInsertCommand = idGuidTable.GetInsertCommand() as SqlCeCommand)
            {
                idGuidInsertCommand.Connection = connection as SqlCeConnection;
                // One command is reused for every row; only the two parameter values change
                // between executions, so one row is inserted per employee read.
                foreach (KeyValuePair<int, string> item in employeeIDHash)
                {
                    idGuidInsertCommand.Parameters["@EmployeeID"].Value = item.Key;
                    idGuidInsertCommand.Parameters["@GUID"].Value = item.Value;
                    idGuidInsertCommand.ExecuteNonQuery();
                }
            }
        }

        // truncate the IDGuid table
        public void TruncateIDGuidTable(IDbConnection connection, IDbTransaction transaction)
        {
            // Goes through ClearTable, so TableCleared is raised with "IDGuid" once the delete
            // completes.
            ClearTable("IDGuid", connection, transaction);
        }

        // use the temporary IDGuid table to update everything in Punches with the new EmployeeID (by GUID)
        public void UpdatePunchEmployeesFromIDGuidTable(IDbConnection connection, IDbTransaction transaction)
        {
            // Maps each old EmployeeID to the ID now held by the employee with the same GUID; only
            // IDs that actually changed are entered.
            Dictionary<int, int> idMap = new Dictionary<int, int>();
            using (SqlCeCommand idGuidCmd = new SqlCeCommand("SELECT EmployeeID, GUID FROM IDGuid", connection as SqlCeConnection, transaction as SqlCeTransaction))
            {
                using (SqlCeDataReader idGuidReader = idGuidCmd.ExecuteReader())
                {
                    // loop over all existing IDGuids
                    while (idGuidReader.Read())
                    {
                        int oldId = idGuidReader.GetInt32(0);
                        // GetString throws on a NULL GUID; rows written by CreateIDGuidTable hold
                        // an empty string instead of NULL.
                        string guid = idGuidReader.GetString(1);

                        // find the current ID of the employee
                        int newId;
                        // This command runs in the transaction the caller passed in, like the
                        // reader above it.
                        using (SqlCeCommand employeeIdCmd = new SqlCeCommand(@"SELECT EmployeeID FROM Employees WHERE GUID = @GUID", connection as SqlCeConnection, transaction as SqlCeTransaction))
                        {
                            // The GUID is passed as a parameter rather than formatted into the SQL
                            // text.
                            employeeIdCmd.Parameters.AddWithValue("@GUID", guid);
                            // When no employee now carries this GUID, the punches keep oldId.
                            object found = employeeIdCmd.ExecuteScalar();
                            // If several employees share the GUID, ExecuteScalar returns the
                            // EmployeeID from the first row it reads.
                            newId = found == null || found == DBNull.Value ? oldId : Convert.ToInt32(found);
                        }

                        // if it has changed, note it for the update of all Punches
                        if (newId != oldId)
                        {
                            // The indexer overwrites instead of throwing, so if IDGuid holds the
                            // same old ID twice the mapping from the last row read wins.
                            idMap[oldId] = newId;
                        }
                    }
                }
            }

            // one statement maps every old ID from the original values, so a punch already moved
            // is not matched again by a later old ID
            if (idMap.Count > 0)
            {
                // Example: with idMap {3 to 7, 7 to 9} the text becomes UPDATE Punches SET
                // EmployeeID = CASE EmployeeID WHEN @OldID0 THEN @NewID0 WHEN @OldID1 THEN @NewID1
                // END WHERE EmployeeID IN (@OldID0, @OldID1). A punch at 3 ends at 7 and one at 7
                // ends at 9; two separate updates run one after the other would push the first
                // punch on to 9.
                using (SqlCeCommand updateCmd = new SqlCeCommand())
                {
                    StringBuilder cases = new StringBuilder();
                    StringBuilder ids = new StringBuilder();
                    // n numbers each parameter pair, so each map entry adds one WHEN branch, one
                    // IN entry and two parameters.
                    int n = 0;
                    foreach (KeyValuePair<int, int> item in idMap)
                    {
                        cases.AppendFormat(" WHEN @OldID{0} THEN @NewID{0}", n);
                        ids.AppendFormat(n == 0 ? "@OldID{0}" : ", @OldID{0}", n);
                        updateCmd.Parameters.AddWithValue("@OldID" + n, item.Key);
                        updateCmd.Parameters.AddWithValue("@NewID" + n, item.Value);
                        n++;
                    }
                    // The WHERE clause limits the update to mapped IDs, so the CASE never meets an
                    // unmatched value that would set EmployeeID to NULL.
                    updateCmd.CommandText = String.Format(@"UPDATE Punches SET EmployeeID = CASE EmployeeID{0} END WHERE EmployeeID IN ({1})", cases, ids);
                    updateCmd.Connection = connection as SqlCeConnection;
                    updateCmd.Transaction = transaction as SqlCeTransaction;
                    updateCmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs a query on the given connection with no transaction and returns the raw first
        /// column of the first row, which can be null or DBNull, so callers must convert it
        /// themselves.
        /// </summary>
        private object ExecuteScalar(string sql, System.Data.IDbConnection connection)
        {
            using (SqlCeCommand cmd = new SqlCeCommand(sql, connection as SqlCeConnection))
            {
                return cmd.ExecuteScalar();
            }
        }
        #endregion // Database Methods
        #endregion // Methods

        #region Properties
        /// <summary>
        /// Command slots for the tables above; none is assigned in these methods, so each starts
        /// out null.
        /// </summary>
        private SqlCeCommand EmployeeClassInsertCommand { get; set; }
        private SqlCeCommand EmployeeTypeInsertCommand { get; set; }
        private SqlCeCommand EmployeeTypeDeleteCommand { get; set; }
        private SqlCeCommand EmployeeInsertCommand { get; set; }
        private SqlCeCommand EmployeeDeleteCommand { get; set; }
        private SqlCeCommand DepartmentInsertCommand { get; set; }
        private SqlCeCommand DepartmentDeleteCommand { get; set; }
        private SqlCeCommand PayClassInsertCommand { get; set; }
        private SqlCeCommand PayClassesDeleteCommand { get; set; }
        private SqlCeCommand EnvironmentInsertCommand { get; set; }
        private SqlCeCommand EnvironmentUpdateCommand { get; set; }
        private SqlCeCommand EnvironmentDeleteCommand { get; set; }
        private SqlCeCommand EmployeeBenefitInsertCommand { get; set; }
        private SqlCeCommand EmployeeBenefitDeleteCommand { get; set; }
        private SqlCeCommand PunchesInsertCommand { get; set; }
        private SqlCeCommand PunchesUpdateCommand { get; set; }
        private SqlCeCommand PunchesDeleteCommand { get; set; }
        private SqlCeCommand TipsInsertCommand { get; set; }
        private SqlCeCommand TipsDeleteCommand { get; set; }
        private SqlCeCommand WorkedHoursInsertCommand { get; set; }
        private SqlCeCommand WorkedHoursDeleteCommand { get; set; }
        private SqlCeCommand AudioCuesInsertCommand { get; set; }
        private SqlCeCommand AudioCuesDeleteCommand { get; set; }
        private SqlCeCommand EnvironmentMessageRangeInsertCommand { get; set; }
        private SqlCeCommand MessageRangesInsertCommand { get; set; }
        private SqlCeCommand MessageListInsertCommand { get; set; }
        private SqlCeCommand MessageListDeleteCommand { get; set; }
        private SqlCeCommand CustomMessagesInsertCommand { get; set; }
        private SqlCeCommand BenefitsDeleteCommand { get; set; }
        private SqlCeCommand BenefitInsertCommand { get; set; }
        private SqlCeCommand EmployeeClassUpdateCommand { get; set; }
        private SqlCeCommand EmployeeAllowedDepartmentInsertCommand { get; set; }
        private SqlCeCommand LockoutsInsertCommand { get; set; }
        private SqlCeCommand LockoutsUpdateCommand { get; set; }
        private SqlCeCommand LockoutsDeleteCommand { get; set; }
        private SqlCeCommand SupervisedEmployeeInsertCommand { get; set; }
        private SqlCeCommand SupervisorOverridesInsertCommand { get; set; }
        private SqlCeCommand SupervisorOverrideCodesInsertCommand { get; set; }
        private SqlCeCommand DaysOfWeekInsertCommand { get; set; }
        private SqlCeCommand DaysOfWeekDeleteCommand { get; set; }
        private SqlCeCommand TransactionTypesInsertCommand { get; set; }
        private SqlCeCommand TransactionTypeDeleteCommand { get; set; }
        private SqlCeCommand BenefitsInsertCommand { get; set; }
        private SqlCeCommand FingerprintTemplatesInsertCommand { get; set; }
        private SqlCeCommand FingerprintFMDInsertCommand { get; set; }
        private SqlCeCommand SystemInfoInsertCommand { get; set; }
        private SqlCeCommand SystemInfoUpdateCommand { get; set; }
        private SqlCeCommand EventLogInsertCommand { get; set; }
        private SqlCeCommand CompanyInsertCommand { get; set; }
        private SqlCeCommand CompanyUpdateCommand { get; set; }
        private SqlCeCommand ScheduleInsertCommand { get; set; }
        #endregion
    }
}

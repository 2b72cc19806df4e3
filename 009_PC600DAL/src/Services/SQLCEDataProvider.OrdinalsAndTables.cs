/*
 * Builds and runs a company insert, converts nullable database values, caches
 * column-name-to-ordinal maps for many tables, lazily creates table-definition objects, and runs
 * two lookups on the employee and event log tables. Each ordinal method fills its dictionary field
 * from the first result set it is handed and then keeps it, so later reads can index columns by
 * name. Three of them take a rebuild flag that discards the cache first. Each table property
 * creates its object on first access and returns that same instance afterwards. InsertCompany
 * depends on CompanyTable for both its duplicate check and its cached insert command.
 * GetEntityIDFromEmployee rebuilds the employee ordinals, reads one row by index seek, and then
 * clears that cache again.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Text;
using PC600.Infrastructure.BusinessEntities;
using System.Diagnostics;
using PC600.DAL.Tables;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure;

namespace PC600.DAL.Services
{
  public partial class SQLCEDataProvider : IDataProvider, IDisposable
    {
        #region CompanyTable
        /// <summary>
        /// Returns false without writing when RowExists finds a row with this CompanyID. Otherwise
        /// it fills every parameter on a reused command and returns true when the insert reports at
        /// least one affected row. Because the command object is shared across calls, each call
        /// must overwrite every parameter and the connection, which is what the lines below do.
        /// </summary>
        public bool InsertCompany(ICompany company, IDbConnection connection)
        {
            if (RowExists(CompanyTable, company.CompanyID, connection)) return false;
            // The insert command is built only once from CompanyTable and kept in
            // CompanyInsertCommand, so later calls skip rebuilding it. The result must be a
            // SqlCeCommand, since the as cast otherwise yields null.
            if(CompanyInsertCommand == null)  
                CompanyInsertCommand = CompanyTable.GetInsertCommand() as SqlCeCommand;
            // The connection is reassigned on every call because the cached command may still be
            // bound to the connection passed in an earlier call.
            CompanyInsertCommand.Connection = connection as SqlCeConnection;
            CompanyInsertCommand.Parameters["@CompanyID"].Value = company.CompanyID;
            // Both null and empty strings are written as NULL, so a company saved with an empty
            // name reads back as NULL rather than as an empty string. The (object) cast gives both
            // branches of the conditional one type. The same rule applies to every text column
            // that follows.
            CompanyInsertCommand.Parameters["@CompanyName"].Value = string.IsNullOrEmpty(company.CompanyName) ? (object)DBNull.Value : company.CompanyName;
            CompanyInsertCommand.Parameters["@Address1"].Value = string.IsNullOrEmpty(company.Address1) ? (object)DBNull.Value : company.Address1;
            CompanyInsertCommand.Parameters["@Address2"].Value = string.IsNullOrEmpty(company.Address2) ? (object)DBNull.Value : company.Address2;
            CompanyInsertCommand.Parameters["@City"].Value = string.IsNullOrEmpty(company.City) ? (object)DBNull.Value : company.City;
            CompanyInsertCommand.Parameters["@State"].Value = string.IsNullOrEmpty(company.State) ? (object)DBNull.Value : company.State;
            CompanyInsertCommand.Parameters["@PostalCode"].Value = string.IsNullOrEmpty(company.PostalCode) ? (object)DBNull.Value : company.PostalCode;
            CompanyInsertCommand.Parameters["@Country"].Value = string.IsNullOrEmpty(company.Country) ? (object)DBNull.Value : company.Country;
            CompanyInsertCommand.Parameters["@Phone"].Value = string.IsNullOrEmpty(company.Phone) ? (object)DBNull.Value : company.Phone;
            CompanyInsertCommand.Parameters["@Fax"].Value = string.IsNullOrEmpty(company.Fax) ? (object)DBNull.Value : company.Fax;
            CompanyInsertCommand.Parameters["@Homepage"].Value = string.IsNullOrEmpty(company.Homepage) ? (object)DBNull.Value : company.Homepage;
            CompanyInsertCommand.Parameters["@LicenseCode"].Value = string.IsNullOrEmpty(company.LicenseCode) ? (object)DBNull.Value : company.LicenseCode;            
            // DateTime.MinValue is treated as "never sent" and stored as NULL, while any other
            // value is stored as is. The company object must also implement IEntity for the casts
            // on this line to work.
            CompanyInsertCommand.Parameters["@SentToHost"].Value = (company as IEntity).SentToHost == DateTime.MinValue ? (object)DBNull.Value : (object)((IEntity)company).SentToHost;
            // ExecuteNonQuery returns the affected row count, so a single successful insert gives
            // 1, which maps to true.
            bool result = CompanyInsertCommand.ExecuteNonQuery() > 0;
            return result;
        }
        #endregion

        #region Utility methods
        /// <summary>
        /// Maps DBNull to default(T), which is 0 for int, null for string and DateTime.MinValue for
        /// DateTime. Otherwise it unboxes with a direct cast, so T must match the stored type
        /// exactly. For example, a boxed Int32 requested as long throws InvalidCastException.
        /// </summary>
        private T GetDataValue<T>(object o)
        {
            return (o == DBNull.Value ? default(T) : (T)o);
        }         
        #endregion
        #region Find field ordinals

        /// <summary>
        /// Maps each column name of rs to its index. With rebuild true the old map is dropped
        /// first; otherwise an existing map is returned untouched, even if rs has a different
        /// column layout. Dictionary.Add throws ArgumentException if two columns share a name.
        /// </summary>
        private void GetEmployeeFieldOrdinals(SqlCeResultSet rs, bool rebuild = false)
        {
            if (rebuild) m_employeeFieldOrdinals = null;
            if (m_employeeFieldOrdinals != null) return;
            m_employeeFieldOrdinals = new Dictionary<string, int>();
            // For a result set with columns EmployeeID, GUID, the loop produces {"EmployeeID": 0,
            // "GUID": 1}.
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_employeeFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Follows the same pattern as the employee version but has no rebuild flag. Once filled,
        /// this map is never reset in this code, so every later result set it is used with must
        /// have the same column order.
        /// </summary>
        private void GetEmployeeBenefitFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_employeeBenefitFieldOrdinals != null) return;
            m_employeeBenefitFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_employeeBenefitFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Kept separate from m_messageRangeOrdinals, so the two message-range maps can hold
        /// different layouts.
        /// </summary>
        private void GetEnvironmentMessageRangeFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_envMessageRangeOrdinals != null) return;
            m_envMessageRangeOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_envMessageRangeOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// m_punchesFieldOrdinals is independent of m_punchTableOrdinals, which
        /// GetPunchTableFieldOrdinals fills. Filling one does not fill the other.
        /// </summary>
        private void GetPunchesFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_punchesFieldOrdinals != null) return;
            m_punchesFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_punchesFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Unlike the employee version, callers must pass rebuild explicitly. Passing true forces
        /// the map to be rebuilt from this rs.
        /// </summary>
        private void GetPunchTableFieldOrdinals(SqlCeResultSet rs, bool rebuild)
        {
            if (rebuild) m_punchTableOrdinals = null;
            if (m_punchTableOrdinals != null) return;
            m_punchTableOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_punchTableOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Filled once and then returned as is on later calls, with the same no-rebuild rule as
        /// GetEmployeeBenefitFieldOrdinals.
        /// </summary>
        private void GetTipsFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_tipsFieldOrdinals != null) return;
            m_tipsFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_tipsFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetEmployeeTypesFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_employeeTypesFieldOrdinals != null) return;
            m_employeeTypesFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_employeeTypesFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetWorkedHoursFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_workedHoursFieldOrdinals != null) return;
            m_workedHoursFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_workedHoursFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetAudioCuesFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_audioCuesOrdinals != null) return;
            m_audioCuesOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_audioCuesOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Separate from the environment message-range map, even if both result sets expose the
        /// same column names.
        /// </summary>
        private void GetMessageRangeFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_messageRangeOrdinals != null) return;
            m_messageRangeOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_messageRangeOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetMessageListFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_messageListFieldOrdinals != null) return;
            m_messageListFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_messageListFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Caches the layout of the first rs it receives, and nothing in this code ever clears it.
        /// </summary>
        private void GetEmployeeClassesFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_employeeClassesFieldOrdinals != null) return;
            m_employeeClassesFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_employeeClassesFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetSupervisedEmployeesFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_supervisedEmployeeOrdinals != null) return;
            m_supervisedEmployeeOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_supervisedEmployeeOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetEmployeeAllowedDepartmentFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_employeeAllowedDepartmentFieldOrdinals != null) return;
            m_employeeAllowedDepartmentFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_employeeAllowedDepartmentFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Same fill-once behaviour; the map is kept for the lifetime of this provider instance.
        /// </summary>
        private void GetCustomMessageOrdinals(SqlCeResultSet rs)
        {
            if (m_customMessageOrdinals != null) return;
            m_customMessageOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_customMessageOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetDaysOfWeekOrdinals(SqlCeResultSet rs)
        {
            if (m_daysOfWeekFieldOrdinals != null) return;
            m_daysOfWeekFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_daysOfWeekFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Like GetPunchTableFieldOrdinals, this takes a required rebuild flag that clears the
        /// cached map before refilling it.
        /// </summary>
        private void GetLockoutsOrdinals(SqlCeResultSet rs, bool rebuild)
        {
            if (rebuild) m_lockoutsFieldOrdinals = null;
            if (m_lockoutsFieldOrdinals != null) return;
            m_lockoutsFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_lockoutsFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Kept separate from the override-codes map filled by GetSupervisorOverrideCodesOrdinals.
        /// </summary>
        private void GetSupervisorOverridesOrdinals(SqlCeResultSet rs)
        {
            if (m_supervisorOverridesFieldOrdinals != null) return;
            m_supervisorOverridesFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_supervisorOverridesFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetSupervisorOverrideCodesOrdinals(SqlCeResultSet rs)
        {
            if (m_supervisorOverrideCodesFieldOrdinals != null) return;
            m_supervisorOverrideCodesFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_supervisorOverrideCodesFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetTransactionTypesFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_transactionTypesFieldOrdinals != null) return;
            m_transactionTypesFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_transactionTypesFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetDepartmentsFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_departmentsFieldOrdinals != null) return;
            m_departmentsFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_departmentsFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetPayClassFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_payClassFieldOrdinals != null) return;
            m_payClassFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_payClassFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetBenefitsFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_benefitsFieldOrdinals != null) return;
            m_benefitsFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_benefitsFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Independent of m_fingerprintFMDFieldOrdinals, so each fingerprint map is filled from its
        /// own result set.
        /// </summary>
        private void GetFingerprintTemplatesFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_fingerprintTemplatesFieldOrdinals != null) return;
            m_fingerprintTemplatesFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_fingerprintTemplatesFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetFingerprintFMDFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_fingerprintFMDFieldOrdinals != null) return;
            m_fingerprintFMDFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_fingerprintFMDFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// Filled once from the first rs and returned unchanged afterwards.
        /// </summary>
        private void GetSystemInfoFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_systemInfoFieldOrdinals != null) return;
            m_systemInfoFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_systemInfoFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetEnvironmentFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_environmentFieldOrdinals != null) return;
            m_environmentFieldOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_environmentFieldOrdinals.Add(rs.GetName(col), col);
            }
        }

        private void GetEventLogFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_eventLogTableOrdinals != null) return;
            m_eventLogTableOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_eventLogTableOrdinals.Add(rs.GetName(col), col);
            }
        }

        /// <summary>
        /// The company map is separate from InsertCompany, which sets parameters by name and never
        /// reads ordinals.
        /// </summary>
        private void GetCompanyFieldOrdinals(SqlCeResultSet rs)
        {
            if (m_companyTableOrdinals != null) return;
            m_companyTableOrdinals = new Dictionary<string, int>();
            for (int col = 0; col < rs.FieldCount; col++)
            {
                m_companyTableOrdinals.Add(rs.GetName(col), col);
            }
        } 
        #endregion

        #region Tables provider methods
        /// <summary>
        /// Each table property below creates its object on first get and returns the same instance
        /// thereafter, so any state a table object keeps is shared by all callers of this provider.
        /// </summary>
        private ScheduleTable ScheduleTable
        {
            get { if (m_scheduleTable == null) m_scheduleTable = new ScheduleTable(); return m_scheduleTable; }
        }
        private EmployeeTable EmployeeTable
        {
            get { if (m_employeeTable == null) m_employeeTable = new EmployeeTable(); return m_employeeTable; }
        }
        private EmployeeClassesTable EmployeeClassesTable
        {
            get { if (m_employeeClassesTable == null) m_employeeClassesTable = new EmployeeClassesTable(); return m_employeeClassesTable; }
        }
        private EmployeeAllowedDepartmentsTable EmployeeAllowedDepartmentsTable
        {
            get { if (m_employeeAllowedDepartmentsTable == null) m_employeeAllowedDepartmentsTable = new EmployeeAllowedDepartmentsTable(); return m_employeeAllowedDepartmentsTable; }
        }
        private EmployeeTypesTable EmployeeTypesTable
        {
            get { if (m_employeeTypesTable == null) m_employeeTypesTable = new EmployeeTypesTable(); return m_employeeTypesTable; }
        }
        private DepartmentsTable DepartmentsTable
        {
            get { if (m_departmentsTable == null) m_departmentsTable = new DepartmentsTable(); return m_departmentsTable; }
        }
        private PayClassesTable PayClassesTable
        {
            get { if (m_payClassesTable == null) m_payClassesTable = new PayClassesTable(); return m_payClassesTable; }
        }
        private EnvironmentsTable EnvironmentsTable
        {
            get { if (m_environmentsTable == null) m_environmentsTable = new EnvironmentsTable(); return m_environmentsTable; }
        }
        private EmployeeBenefitTable EmployeeBenefitTable
        {
            get { if (m_employeeBenefitTable == null) m_employeeBenefitTable = new EmployeeBenefitTable(); return m_employeeBenefitTable; }
        }
        private PunchesTable PunchesTable
        {
            get { if (m_punchesTable == null) m_punchesTable = new PunchesTable(); return m_punchesTable; }
        }
        private TipsTable TipsTable
        {
            get { if (m_tipsTable == null) m_tipsTable = new TipsTable(); return m_tipsTable; }
        }
        private WorkedHoursTable WorkedHoursTable
        {
            get { if (m_workedHoursTable == null) m_workedHoursTable = new WorkedHoursTable(); return m_workedHoursTable; }
        }
        private AudioCuesTable AudioCuesTable
        {
            get { if (m_audioCuesTable == null) m_audioCuesTable = new AudioCuesTable(); return m_audioCuesTable; }
        }
        private MessageRangesTable MessageRangesTable
        {
            get { if (m_messageRangesTable == null) m_messageRangesTable = new MessageRangesTable(); return m_messageRangesTable; }
        }
        private EnvironmentMessageRangeTable EnvironmentMessageRangeTable
        {
            get { if (m_environmentMessageRangeTable == null) m_environmentMessageRangeTable = new EnvironmentMessageRangeTable(); return m_environmentMessageRangeTable; }
        }
        private MessageListTable MessageListTable
        {
            get { if (m_messageListTable == null) m_messageListTable = new MessageListTable(); return m_messageListTable; }
        }
        private CustomMessagesTable CustomMessagesTable
        {
            get { if (m_customMessagesTable == null) m_customMessagesTable = new CustomMessagesTable(); return m_customMessagesTable; }
        }
        /// <summary>
        /// Has its own lazily created instance, distinct from CustomMessagesTable.
        /// </summary>
        private CustomMessagesBackupTable CustomMessagesBackupTable
        {
            get { if (m_customMessagesBackupTable == null) m_customMessagesBackupTable = new CustomMessagesBackupTable(); return m_customMessagesBackupTable; }
        }
        private DaysOfWeekTable DaysOfWeekTable
        {
            get { if (m_daysOfWeekTable == null) m_daysOfWeekTable = new DaysOfWeekTable(); return m_daysOfWeekTable; }
        }
        private LockoutsTable LockoutsTable
        {
            get { if (m_lockoutsTable == null) m_lockoutsTable = new LockoutsTable(); return m_lockoutsTable; }
        }
        private SupervisorOverridesTable SupervisorOverridesTable
        {
            get { if (m_supervisorOverridesTable == null) m_supervisorOverridesTable = new SupervisorOverridesTable(); return m_supervisorOverridesTable; }
        }
        private SupervisorOverrideCodesTable SupervisorOverrideCodesTable
        {
            get { if (m_supervisorOverrideCodesTable == null) m_supervisorOverrideCodesTable = new SupervisorOverrideCodesTable(); return m_supervisorOverrideCodesTable; }
        }
        private TransactionTypesTable TransactionTypesTable
        {
            get { if (m_transactionTypesTable == null) m_transactionTypesTable = new TransactionTypesTable(); return m_transactionTypesTable; }
        }
        private BenefitsTable BenefitsTable
        {
            get { if (m_benefitsTable == null) m_benefitsTable = new BenefitsTable(); return m_benefitsTable; }
        }
        private FingerprintTemplatesTable FingerprintTemplatesTable
        {
            get { if (m_fingerprintTemplatesTable == null) m_fingerprintTemplatesTable = new FingerprintTemplatesTable(); return m_fingerprintTemplatesTable; }
        }
        private FingerprintFMDTable FingerprintFMDTable
        {
            get { if (m_fingerprintFMDTable == null) m_fingerprintFMDTable = new FingerprintFMDTable(); return m_fingerprintFMDTable; }
        }
        private SystemInfoTable SystemInfoTable
        {
            get { if (m_systemInfoTable == null) m_systemInfoTable = new SystemInfoTable(); return m_systemInfoTable; }
        }

        private EventLogTable EventLogTable
        {
            get { if (m_eventLogTable == null) m_eventLogTable = new EventLogTable(); return m_eventLogTable; }
        }
        /// <summary>
        /// InsertCompany uses this instance both for RowExists and to build the cached insert
        /// command.
        /// </summary>
        private CompanyTable CompanyTable
        {
            get { if (m_companyTable == null) m_companyTable = new CompanyTable(); return m_companyTable; }
        }
        private SupervisorEmployeesTable SupervisorEmployeesTable
        {
            get { if (m_supervisorEmployeeTable == null) m_supervisorEmployeeTable = new SupervisorEmployeesTable(); return m_supervisorEmployeeTable; }
        }
        #endregion
        /// <summary>
        /// Looks up the employee row whose indexed key equals id and reads its GUID column. Returns
        /// EntityIdentifier(id, guid) when a non-empty GUID is found, otherwise a default
        /// EntityIdentifier. The connection from GetDatabaseConnection is used but not closed here.
        /// </summary>
        public EntityIdentifier GetEntityIDFromEmployee(int id)
        {
            string employeeGUID = String.Empty;
            SqlCeConnection connection = GetDatabaseConnection() as SqlCeConnection;
            using (SqlCeCommand command = new SqlCeCommand())
            {
                // With CommandType.TableDirect, CommandText names a table instead of holding SQL.
                // IndexName picks the index whose leading key SetRange and Seek compare with id.
                command.CommandText = "Employees";
                command.IndexName = "IDX_EMPLOYEES_EMPLOYEEID_GUID";
                command.CommandType = CommandType.TableDirect;
                command.Connection = connection;
                // Match with start key {id} and a null end key limits the result set to rows whose
                // leading index key equals id.
                command.SetRange(DbRangeOptions.Match, new object[] { id }, null);
                SqlCeResultSet rs = command.ExecuteResultSet(ResultSetOptions.None);
                try
                {
                    // Passing true rebuilds the ordinals from this result set, so a map cached
                    // from a different employee query cannot give wrong column indexes.
                    GetEmployeeFieldOrdinals(rs, true);
                    // Seek positions the cursor at the first matching row, and Read moves onto it.
                    // When no row matches, Read returns false and employeeGUID stays empty.
                    rs.Seek(DbSeekOptions.FirstEqual, new object[] { id });
                    if (rs.Read())
                    {
                        // A NULL GUID becomes an empty string, which later leads to the default
                        // identifier.
                        employeeGUID = rs.IsDBNull(m_employeeFieldOrdinals["GUID"]) ? String.Empty : rs.GetString(m_employeeFieldOrdinals["GUID"]);
                    } 
                    // The cache is cleared so the next caller rebuilds it from its own result set.
                    // This line runs only when no exception occurs before it, so a failing Seek or
                    // Read leaves the map filled.
                    m_employeeFieldOrdinals = null;
                }
                finally
                {
                    // Disposing in finally releases the result set even when Seek, Read or the
                    // ordinal lookup throws.
                    if (rs != null)
                        rs.Dispose();
                }
            }
            // new Guid(string) throws FormatException if the stored text is not a valid GUID, and
            // that exception is not caught here.
            EntityIdentifier entityID = !String.IsNullOrEmpty(employeeGUID) ? new EntityIdentifier(id, new Guid(employeeGUID)) : new EntityIdentifier();
            return entityID;
        }
        /// <summary>
        /// Returns the highest EventID by sorting descending and taking the first column of the
        /// first row through ExecuteScalar. For stored IDs 3, 7 and 5 it returns 7. It returns -1
        /// for an empty table, for a NULL value, and for any exception, because the catch block
        /// discards errors and leaves id at -1.
        /// </summary>
        public int GetLastEventLogID()
        {
            int id = -1;
            SqlCeConnection connection = GetDatabaseConnection() as SqlCeConnection;
            using (SqlCeCommand command = new SqlCeCommand("SELECT EventID FROM EventLog ORDER BY EventID DESC",connection))
            {
                try
                {
                    object idObj = command.ExecuteScalar();
                    // null means the query returned no rows, while DBNull means a row exists but
                    // its EventID is NULL. Both map to -1.
                    if (idObj == null || idObj.Equals(DBNull.Value))
                        return -1;
                    // This is an unboxing cast, so EventID must come back as Int32. Any other type
                    // throws InvalidCastException, which the empty catch turns into -1.
                    id = (int)idObj;
                }
                catch{}
            }
            return id;
        }
    }
}

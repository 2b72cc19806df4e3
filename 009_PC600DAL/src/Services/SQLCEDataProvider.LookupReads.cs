/*
 * Reads lookup data from a SQL Server Compact database and returns each set as an array of entity
 * objects created by EntityService. Most readers run one command and call a Get...Ordinals helper
 * that fills a per-table instance field mapping column names to ordinals. They then walk the
 * result set row by row, turning DBNull into null, Guid.Empty, zero or DateTime.MinValue as each
 * field allows. Because the ordinal maps are shared fields, the helper call must come before any
 * read that indexes its map. Supervisor override codes are built from an enum rather than a table,
 * and the date-and-employee lockout lookup reads through a named index instead of SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using Constants = PC600.Infrastructure.Constants;

namespace PC600.DAL.Services
{
    public partial class SQLCEDataProvider : IDataProvider, IDisposable
    {
        #region GetAll Primary DataTables


        /// <summary>
        /// Returns one IEmployeeClass per row of EMPLOYEE_CLASS_SELECT_SQL, in the order the query
        /// yields them; an empty result gives an empty array, not null.
        /// </summary>
        public IEmployeeClass[] GetAllEmployeeClasses(IDbConnection connection)
        {
            var employeeclasses=new List<IEmployeeClass>();
            using (var command = new SqlCeCommand())
            {
                command.CommandText = EMPLOYEE_CLASS_SELECT_SQL;
                // The as-cast yields null for a connection that is not a SqlCeConnection, and the
                // command then has no connection to execute on.
                command.Connection = connection as SqlCeConnection;

                // Scrollable plus Insensitive opens a cursor that does not reflect changes made to
                // the rows after it is opened; the loop below still only moves forward with Read.
                using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Insensitive))
                {
                    // Fills m_employeeClassesFieldOrdinals from this result set; every lookup in
                    // the loop indexes that map by column name, so this call has to come first.
                    GetEmployeeClassesFieldOrdinals(reader);

                    while (reader.Read())
                    {
                        var employeeclass = EntityService.CreateEmployeeClass();
                        // The stored integer is cast straight to the enum with no range check, so
                        // a value that matches no member still comes through as an undefined enum
                        // value. A DBNull in this column makes GetInt32 throw and ends the whole
                        // read.
                        employeeclass.EmployeeClassID =
                            (Constants.EmployeeClassification) reader.GetInt32(m_employeeClassesFieldOrdinals["EmployeeClassID"]);
                        // A null class name stays null on the entity rather than becoming an empty
                        // string.
                        employeeclass.EmployeeClassName = reader.IsDBNull(m_employeeClassesFieldOrdinals["EmployeeClassName"])
                                                  ? null
                                                  : reader.GetString(m_employeeClassesFieldOrdinals["EmployeeClassName"]);
                        employeeclasses.Add(employeeclass);
                    }

                    // The array is built while the result set is still open; leaving the using
                    // blocks afterwards disposes the result set and then the command.
                    return employeeclasses.ToArray();
                }
            }
        }

        /// <summary>
        /// Returns the employee-to-department pairs from EMPLOYEE_ALLOWED_DEPTS_SELECT_SQL, one
        /// entity per row, so an employee allowed in three departments appears in three entries.
        /// </summary>
        public IEmployeeAllowedDepartment[] GetAllEmployeeAllowedDepartments(IDbConnection connection)
        {
            var employeealloweddepartments = new List<IEmployeeAllowedDepartment>();
            using (var command = new SqlCeCommand())
            {
                command.CommandText = EMPLOYEE_ALLOWED_DEPTS_SELECT_SQL;
                command.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Insensitive))
                {
                    GetEmployeeAllowedDepartmentFieldOrdinals(reader);

                    while (reader.Read())
                    {
                        var allowedemployeedepartment = EntityService.CreateEmployeeAllowedDepartment();
                        // Both IDs are read without a null check, so a DBNull in either column
                        // throws from GetInt32 and no array is returned.
                        allowedemployeedepartment.EmployeeID = reader.GetInt32(m_employeeAllowedDepartmentFieldOrdinals["EmployeeID"]);
                        allowedemployeedepartment.DepartmentID = reader.GetInt32(m_employeeAllowedDepartmentFieldOrdinals["DepartmentID"]);
                        employeealloweddepartments.Add(allowedemployeedepartment);
                    }
                    return employeealloweddepartments.ToArray();
                }
            }
        }

        /// <summary>
        /// Shared reader behind the public GetAllCustomMessages overload: the flag picks between
        /// the temp-table query and the main one, and a non-null transaction is attached to the
        /// command so it runs inside the caller's transaction.
        /// </summary>
        private ICustomMessage[] GetAllCustomMessages(IDbConnection connection, SqlCeTransaction transaction, bool getFromTempTable)
        {
            List<ICustomMessage> customMessages = new List<ICustomMessage>();
              using (var command = new SqlCeCommand())
              {
                  // With a null transaction the command runs without one, which is what the public
                  // overload asks for.
                  if (transaction != null)
                  {
                      command.Transaction = transaction;
                  }
                  if(getFromTempTable)
                  {
                      command.CommandText = CUSTOM_MESSAGES_TEMP_SELECT_SQL;                      
                  }
                  else
                  {
                      command.CommandText = CUSTOM_MESSAGES_SELECT_SQL;
                  }
                  command.Connection = connection as SqlCeConnection;

                  using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Insensitive))
                  {
                      // Fills m_customMessageOrdinals, which every column lookup in the loop
                      // depends on.
                      GetCustomMessageOrdinals(reader);

                      while (reader.Read())
                      {
                          ICustomMessage customMessage = EntityService.CreateCustomMessage();

                          // The employee is identified by both the integer ID and an optional GUID
                          // string: a null or empty string yields Guid.Empty in the
                          // EntityIdentifier. A string not in a GUID format makes new Guid throw,
                          // and nothing in this method catches it.
                          var employeeID = reader.GetInt32(m_customMessageOrdinals["EmployeeID"]);
                          var employeeGuidString = reader.IsDBNull(m_customMessageOrdinals["EmployeeGuid"]) ? null : reader.GetString(m_customMessageOrdinals["EmployeeGuid"]);
                          customMessage.EmployeeID = new Constants.EntityIdentifier(employeeID, (!String.IsNullOrEmpty(employeeGuidString)) ? new Guid(employeeGuidString) : Guid.Empty);
                          customMessage.Message = reader.IsDBNull(m_customMessageOrdinals["Message"]) ? null : reader.GetString(m_customMessageOrdinals["Message"]);
                          // A null audio cue becomes 0, whereas Remaining and InPunch keep null
                          // through their nullable types.
                          customMessage.AudioCueID = reader.IsDBNull(m_customMessageOrdinals["AudioCueID"])
                                                                 ? 0
                                                                 : reader.GetInt32(m_customMessageOrdinals["AudioCueID"]);
                          customMessage.Remaining = (reader.IsDBNull(m_customMessageOrdinals["Remaining"]))
                                                        ? default(int?)
                                                        : reader.GetInt32(m_customMessageOrdinals["Remaining"]);
                          customMessage.InPunch = (reader.IsDBNull(m_customMessageOrdinals["InPunch"]))
                                                      ? default(bool?)
                                                      : reader.GetBoolean(m_customMessageOrdinals["InPunch"]);
                          // The short-circuit OR makes a null ClockCreated read as true: null
                          // gives true, a stored false gives false, a stored true gives true.
                          // GetBoolean runs only when the value is not null.
                          customMessage.ClockCreated = (reader.IsDBNull(m_customMessageOrdinals["ClockCreated"])) || reader.GetBoolean(m_customMessageOrdinals["ClockCreated"]);
   
                          customMessages.Add(customMessage);
                      }
                      return customMessages.ToArray();
                  }
              }
        }

        /// <summary>
        /// Passes no transaction and false, so rows come from CUSTOM_MESSAGES_SELECT_SQL; the
        /// temp-table query can be reached only through the private overload.
        /// </summary>
        public ICustomMessage[] GetAllCustomMessages(IDbConnection connection)
        {
            return GetAllCustomMessages(connection, null, false);
        }

        /// <summary>
        /// Maps each row of DAYSOFWEEK_SELECT_SQL to an IDayOfWeek with its integer ID and display
        /// text; a null display text stays null, while a null ID makes GetInt32 throw.
        /// </summary>
        public IDayOfWeek[] GetAllDaysOfWeek(IDbConnection connection)
        {
            var daysOfWeeks = new List<IDayOfWeek>();
            using (var command = new SqlCeCommand())
            {
                command.CommandText = DAYSOFWEEK_SELECT_SQL;
                command.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Insensitive))
                {
                    GetDaysOfWeekOrdinals(reader);

                    while (reader.Read())
                    {
                        IDayOfWeek dayOfWeek = EntityService.CreateDayOfWeek();

                        dayOfWeek.DayOfWeekID = reader.GetInt32(m_daysOfWeekFieldOrdinals["DayOfWeekID"]);
                        dayOfWeek.DayOfWeekDisplay = reader.IsDBNull(m_daysOfWeekFieldOrdinals["DayOfWeekDisplay"])
                                                   ? null
                                                   : reader.GetString(m_daysOfWeekFieldOrdinals["DayOfWeekDisplay"]);

                        daysOfWeeks.Add(dayOfWeek);
                    }
                    return daysOfWeeks.ToArray();
                }
            }
        }

        /// <summary>
        /// Reads every lockout row from LOCKOUTS_SELECT_SQL; the same field mapping is repeated in
        /// GetLockoutsByDateAndEmployee, so a column change has to be made in both places.
        /// </summary>
        public ILockout[] GetAllLockouts(IDbConnection connection)
        {
            List<ILockout> lockouts = new List<ILockout>();
            using (var command = new SqlCeCommand())
            {
                command.CommandText =
                                     LOCKOUTS_SELECT_SQL;
                command.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Insensitive))
                {
                    // Passes false here, while GetLockoutsByDateAndEmployee passes true for its
                    // table-direct result set; both calls fill the same m_lockoutsFieldOrdinals
                    // field.
                    GetLockoutsOrdinals(reader, false);

                    while (reader.Read())
                    {
                        ILockout lockout = EntityService.CreateLockout();

                        lockout.LockoutID = reader.GetInt32(m_lockoutsFieldOrdinals["LockoutID"]);
                        int employeeID = reader.GetInt32(m_lockoutsFieldOrdinals["EmployeeID"]);
                        // A null GUID column becomes string.Empty and then Guid.Empty, so the
                        // EntityIdentifier holds either a parsed GUID or Guid.Empty; a malformed
                        // string throws from new Guid.
                        string employeeGuid = reader.IsDBNull(m_lockoutsFieldOrdinals["EmployeeGuid"]) ? string.Empty : reader.GetString(m_lockoutsFieldOrdinals["EmployeeGuid"]);
                        lockout.EmployeeID = new Constants.EntityIdentifier(employeeID, string.IsNullOrEmpty(employeeGuid) ? Guid.Empty : new Guid(employeeGuid));
                        // Each of the three date and time columns maps null to DateTime.MinValue,
                        // so a missing value shows up as MinValue rather than as null.
                        lockout.LockoutDate = reader.IsDBNull(m_lockoutsFieldOrdinals["LockoutDate"])
                                                  ? DateTime.MinValue
                                                  : reader.GetDateTime(m_lockoutsFieldOrdinals["LockoutDate"]);
                        lockout.LockoutTime = reader.IsDBNull(m_lockoutsFieldOrdinals["LockoutTime"])
                                                  ? DateTime.MinValue
                                                  : reader.GetDateTime(m_lockoutsFieldOrdinals["LockoutTime"]);
                        lockout.ScheduledTime = reader.IsDBNull(m_lockoutsFieldOrdinals["ScheduledTime"])
                                                  ? DateTime.MinValue
                                                  : reader.GetDateTime(m_lockoutsFieldOrdinals["ScheduledTime"]);
                        // LockoutType is cast without checking that the integer names a defined
                        // member, and a null in this column throws.
                        lockout.LockoutType = (Constants.LockoutType)reader.GetInt32(m_lockoutsFieldOrdinals["LockoutType"]);

                        lockouts.Add(lockout);
                    }

                    return lockouts.ToArray();
                }
            }
        }

        /// <summary>
        /// Gets all lockouts using ONLY the index IDX_LOCKOUTS_LOCKOUTDATE_EMPLOYEEID
        /// </summary>
        /// <param name="date"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public ILockout[] GetLockoutsByDateAndEmployee(DateTime date, int employeeID)
        {
            ILockout[] lockouts;
            // Takes its connection from GetDatabaseConnection instead of a parameter; the as-cast
            // gives null if that connection is not a SqlCeConnection.
            var con = GetDatabaseConnection() as SqlCeConnection;
            using (SqlCeCommand command = new SqlCeCommand())
            {
                // With CommandType.TableDirect the command text is a table name, not SQL;
                // IndexName picks the index whose key columns give the order and meaning of the
                // SetRange values.
                command.CommandText = "Lockouts";                 
                command.IndexName = "IDX_LOCKOUTS_LOCKOUTDATE_EMPLOYEEID";                
                command.CommandType = CommandType.TableDirect;
                command.Connection = con;
                // Match with a start key of date.Date and employeeID returns only rows whose index
                // key equals both values. Taking the Date part drops the time, so a call at 14:30
                // looks up midnight of that same day. The values must follow the index's key
                // order, date first and then employee.
                command.SetRange(DbRangeOptions.Match, new object[] { date.Date, (int)employeeID }, null);

                // ResultSetOptions.None gives a forward-only result set, which is enough for the
                // single pass below.
                using (var reader = command.ExecuteResultSet(ResultSetOptions.None))
                {

                    // Passes true, unlike GetAllLockouts, so the ordinals are taken from this
                    // table-direct result set.
                    GetLockoutsOrdinals(reader, true);
                    List<ILockout> lockoutList = new List<ILockout>();
                    while (reader.Read())
                    {
                        ILockout lockout = EntityService.CreateLockout();

                        lockout.LockoutID = reader.GetInt32(m_lockoutsFieldOrdinals["LockoutID"]);
                        int employee_ID = reader.GetInt32(m_lockoutsFieldOrdinals["EmployeeID"]);
                        string employeeGuid = reader.IsDBNull(m_lockoutsFieldOrdinals["EmployeeGuid"]) ? string.Empty : reader.GetString(m_lockoutsFieldOrdinals["EmployeeGuid"]);
                        lockout.EmployeeID = new Constants.EntityIdentifier(employee_ID, string.IsNullOrEmpty(employeeGuid) ? Guid.Empty : new Guid(employeeGuid));
                        lockout.LockoutDate = reader.IsDBNull(m_lockoutsFieldOrdinals["LockoutDate"])
                                                  ? DateTime.MinValue
                                                  : reader.GetDateTime(m_lockoutsFieldOrdinals["LockoutDate"]);
                        lockout.LockoutTime = reader.IsDBNull(m_lockoutsFieldOrdinals["LockoutTime"])
                                                  ? DateTime.MinValue
                                                  : reader.GetDateTime(m_lockoutsFieldOrdinals["LockoutTime"]);
                        lockout.ScheduledTime = reader.IsDBNull(m_lockoutsFieldOrdinals["ScheduledTime"])
                                                  ? DateTime.MinValue
                                                  : reader.GetDateTime(m_lockoutsFieldOrdinals["ScheduledTime"]);
                        lockout.LockoutType = (Constants.LockoutType)reader.GetInt32(m_lockoutsFieldOrdinals["LockoutType"]);

                        lockoutList.Add(lockout);
                    }
                    // Sets the shared m_lockoutsFieldOrdinals to null once the rows are read, so
                    // the map filled from this table-direct result set is not left on the instance
                    // for the next lockout read.
                    m_lockoutsFieldOrdinals = null;
                    lockouts = lockoutList.ToArray();
                }
            }
            return lockouts;
        }

        /// <summary>
        /// Builds supervisor-to-employee links from SUPERVISEDEMPLOYEES_SELECT_SQL, where both IDs
        /// are stored as GUID strings.
        /// </summary>
        public ISupervisedEmployee[] GetAllSupervisedEmployees(IDbConnection connection)
        {
            var supervisorEmployees = new List<ISupervisedEmployee>();
            using (var command = new SqlCeCommand())
            {
                command.CommandText = SUPERVISEDEMPLOYEES_SELECT_SQL;
                command.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Insensitive))
                {
                    GetSupervisedEmployeesFieldOrdinals(reader);

                    while (reader.Read())
                    {
                        // Any exception while building a row drops that row and lets the loop
                        // continue. A null column makes SqlString.Value throw, and a string not in
                        // GUID format makes new Guid throw, so such rows are missing from the
                        // result instead of stopping the read.
                        try
                        {
                            var supemp = EntityService.CreateSupervisedEmployee();
                            // SqlCeResultSet derives from SqlCeDataReader, so this cast holds;
                            // GetSqlString returns a SqlString whose Value throws on a database
                            // null instead of returning null.
                            string supervisor = ((SqlCeDataReader)reader).GetSqlString(m_supervisedEmployeeOrdinals["SupervisorId"]).Value;
                            string employee = ((SqlCeDataReader)reader).GetSqlString(m_supervisedEmployeeOrdinals["EmployeeId"]).Value;

                            // Both GUIDs must parse before the link is added; a failure on the
                            // employee string also discards the supervisor GUID already parsed for
                            // that row.
                            supemp.SupervisorId = new Guid(supervisor);
                            supemp.EmployeeId = new Guid(employee);
                            supervisorEmployees.Add(supemp);
                        }
                        catch {}
                    }
                    return supervisorEmployees.ToArray();
                }
            }
        }

        /// <summary>
        /// Reads supervisor override rows from SUPERVISOROVERRIDES_SELECT_SQL and gives each entity
        /// its own new override code object, filled from columns of the same row.
        /// </summary>
        public ISupervisorOverride[] GetAllSupervisorOverrides(IDbConnection connection)
        {
            var supervisorOverrides = new List<ISupervisorOverride>();
            using (var command = new SqlCeCommand())
            {
                command.CommandText = SUPERVISOROVERRIDES_SELECT_SQL;
                command.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Insensitive))
                {
                    GetSupervisorOverridesOrdinals(reader);

                    while (reader.Read())
                    {
                        // As in GetAllSupervisedEmployees, a row that throws, such as one with a
                        // null SupervisorID or a malformed GUID string, is left out and the loop
                        // moves to the next row.
                        try
                        {
                            var supervisorOverride = EntityService.CreateSupervisorOverride();

                            supervisorOverride.SupervisorID = reader.GetInt32(m_supervisorOverridesFieldOrdinals["SupervisorID"]);
                            // Unlike the supervised-employee reader, a null GUID here is allowed
                            // and becomes Guid.Empty.
                            supervisorOverride.GUID = reader.IsDBNull(m_supervisorOverridesFieldOrdinals["GUID"])
                                                          ? Guid.Empty
                                                          : new Guid(reader.GetString(m_supervisorOverridesFieldOrdinals["GUID"]));
                            supervisorOverride.SupervisorOverrideID = reader.GetInt32(m_supervisorOverridesFieldOrdinals["SupervisorOverrideID"]);
                            // A null upload date becomes DateTime.MinValue rather than null.
                            supervisorOverride.UploadDate = reader.IsDBNull(m_supervisorOverridesFieldOrdinals["UploadDate"])
                                                                ? DateTime.MinValue
                                                                : reader.GetDateTime(m_supervisorOverridesFieldOrdinals["UploadDate"]);
                            supervisorOverride.SupervisorOverrideCode = EntityService.CreateSupervisorOverrideCode();
                            // A null code ID is replaced by 2 rather than 0; the display text has
                            // no such fallback and stays null.
                            supervisorOverride.SupervisorOverrideCode.SupervisorOverrideCodeID = reader.IsDBNull(m_supervisorOverridesFieldOrdinals["SupervisorOverrideCodeID"])
                                                                                               ? 2
                                                                                               : reader.GetInt32(m_supervisorOverridesFieldOrdinals["SupervisorOverrideCodeID"]);
                            supervisorOverride.SupervisorOverrideCode.SupervisorOverrideCodeDisplay = reader.IsDBNull(m_supervisorOverridesFieldOrdinals["SupervisorOverrideCodeDisplay"])
                                                                   ? null
                                                                   : reader.GetString(m_supervisorOverridesFieldOrdinals["SupervisorOverrideCodeDisplay"]);
                            supervisorOverrides.Add(supervisorOverride);
                        }
                        catch{}
                    }

                    return supervisorOverrides.ToArray();
                }
            }
        }

        /// <summary>
        /// Builds the code list from the member names of Constants.SupervisorOverrideTypes instead
        /// of a query, one entry per name in the order OpenNETCF's Enum2.GetNames returns them.
        /// </summary>
        public ISupervisorOverrideCode[] GetAllSupervisorOverrideCodes(IDbConnection connection)
        {
            var supervisorOverrideCodes = new List<ISupervisorOverrideCode>();
            Type stype = typeof(Constants.SupervisorOverrideTypes);
            foreach (var name in OpenNETCF.Enum2.GetNames(stype))
            {
                var supervisorOverrideCode = EntityService.CreateSupervisorOverrideCode();
                // Parsing the name back through Enum.Parse, case-insensitively, recovers the
                // member's value; unboxing that enum to int succeeds only when the enum's
                // underlying type is int.
                supervisorOverrideCode.SupervisorOverrideCodeID = (int) Enum.Parse(stype, name, true);
                // The display text is the member name exactly as declared in the enum.
                supervisorOverrideCode.SupervisorOverrideCodeDisplay = name;
                supervisorOverrideCodes.Add(supervisorOverrideCode);
            }
            return supervisorOverrideCodes.ToArray();               
        } 

        /// <summary>
        /// Maps TRANSACTIONTYPE_CODES_SELECT_SQL rows to ITransactionType entities; a null display
        /// text stays null, and a null ID makes GetInt32 throw.
        /// </summary>
        public ITransactionType[] GetAllTransactionTypes(IDbConnection connection)
        {
            var transtypes = new List<ITransactionType>();
            using (var command = new SqlCeCommand())
            {
                command.CommandText = TRANSACTIONTYPE_CODES_SELECT_SQL;
                command.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Insensitive))
                {
                    GetTransactionTypesFieldOrdinals(reader);

                    while (reader.Read())
                    {
                        ITransactionType transactionType = EntityService.CreateTransactionType();

                        transactionType.TransactionTypeID = reader.GetInt32(m_transactionTypesFieldOrdinals["TransactionTypeID"]);
                        transactionType.TransactionTypeDisplay = reader.IsDBNull(m_transactionTypesFieldOrdinals["TransactionTypeDisplay"])
                                                   ? null
                                                   : reader.GetString(m_transactionTypesFieldOrdinals["TransactionTypeDisplay"]);

                        transtypes.Add(transactionType);
                    }
                    return transtypes.ToArray();
                }
            }
        }

        /// <summary>
        /// Reads the whole Departments table through TableDirect, with no SQL text and no index
        /// set, so no filter or ORDER BY applies to the rows returned.
        /// </summary>
        public IDepartment[] GetAllDepartments(IDbConnection connection)
        {
                var departments = new List<IDepartment>();
                using (var command = new SqlCeCommand())
                {
                    command.CommandText = "Departments";
                    command.Connection = connection as SqlCeConnection;
                    command.CommandType = CommandType.TableDirect;                    

                    // Unlike the SQL readers in this class, only Scrollable is passed, without
                    // Insensitive.
                    using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable))
                    {
                        GetDepartmentsFieldOrdinals(reader);

                        while (reader.Read())
                        {
                            IDepartment department = EntityService.CreateDepartment();

                            department.DepartmentID = reader.GetInt32(m_departmentsFieldOrdinals["DepartmentID"]);
                            department.DepartmentName = reader.IsDBNull(m_departmentsFieldOrdinals["DepartmentName"])
                                                       ? null
                                                       : reader.GetString(m_departmentsFieldOrdinals["DepartmentName"]);

                            departments.Add(department);
                        }
                        return departments.ToArray();
                    }
                }
        }

        /// <summary>
        /// Maps PAYCLASS_SELECT_SQL rows to IPayClass entities, each with an integer ID and an
        /// optional name that stays null when the column is null.
        /// </summary>
        public IPayClass[] GetAllPayClasses(IDbConnection connection)
        {
            var payclasses = new List<IPayClass>();
            using (var command = new SqlCeCommand())
            {
                command.CommandText = PAYCLASS_SELECT_SQL;
                command.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Insensitive))
                {
                    GetPayClassFieldOrdinals(reader);

                    while (reader.Read())
                    {
                        IPayClass payclass = EntityService.CreatePayClass();
                        payclass.PayClassID = reader.GetInt32(m_payClassFieldOrdinals["PayClassID"]);
                        payclass.PayClassName = reader.IsDBNull(m_payClassFieldOrdinals["PayClassName"])
                                                ? null
                                                : reader.GetString(m_payClassFieldOrdinals["PayClassName"]);
                        payclasses.Add(payclass);
                    }
                    return payclasses.ToArray();
                }
            }
        }

        /// <summary>
        /// Reads fingerprint templates with two print buffers per row; the GUID is optional, while
        /// the employee ID and both finger IDs must be non-null or GetInt32 throws.
        /// </summary>
        public IFingerprintTemplate[] GetAllFingerprintTemplates(IDbConnection connection)
        {
            List<IFingerprintTemplate> fingerprintTemplates = new List<IFingerprintTemplate>();
            using (var command = new SqlCeCommand())
            {
                command.CommandText =
                                     FINGERPRINT_TEMPLATES_SELECT_SQL;
                command.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet reader = command.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Insensitive))
                {
                    GetFingerprintTemplatesFieldOrdinals(reader);

                    while (reader.Read())
                    {
                        IFingerprintTemplate fingerprintTemplate = EntityService.CreateFingerprintTemplate();

                        fingerprintTemplate.TemplateID = reader.GetInt32(m_fingerprintTemplatesFieldOrdinals["TemplateID"]);
                        fingerprintTemplate.GUID = reader.IsDBNull(m_fingerprintTemplatesFieldOrdinals["GUID"])
                                                   ? Guid.Empty
                                                   : new Guid(reader.GetString(m_fingerprintTemplatesFieldOrdinals["GUID"]));
                        fingerprintTemplate.EmployeeID = reader.GetInt32(m_fingerprintTemplatesFieldOrdinals["EmployeeID"]);
                        fingerprintTemplate.FingerID1 = reader.GetInt32(m_fingerprintTemplatesFieldOrdinals["FingerID1"]);
                        fingerprintTemplate.FingerID2 = reader.GetInt32(m_fingerprintTemplatesFieldOrdinals["FingerID2"]);
                        // A null print column leaves PrintData1 null, so consumers can tell a
                        // missing print from one that is present.
                        if (reader.IsDBNull(m_fingerprintTemplatesFieldOrdinals["PrintData1"]))
                        {
                            fingerprintTemplate.PrintData1 = null;
                        }
                        else
                        {
                            // Each present print is copied into a fresh 256-byte array. GetBytes
                            // copies at most 256 bytes from offset 0, so a longer stored value is
                            // cut at 256 bytes, and a shorter one leaves the rest of the array as
                            // zeros.
                            fingerprintTemplate.PrintData1 = new byte[256];
                            reader.GetBytes(m_fingerprintTemplatesFieldOrdinals["PrintData1"], 0, fingerprintTemplate.PrintData1, 0, 256);
                        }
                        if (reader.IsDBNull(m_fingerprintTemplatesFieldOrdinals["PrintData2"]))
                        {
                            fingerprintTemplate.PrintData2 = null;
                        }
                        else
                        {
                            fingerprintTemplate.PrintData2 = new byte[256];
                            reader.GetBytes(m_fingerprintTemplatesFieldOrdinals["PrintData2"], 0, fingerprintTemplate.PrintData2, 0, 256);
                        }                        
                        // A missing StoredOn becomes DateTime.MinValue.
                        fingerprintTemplate.StoredOn = reader.IsDBNull(m_fingerprintTemplatesFieldOrdinals["StoredOn"])
                                                  ? DateTime.MinValue
                                                  : reader.GetDateTime(m_fingerprintTemplatesFieldOrdinals["StoredOn"]);

                        fingerprintTemplates.Add(fingerprintTemplate);
                    }

                    // The result holds one template per row read; an empty table gives an empty
                    // array.
                    return fingerprintTemplates.ToArray();
                }
            }
        }
        #endregion

    }

}

/*
 * Part of the SQL Server Compact data provider that loads employees, employee benefits, schedules
 * and punches into entity objects, and inserts, deletes and updates schedule rows. Every method
 * takes an open IDbConnection from the caller and casts it to SqlCeConnection. The reader methods
 * share the same pattern: a field-ordinal helper fills a dictionary from the open result set, then
 * each row is read by column name through that dictionary. Several instance fields carry state
 * between calls: the lazily built schedule insert command, the cached global environment and the
 * ordinal dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using OpenNETCF.Schedule;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;

namespace PC600.DAL.Services
{
    public partial class SQLCEDataProvider : IDataProvider, IDisposable
    {
        #region IDataLayerProvider Members

        #region Generic DAL Private Stuffs

        /// <summary>
        /// Runs a statement with no result set and returns the affected-row count reported by SQL
        /// Server Compact. The command is disposed on return, but the caller's connection is not.
        /// </summary>
        private int ExecuteNonQuery(string sql, IDbConnection connection)
        {
            // The cast uses 'as', so a connection that is not a SqlCeConnection reaches the
            // command as null.
            using (SqlCeCommand dbCmd = new SqlCeCommand(sql, connection as SqlCeConnection))
            {
                return dbCmd.ExecuteNonQuery();
            }
        }
        #endregion // Generic DAL Private Stuffs

        #region Employee Related Stuffs
        
        #region Database CUD Operations

        /// <summary>
        /// Reports whether a row keyed by the employee's EmployeeID is present in EmployeeTable, by
        /// handing both to RowExists on the same connection.
        /// </summary>
        public bool EmployeeExists(IEmployee employee, IDbConnection connection)
        {
            return RowExists(EmployeeTable, employee.EmployeeID, connection);
        }
        #endregion // Database CUD Operations 

        #endregion // Employee Related Stuffs

        #region Schedule Related Stuffs
        #region Schedule CUD Operations

        /// <summary>
        /// Deletes the schedule row whose ScheduleID matches the given Guid and returns true only
        /// when at least one row was removed, so an unknown ID gives false.
        /// </summary>
        public bool DeleteScheduleEvent(Guid eventID, IDbConnection connection)
        {
            // The Guid is formatted in its default hyphenated form and placed inside single quotes
            // as a string literal for the comparison.
            string sql = String.Format("DELETE FROM Schedule WHERE ScheduleID = '{0}'", eventID);

            int result = ExecuteNonQuery(sql, connection);

            return (result > 0);
        }
        /// <summary>
        /// Sets the same Duration on every row of the Schedule table, because the statement has no
        /// WHERE clause. It returns true when the table held at least one row and false when it was
        /// empty.
        /// </summary>
        public bool SetScheduleDuration(int durationMs, IDbConnection connection)
        {
            string sql = String.Format("UPDATE Schedule SET Duration = {0}", durationMs);

            int result = ExecuteNonQuery(sql, connection);

            return (result > 0);
        }
        #endregion // Schedule CUD Operations

        #region Schedule CRUD Operations

        /// <summary>
        /// Inserts one recurring event as a Schedule row and returns true when the insert affected
        /// at least one row.
        /// </summary>
        public bool InsertSchedule(RecurringEvent schedule, IDbConnection connection)
        {
            // The insert command is built from the table definition on the first call only, then
            // kept in the field and reused by later calls.
            if (ScheduleInsertCommand == null)
            {
                ScheduleInsertCommand = ScheduleTable.GetInsertCommand() as SqlCeCommand;
            }

            // The connection is assigned again on each call because the cached command may have
            // been built, or last used, with a different connection.
            ScheduleInsertCommand.Connection = connection as SqlCeConnection;

            // All four parameters are overwritten on every call, so no values are left over from
            // an earlier insert.
            ScheduleInsertCommand.Parameters["@ScheduleID"].Value = schedule.Identifier;
            ScheduleInsertCommand.Parameters["@Start"].Value = schedule.Start;
            ScheduleInsertCommand.Parameters["@Duration"].Value = schedule.Duration;
            // The Days flags are stored as their integer value; GetAllSchedules casts that integer
            // back to ScheduleDay.
            ScheduleInsertCommand.Parameters["@Days"].Value = (int)schedule.Days;

            return ScheduleInsertCommand.ExecuteNonQuery() > 0;
        }
        /// <summary>
        /// Reads every row of the Schedule table, in the order the table gives them, and turns each
        /// into a RecurringEvent. An empty table yields an empty array, not null.
        /// </summary>
        public RecurringEvent[] GetAllSchedules(IDbConnection connection)
        {
            List<RecurringEvent> schedules = new List<RecurringEvent>();
            using (SqlCeCommand dbCmd = new SqlCeCommand())
            {
                dbCmd.CommandText = "Schedule";
                // TableDirect opens the table named in CommandText directly, without a SELECT
                // statement, so every column of the table is returned.
                dbCmd.CommandType = System.Data.CommandType.TableDirect;
                dbCmd.Connection = connection as SqlCeConnection;
                using (SqlCeDataReader rdr = dbCmd.ExecuteReader())
                {
                    // Ordinals are looked up by name once, before the loop, so the per-row code
                    // does not depend on column order.
                    int ordinalScheduleID = rdr.GetOrdinal("ScheduleID");
                    int ordinalStart = rdr.GetOrdinal("Start");
                    int ordinalDuration = rdr.GetOrdinal("Duration");
                    int ordinalDays = rdr.GetOrdinal("Days");
                    // The buffer holds exactly four values, which GetValues fills in column order.
                    // The ordinals above index into it, so each of them has to be below 4.
                    object[] dto = new object[4];
                    while (rdr.Read())
                    {
                        rdr.GetValues(dto);
                        // The stored ScheduleID becomes the event's identifier through the
                        // constructor, and the other three fields are set afterward.
                        schedules.Add(new RecurringEvent((Guid)dto[ordinalScheduleID])
                        {
                            Start = (DateTime)dto[ordinalStart],
                            Duration = Convert.ToDouble(dto[ordinalDuration]),
                            Days = (ScheduleDay)dto[ordinalDays]
                        });
                    }
                }
            }
            return schedules.ToArray();
        }

        #endregion // Schedule CRUD Operations
        #endregion // Schedule Related Stuffs

        #region Employee Related Stuffs

        #region Database CRUD Operations
        #region DataReader & Connection related

        /// <summary>
        /// Loads all employees from the EMPLOYEES_SELECT_SQL2 query, together with their type,
        /// class, department, pay class and environment. Nullable columns get defaults rather than
        /// nulls where shown below. A row whose reading throws is not added, and the loop moves on
        /// to the next row.
        /// </summary>
        public IEmployee[] GetAllEmployees(IDbConnection connection)
        {
            List<IEmployee> employees = new List<IEmployee>();

            using (SqlCeCommand dbCmd = new SqlCeCommand())
            {
                dbCmd.CommandText = EMPLOYEES_SELECT_SQL2;
                dbCmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = dbCmd.ExecuteResultSet(ResultSetOptions.Scrollable))
                {
                    // Fills m_employeeFieldOrdinals from this result set; every lookup below goes
                    // through that dictionary by column name.
                    GetEmployeeFieldOrdinals(rs);
                    while (rs.Read())
                    {
                        try
                        {
                            IEmployee emp = EntityService.CreateEmployee();
                            emp.BadgeNumber = rs.IsDBNull(m_employeeFieldOrdinals["BadgeNumber"]) ? null : rs.GetString(m_employeeFieldOrdinals["BadgeNumber"]);
                            emp.BasePay = rs.IsDBNull(m_employeeFieldOrdinals["BasePay"]) ? (decimal)0 : rs.GetDecimal(m_employeeFieldOrdinals["BasePay"]);
                            emp.DateOfHire = rs.IsDBNull(m_employeeFieldOrdinals["DateOfHire"]) ? DateTime.MinValue : rs.GetDateTime(m_employeeFieldOrdinals["DateOfHire"]);
                            // EmployeeID and LastName are read with no null check, so a null in
                            // either throws and that employee is left out of the result.
                            emp.EmployeeID = rs.GetInt32(m_employeeFieldOrdinals["EmployeeID"]);
                            emp.EmployeeNumber = rs.IsDBNull(m_employeeFieldOrdinals["EmployeeNumber"]) ? null : rs.GetString(m_employeeFieldOrdinals["EmployeeNumber"]);
                            emp.EmployeePIN = rs.IsDBNull(m_employeeFieldOrdinals["EmployeePIN"]) ? null : rs.GetString(m_employeeFieldOrdinals["EmployeePIN"]);
                            // A null status defaults to Active. Otherwise the stored integer is
                            // cast straight to the enum.
                            emp.EmployeeStatus = (EmployeeStatus)(rs.IsDBNull(m_employeeFieldOrdinals["EmployeeStatus"]) ? (int)EmployeeStatus.Active : rs.GetInt32(m_employeeFieldOrdinals["EmployeeStatus"]));
                            emp.FingerprintValidationThreshold = rs.IsDBNull(m_employeeFieldOrdinals["FingerprintValidationThreshold"]) ? 0 : rs.GetInt32(m_employeeFieldOrdinals["FingerprintValidationThreshold"]);
                            emp.FirstName = rs.IsDBNull(m_employeeFieldOrdinals["FirstName"]) ? string.Empty : rs.GetString(m_employeeFieldOrdinals["FirstName"]);
                            // GUID is stored as text and parsed. Text that is not a valid Guid
                            // throws, so that row is skipped.
                            emp.GUID = rs.IsDBNull(m_employeeFieldOrdinals["GUID"]) ? Guid.Empty : new Guid(rs.GetString(m_employeeFieldOrdinals["GUID"]));
                            emp.LastName = rs.GetString(m_employeeFieldOrdinals["LastName"]);
                            string mi = rs.IsDBNull(m_employeeFieldOrdinals["MiddleInitial"]) ? string.Empty : rs.GetString(m_employeeFieldOrdinals["MiddleInitial"]);
                            // Only the first character of the stored middle initial is kept, and a
                            // null or empty value becomes the character 0. For example, "Jo" gives
                            // 'J'.
                            emp.MiddleInitial = string.IsNullOrEmpty(mi) ? (char)0 : mi[0];
                            // Nullable bit columns read as false when null, because the
                            // short-circuit && never calls GetBoolean in that case.
                            emp.OverrideNextPunch = !rs.IsDBNull(m_employeeFieldOrdinals["OverrideNextPunch"]) && rs.GetBoolean(m_employeeFieldOrdinals["OverrideNextPunch"]);
                            // The picture column's bytes are decoded into a Bitmap. A null column,
                            // or a value that is not a byte array, leaves Picture null.
                            if (!rs.IsDBNull(m_employeeFieldOrdinals["Picture"]))
                            {
                                byte[] pic = rs.GetValue(m_employeeFieldOrdinals["Picture"]) as byte[];
                                if (pic != null)
                                {
                                    using (MemoryStream input = new MemoryStream(pic))
                                    {
                                        emp.Picture = new Bitmap(input);
                                    }
                                }
                                else
                                {
                                    emp.Picture = null;
                                }
                            }
                            else
                            {
                                emp.Picture = null;
                            }
                            // When the column is null, the employee may validate with badge
                            // number, employee number or PIN, combined as flags.
                            emp.SupportedUserValidationTypes = (UserValidationTypes)(rs.IsDBNull(m_employeeFieldOrdinals["SupportedUserValidationTypes"]) ? (int)(UserValidationTypes.BadgeNumber | UserValidationTypes.EmployeeNumber | UserValidationTypes.PIN) : rs.GetInt32(m_employeeFieldOrdinals["SupportedUserValidationTypes"]));
                            emp.UpdateDateTime = rs.IsDBNull(m_employeeFieldOrdinals["UpdateDateTime"]) ? DateTime.MinValue : rs.GetDateTime(m_employeeFieldOrdinals["UpdateDateTime"]);
                            emp.AllowAccess = !rs.IsDBNull(m_employeeFieldOrdinals["AllowAccess"]) && rs.GetBoolean(m_employeeFieldOrdinals["AllowAccess"]);
                            // Each related entity is created only when its ID column is non-null,
                            // so a missing foreign key leaves that property unassigned rather than
                            // empty. The name columns may still be null.
                            if (!rs.IsDBNull(m_employeeFieldOrdinals["EmployeeTypeID"]))
                            {
                                emp.EmployeeType = EntityService.CreateEmployeeType();
                                emp.EmployeeType.EmployeeTypeID = rs.GetInt32(m_employeeFieldOrdinals["EmployeeTypeID"]);
                                emp.EmployeeType.EmployeeTypeName = rs.IsDBNull(m_employeeFieldOrdinals["EmployeeTypeName"]) ? null : rs.GetString(m_employeeFieldOrdinals["EmployeeTypeName"]);
                            }
                            if (!rs.IsDBNull(m_employeeFieldOrdinals["EmployeeClassID"]))
                            {
                                emp.EmployeeClass = EntityService.CreateEmployeeClass();
                                emp.EmployeeClass.EmployeeClassID = (EmployeeClassification)rs.GetInt32(m_employeeFieldOrdinals["EmployeeClassID"]);
                                emp.EmployeeClass.EmployeeClassName = rs.IsDBNull(m_employeeFieldOrdinals["EmployeeClassName"]) ? null : rs.GetString(m_employeeFieldOrdinals["EmployeeClassName"]);
                            }
                            if (!rs.IsDBNull(m_employeeFieldOrdinals["DepartmentID"]))
                            {
                                emp.Department = EntityService.CreateDepartment();
                                emp.Department.DepartmentID = rs.GetInt32(m_employeeFieldOrdinals["DepartmentID"]);
                                emp.Department.DepartmentName = rs.IsDBNull(m_employeeFieldOrdinals["DepartmentName"]) ? null : rs.GetString(m_employeeFieldOrdinals["DepartmentName"]);
                            }
                            if (!rs.IsDBNull(m_employeeFieldOrdinals["PayClassID"]))
                            {
                                emp.PayClass = EntityService.CreatePayClass();
                                emp.PayClass.PayClassID = rs.GetInt32(m_employeeFieldOrdinals["PayClassID"]);
                                emp.PayClass.PayClassName = rs.IsDBNull(m_employeeFieldOrdinals["PayClassName"]) ? null : rs.GetString(m_employeeFieldOrdinals["PayClassName"]);
                            }
                            // An employee with its own EnvironmentID gets a new environment built
                            // from the joined columns. Null audio cue IDs become 0 here.
                            if (!rs.IsDBNull(m_employeeFieldOrdinals["EnvironmentID"]))
                            {
                                emp.Environment = EntityService.CreateEnvironment();
                                emp.Environment.EnvironmentID = rs.GetInt32(m_employeeFieldOrdinals["EnvironmentID"]);
                                emp.Environment.InAudioCueID = rs.IsDBNull(m_employeeFieldOrdinals["InAudioCueID"]) ? 0 : rs.GetInt32(m_employeeFieldOrdinals["InAudioCueID"]);
                                emp.Environment.OutAudioCueID = rs.IsDBNull(m_employeeFieldOrdinals["OutAudioCueID"]) ? 0 : rs.GetInt32(m_employeeFieldOrdinals["OutAudioCueID"]);
                                emp.Environment.InMessage = rs.IsDBNull(m_employeeFieldOrdinals["InMessage"]) ? null : rs.GetString(m_employeeFieldOrdinals["InMessage"]);
                                emp.Environment.OutMessage = rs.IsDBNull(m_employeeFieldOrdinals["OutMessage"]) ? null : rs.GetString(m_employeeFieldOrdinals["OutMessage"]);
                                emp.Environment.UseRanges = !rs.IsDBNull(m_employeeFieldOrdinals["UseRanges"]) && rs.GetBoolean(m_employeeFieldOrdinals["UseRanges"]);
                                emp.Environment.LanguageCultureName = rs.IsDBNull(m_employeeFieldOrdinals["LanguageCultureName"]) ? null : rs.GetString(m_employeeFieldOrdinals["LanguageCultureName"]);
                            }
                            else
                            {
                                // Employees with no EnvironmentID share one global environment,
                                // loaded from the database on first need and kept in
                                // m_globalEnvironment for the life of this provider, across calls.
                                // Every such employee refers to the same object.
                                if (m_globalEnvironment == null)
                                {
                                    #region Fetch Environment
                                    // The global environment's ID comes from a single scalar
                                    // query, SYSINFO_ENV_SELECT_SQL.
                                    int environmentID;
                                    using (SqlCeCommand dbCmd2 = new SqlCeCommand())
                                    {
                                        dbCmd2.CommandText = SYSINFO_ENV_SELECT_SQL;
                                        dbCmd2.Connection = connection as SqlCeConnection;
                                        object systemInfo = dbCmd2.ExecuteScalar();
                                        // With no system-info row this throws
                                        // DatabaseEmptyException. The per-row catch below handles
                                        // it, so that employee is skipped, and the next employee
                                        // without an environment tries the lookup again because
                                        // the cache is still null.
                                        if (systemInfo == null)
                                        {
                                            throw new DatabaseEmptyException("System Info not present in database");
                                        }
                                        environmentID = Convert.ToInt32(systemInfo);
                                    }

                                    using (SqlCeCommand dbCmd3 = new SqlCeCommand())
                                    {
                                        // ENVIRONMENT_GLOBAL_SELECT_SQL is a format string, and
                                        // the environment ID fills its {0} placeholder.
                                        dbCmd3.CommandText = String.Format(ENVIRONMENT_GLOBAL_SELECT_SQL, environmentID);
                                        dbCmd3.Connection = connection as SqlCeConnection;
                                        using (SqlCeResultSet rs2 = dbCmd3.ExecuteResultSet(ResultSetOptions.Scrollable))
                                        {
                                            // Uses its own ordinal dictionary,
                                            // m_environmentFieldOrdinals, separate from the
                                            // employee one.
                                            GetEnvironmentFieldOrdinals(rs2);
                                            rs2.Read();
                                            m_globalEnvironment = EntityService.CreateEnvironment();
                                            m_globalEnvironment.EnvironmentID = rs2.GetInt32(m_environmentFieldOrdinals["EnvironmentID"]);
                                            // Unlike the per-employee branch, the audio cue IDs
                                            // here are read with no null check, so a null throws.
                                            m_globalEnvironment.InAudioCueID = rs2.GetInt32(m_environmentFieldOrdinals["InAudioCueID"]);
                                            m_globalEnvironment.OutAudioCueID = rs2.GetInt32(m_environmentFieldOrdinals["OutAudioCueID"]);
                                            m_globalEnvironment.InMessage = rs2.IsDBNull(m_environmentFieldOrdinals["InMessage"]) ? null : rs2.GetString(m_environmentFieldOrdinals["InMessage"]);
                                            m_globalEnvironment.OutMessage = rs2.IsDBNull(m_environmentFieldOrdinals["OutMessage"]) ? null : rs2.GetString(m_environmentFieldOrdinals["OutMessage"]);
                                            m_globalEnvironment.UseRanges = !rs2.IsDBNull(m_environmentFieldOrdinals["UseRanges"]) && rs2.GetBoolean(m_environmentFieldOrdinals["UseRanges"]);
                                            m_globalEnvironment.LanguageCultureName = rs2.IsDBNull(m_environmentFieldOrdinals["LanguageCultureName"]) ? null : rs2.GetString(m_environmentFieldOrdinals["LanguageCultureName"]);
                                        }
                                    }
                                    #endregion Fetch Environment
                                }
                                emp.Environment = m_globalEnvironment;
                            }
                            // Every employee loaded here starts with the same punch status, before
                            // any punch is evaluated.
                            emp.PunchStatus = PunchStatus.ValidAndNotWithinBufferZone;
                            employees.Add(emp);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return employees.ToArray();
        }

        /// <summary>
        /// Loads every employee-benefit row from EMPLOYEE_BENEFIT_SELECT_SQL, pairing each with a
        /// benefit that holds only its ID and name. A row whose reading throws is left out. Callers
        /// get a flat array and can group it by EmployeeID.
        /// </summary>
        public IEmployeeBenefit[] GetAllEmployeeBenefits(IDbConnection connection)
        {
            List<IEmployeeBenefit> benefits = new List<IEmployeeBenefit>();

            using (SqlCeCommand dbCmd = new SqlCeCommand())
            {
                dbCmd.CommandText = EMPLOYEE_BENEFIT_SELECT_SQL;
                dbCmd.Connection = connection as SqlCeConnection;

                // The result set is opened as updatable and scrollable, but this method only reads
                // forward through it.
                using (SqlCeResultSet rs = dbCmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    GetEmployeeBenefitFieldOrdinals(rs);
                    while (rs.Read())
                    {
                        try
                        {
                            IEmployeeBenefit empBenefit = EntityService.CreateEmployeeBenefit();
                            empBenefit.EmployeeID = rs.GetInt32(m_employeeBenefitFieldOrdinals["EmployeeID"]);
                            IBenefit benefit = EntityService.CreateBenefit();
                            benefit.BenefitID = rs.GetInt32(m_employeeBenefitFieldOrdinals["BenefitID"]);
                            // Only BenefitName tolerates null. EmployeeID, BenefitID, Allowed,
                            // Taken and Balance are read directly, so a null in any of them skips
                            // the row.
                            benefit.BenefitName = rs.IsDBNull(m_employeeBenefitFieldOrdinals["BenefitName"]) ? null : rs.GetString(m_employeeBenefitFieldOrdinals["BenefitName"]);
                            empBenefit.Benefit = benefit;
                            empBenefit.Allowed = rs.GetDecimal(m_employeeBenefitFieldOrdinals["Allowed"]);
                            empBenefit.Taken = rs.GetDecimal(m_employeeBenefitFieldOrdinals["Taken"]);
                            // Balance is taken as stored and not computed from Allowed and Taken.
                            empBenefit.Balance = rs.GetDecimal(m_employeeBenefitFieldOrdinals["Balance"]);
                            benefits.Add(empBenefit);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return benefits.ToArray();
        }
        #endregion // DataReader & Connection related
        #endregion // Database CRUD Operations

        #endregion // Employee Related Stuffs

        #region Punch Related Stuffs
        #region Database CRUD Operations
        #region DataReader & Connection related

        /// <summary>
        /// Returns one more than the TransactionID of the first row in the
        /// IDX_PUNCHES_TRANSACTIONID index order, or 1 when the Punches table is empty. For
        /// example, a first row with TransactionID 41 gives 42. Any exception returns -1, so
        /// callers must check for that value.
        /// </summary>
        public int GetNextTransactionID(IDbConnection connection)
        {
            try
            {
                int transactionID = 0;
                using (SqlCeCommand dbCmd = new SqlCeCommand())
                {
                    dbCmd.CommandText = "Punches";
                    // Setting IndexName makes the TableDirect read follow that index's order,
                    // which decides which row is read first.
                    dbCmd.IndexName = "IDX_PUNCHES_TRANSACTIONID";
                    dbCmd.CommandType = System.Data.CommandType.TableDirect;
                    dbCmd.Connection = connection as SqlCeConnection;
                    using (SqlCeResultSet rs = dbCmd.ExecuteResultSet(ResultSetOptions.None))
                    {
                        GetPunchTableFieldOrdinals(rs, true);

                        if (rs.Read())
                        {
                            transactionID = rs.GetInt32(m_punchTableOrdinals["TransactionID"]);
                        }
                        // The punch-table ordinal dictionary is cleared after each use.
                        // GetMostRecentPunch also calls GetPunchTableFieldOrdinals on its own
                        // result set before indexing it.
                        m_punchTableOrdinals = null;
                    }
                    return (transactionID + 1);
                }
            }
            catch (Exception)
            {
                // With a debugger attached, execution stops here before returning -1.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                return -1;
            }
        }

        /// <summary>
        /// Finds the first Punches row for one employee in the IDX_PUNCHES_EMP_ID_TRANS_ID index
        /// order and returns it as a punch, or null when the employee has none. Only columns of the
        /// Punches table are read, so the department and transaction type carry IDs but null names.
        /// </summary>
        public IPunch GetMostRecentPunch(IDbConnection connection, EntityIdentifier employeeID)
        {
            IPunch mostRecentPunch = null;

            using (SqlCeCommand dbCmd = new SqlCeCommand())
            {
                dbCmd.CommandText = "Punches";
                dbCmd.IndexName = "IDX_PUNCHES_EMP_ID_TRANS_ID";
                dbCmd.CommandType = System.Data.CommandType.TableDirect;
                dbCmd.Connection = connection as SqlCeConnection;
                // The range limits the index scan to rows whose leading key equals the employee
                // ID. The Seek then places the cursor on the first of them.
                dbCmd.SetRange(DbRangeOptions.Match, new object[] { employeeID.ID }, null);
                // The result set is disposed in the finally block rather than by a using
                // statement, so it is released even if reading throws. The exception still reaches
                // the caller.
                SqlCeResultSet rs = dbCmd.ExecuteResultSet(ResultSetOptions.None);
                try
                {
                    GetPunchTableFieldOrdinals(rs, true);
                    rs.Seek(DbSeekOptions.FirstEqual, new object[] { employeeID.ID });
                    if (rs.Read())
                    {
                        mostRecentPunch = EntityService.CreatePunch();
                        mostRecentPunch.EmployeeID = employeeID;
                        mostRecentPunch.GUID = rs.IsDBNull(m_punchTableOrdinals["GUID"]) ? Guid.Empty : new Guid(rs.GetString(m_punchTableOrdinals["GUID"]));
                        mostRecentPunch.RecordedOn = rs.IsDBNull(m_punchTableOrdinals["RecordedOn"]) ? DateTime.MinValue : rs.GetDateTime(m_punchTableOrdinals["RecordedOn"]);
                        mostRecentPunch.DSTSinceLastPunch = !rs.IsDBNull(m_punchTableOrdinals["DSTSinceLastPunch"]) && rs.GetBoolean(m_punchTableOrdinals["DSTSinceLastPunch"]);
                        // The stored bit becomes a short: 1 for true, 0 for false.
                        mostRecentPunch.VerifiedDirection = (short)(rs.GetBoolean(m_punchTableOrdinals["VerifiedDirection"]) ? 1 : 0);
                        mostRecentPunch.TransactionID = rs.GetInt32(m_punchTableOrdinals["TransactionID"]);
                        IDepartment dept = EntityService.CreateDepartment();
                        dept.DepartmentID = rs.GetInt32(m_punchTableOrdinals["DepartmentID"]);
                        // Names are left null because this TableDirect read does not join
                        // Departments or TransactionTypes.
                        dept.DepartmentName = null;
                        mostRecentPunch.Department = dept;
                        ITransactionType trxType = EntityService.CreateTransactionType();
                        mostRecentPunch.TransactionType = trxType;
                        mostRecentPunch.TransactionType.TransactionTypeID = rs.GetInt32(m_punchTableOrdinals["TransactionTypeID"]);
                        mostRecentPunch.TransactionType.TransactionTypeDisplay = null;
                    }
                    m_punchTableOrdinals = null;
                }
                finally
                {
                    if (rs != null) { rs.Dispose(); }
                }
            }
            return mostRecentPunch;
        }

        /// <summary>
        /// Returns all punches whose RecordedOn falls in the half-open range from dateStart
        /// inclusive to dateEnd exclusive, with department and transaction-type names joined in. A
        /// row whose reading throws is left out of the array.
        /// </summary>
        public IPunch[] GetPunchesForDateRange(IDbConnection connection, DateTime dateStart, DateTime dateEnd)
        {
            List<IPunch> punches = new List<IPunch>();

            using (SqlCeCommand dbCmd = new SqlCeCommand())
            {
                // Both placeholders are positional '?' markers, so the two parameters below bind
                // by the order in which they are added, not by their names. Swapping the Add calls
                // would swap the bounds.
                dbCmd.CommandText = "SELECT Punches.GUID, Punches.EmployeeID, Punches.DepartmentID, Punches.RecordedOn, Punches.DSTSinceLastPunch, Punches.VerifiedDirection, Punches.TransactionID, Punches.SupervisorOverrideID, TransactionTypes.TransactionTypeID, TransactionTypes.TransactionTypeDisplay, Departments.DepartmentName FROM Punches LEFT OUTER JOIN TransactionTypes ON Punches.TransactionTypeID = TransactionTypes.TransactionTypeID LEFT OUTER JOIN Departments ON Punches.DepartmentID = Departments.DepartmentID WHERE Punches.RecordedOn >= ? AND Punches.RecordedOn < ?";
                dbCmd.Connection = connection as SqlCeConnection;
                dbCmd.Parameters.Add(new SqlCeParameter("@dateMin", dateStart));
                dbCmd.Parameters.Add(new SqlCeParameter("@dateMax", dateEnd));
                using (SqlCeResultSet rs = dbCmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    GetPunchesFieldOrdinals(rs);
                    while (rs.Read())
                    {
                        try
                        {
                            IPunch punch = EntityService.CreatePunch();
                            int empID = rs.GetInt32(m_punchesFieldOrdinals["EmployeeID"]);
                            // The stored integer employee ID is turned into an EntityIdentifier by
                            // GetEntityIDFromEmployee.
                            punch.EmployeeID = GetEntityIDFromEmployee(empID);
                            punch.GUID = rs.IsDBNull(m_punchesFieldOrdinals["GUID"]) ? Guid.Empty : new Guid(rs.GetString(m_punchesFieldOrdinals["GUID"]));
                            IDepartment dept = EntityService.CreateDepartment();
                            dept.DepartmentID = rs.GetInt32(m_punchesFieldOrdinals["DepartmentID"]);
                            // The left outer joins let DepartmentName and TransactionTypeDisplay
                            // be null, and both are kept as null in that case.
                            dept.DepartmentName = rs.IsDBNull(m_punchesFieldOrdinals["DepartmentName"]) ? null : rs.GetString(m_punchesFieldOrdinals["DepartmentName"]);
                            punch.Department = dept;
                            punch.RecordedOn = rs.IsDBNull(m_punchesFieldOrdinals["RecordedOn"]) ? DateTime.MinValue : rs.GetDateTime(m_punchesFieldOrdinals["RecordedOn"]);
                            punch.DSTSinceLastPunch = !rs.IsDBNull(m_punchesFieldOrdinals["DSTSinceLastPunch"]) && rs.GetBoolean(m_punchesFieldOrdinals["DSTSinceLastPunch"]);
                            punch.VerifiedDirection = (short)(rs.GetBoolean(m_punchesFieldOrdinals["VerifiedDirection"]) ? 1 : 0);
                            // SupervisorOverrideID and the other integer columns read here have no
                            // null check, so a null value throws and that punch is skipped.
                            punch.SupervisorOverrideID = rs.GetInt32(m_punchesFieldOrdinals["SupervisorOverrideID"]);
                            punch.TransactionID = rs.GetInt32(m_punchesFieldOrdinals["TransactionID"]);
                            ITransactionType trxType = EntityService.CreateTransactionType();
                            punch.TransactionType = trxType;
                            punch.TransactionType.TransactionTypeID = rs.GetInt32(m_punchesFieldOrdinals["TransactionTypeID"]);
                            punch.TransactionType.TransactionTypeDisplay = rs.IsDBNull(m_punchesFieldOrdinals["TransactionTypeDisplay"]) ? null : rs.GetString(m_punchesFieldOrdinals["TransactionTypeDisplay"]);
                            punches.Add(punch);
                        }
                        catch (Exception)
                        {
                            // With a debugger attached, a failing row stops execution here.
                            // Otherwise the row is dropped and the loop moves on.
                            if (System.Diagnostics.Debugger.IsAttached)
                            {
                                System.Diagnostics.Debugger.Break();
                            }
                        }
                    }
                }
            }
            return punches.ToArray();
        }
        /// <summary>
        /// Narrows a timestamp to its whole calendar day and delegates with that day's midnight as
        /// the inclusive start and the next midnight as the exclusive end. For example, 14:30 on
        /// any day gives that day's 00:00 up to, but not including, the following day's 00:00.
        /// </summary>
        public IPunch[] GetPunchesForDateById(IDbConnection connection, int id, DateTime date)
        {
            return GetPunchesForDateRangeById(connection, id, date.Date, date.Date.AddDays(1));
        }

        #endregion // DataReader & Connection related
        #endregion // Database CRUD Operations
        #endregion // Punch Related Stuffs

        #endregion
    }
}

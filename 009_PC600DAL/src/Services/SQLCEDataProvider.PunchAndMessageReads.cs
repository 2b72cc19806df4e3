/*
 * Reads rows from a SQL Server Compact database into entity objects made by EntityService, with
 * one public method per table or query, each returning a new array. Every method follows the same
 * sequence: build a SqlCeCommand on the caller's connection, open a SqlCeResultSet, refill that
 * table's column-ordinal dictionary with the matching Get...FieldOrdinals helper, then read rows
 * forward, mapping each column by ordinal and turning NULLs into defaults. The ordinal
 * dictionaries are instance fields shared across calls, so each method refills its own map before
 * its loop. The three punch readers and the message-range reader catch failures per row and skip
 * that row, while the other readers let a failing row end the whole call.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;

using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;

using OpenNETCF.Logging;
using OpenNETCF.Threading;
using OpenNETCF.Diagnostics;

#endregion

namespace PC600.DAL.Services
{
	public partial class SQLCEDataProvider : IDataProvider, IDisposable
	{
		#region Public Methods

        /// <summary>
        /// Returns one employee's punches whose RecordedOn falls in the half-open range from
        /// dateStart up to, but not including, dateEnd, so two ranges that share a boundary never
        /// return the same punch twice. The id is matched against Punches.EmployeeID as stored,
        /// before any GetEntityIDFromEmployee mapping.
        /// </summary>
        public IPunch[] GetPunchesForDateRangeById(IDbConnection connection, int id, DateTime dateStart, DateTime dateEnd)
        {
			List<IPunch> punches = new List<IPunch>();
            // The using blocks dispose the command and result set even when a read throws, and the
            // caller's connection is not closed here.
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                // The three ? markers are positional, so the parameters below must be added in the
                // order start, end, employee. Both joins are LEFT OUTER, so a punch with no
                // matching department or transaction type still comes back, with NULL in the
                // joined columns.
                cmd.CommandText = "SELECT Punches.GUID, Punches.EmployeeID, Punches.DepartmentID, Punches.RecordedOn, Punches.DSTSinceLastPunch, Punches.VerifiedDirection, Punches.TransactionID, Punches.SupervisorOverrideID, TransactionTypes.TransactionTypeID, TransactionTypes.TransactionTypeDisplay, Departments.DepartmentName FROM Punches LEFT OUTER JOIN TransactionTypes ON Punches.TransactionTypeID = TransactionTypes.TransactionTypeID LEFT OUTER JOIN Departments ON Punches.DepartmentID = Departments.DepartmentID WHERE Punches.RecordedOn >= ? AND Punches.RecordedOn < ? AND Punches.EmployeeID = ?";
				// The as cast gives null for any connection that is not a SqlCeConnection, so
				// callers must pass a SQL CE connection.
				cmd.Connection = connection as SqlCeConnection;
                // Clamps the start to the lowest value the SQL Server datetime type accepts, so
                // callers can pass DateTime.MinValue for an open start. For example, 0001-01-01
                // becomes 1753-01-01.
                cmd.Parameters.Add(new SqlCeParameter("@dateMin", dateStart < new DateTime(1753, 1, 1) ? new DateTime(1753, 1, 1) : dateStart));
                // Caps the end at 9999-12-31 midnight, so DateTime.MaxValue can be passed for an
                // open end.
                cmd.Parameters.Add(new SqlCeParameter("@dateMax", dateEnd > new DateTime(9999, 12, 31) ? new DateTime(9999, 12, 31) : dateEnd));
				cmd.Parameters.Add(new SqlCeParameter("@employeeId", id));

                // The set is opened scrollable and updatable, but this method only reads forward
                // through it.
                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Refills m_punchesFieldOrdinals for this result set. The lookups below index
                    // that dictionary by column name, so this call must come before the first
                    // Read.
                    GetPunchesFieldOrdinals(rs);

                    //loop through the punches to add them to our array
                    while (rs.Read())
                    {
                        // Each row is mapped inside its own try. A row that fails is skipped and
                        // the loop moves on, so the caller gets only the rows that mapped. A row
                        // can fail through a NULL in a column read without an IsDBNull check, or
                        // through a GUID string the Guid constructor cannot parse.
                        try
                        {
                            IPunch punch = EntityService.CreatePunch();

                            // EmployeeID is read with no NULL check, so a NULL here throws and
                            // drops the row.
                            int empId = rs.GetInt32(m_punchesFieldOrdinals["EmployeeID"]);
							// The stored employee number goes through GetEntityIDFromEmployee
							// before it is put on the punch, so punch.EmployeeID is not the raw
							// column value.
							punch.EmployeeID = GetEntityIDFromEmployee(empId);

                            // GUIDs are stored as text. A NULL becomes Guid.Empty, while a
                            // malformed string makes the constructor throw and the row is skipped.
                            punch.GUID = rs.IsDBNull(m_punchesFieldOrdinals["GUID"]) ? Guid.Empty : new Guid(rs.GetString(m_punchesFieldOrdinals["GUID"]));

                            //Department
                            IDepartment department = EntityService.CreateDepartment();
                            // Each punch gets its own department object holding only this row's ID
                            // and name. DepartmentID comes from Punches, but DepartmentName comes
                            // from the joined Departments table and is null when no department row
                            // matched.
                            department.DepartmentID = rs.GetInt32(m_punchesFieldOrdinals["DepartmentID"]);
                            department.DepartmentName = rs.IsDBNull(m_punchesFieldOrdinals["DepartmentName"]) ? null : rs.GetString(m_punchesFieldOrdinals["DepartmentName"]);
                            punch.Department = department;

                            // A NULL timestamp becomes DateTime.MinValue instead of failing the
                            // row.
                            punch.RecordedOn = rs.IsDBNull(m_punchesFieldOrdinals["RecordedOn"]) ? DateTime.MinValue : rs.GetDateTime(m_punchesFieldOrdinals["RecordedOn"]);
                            // A NULL DST flag reads as false.
                            punch.DSTSinceLastPunch = rs.IsDBNull(m_punchesFieldOrdinals["DSTSinceLastPunch"]) ? false : rs.GetBoolean(m_punchesFieldOrdinals["DSTSinceLastPunch"]);
                            // The bit column is turned into a short, where true gives 1 and false
                            // gives 0. There is no NULL check here, so a NULL throws and drops the
                            // row.
                            punch.VerifiedDirection = rs.GetBoolean(m_punchesFieldOrdinals["VerifiedDirection"]) ? (short)1 : (short)0;
                            // SupervisorOverrideID and TransactionID are read as non-null
                            // integers, and a NULL in either drops the row.
                            punch.SupervisorOverrideID = rs.GetInt32(m_punchesFieldOrdinals["SupervisorOverrideID"]);
                            punch.TransactionID = rs.GetInt32(m_punchesFieldOrdinals["TransactionID"]);

                            //Transaction Type
                            ITransactionType transactionType = EntityService.CreateTransactionType();
                            punch.TransactionType = transactionType;
                            // TransactionTypeID is taken from the joined TransactionTypes table.
                            // When a punch's type has no match, this column is NULL, GetInt32
                            // throws, and the row is skipped.
                            punch.TransactionType.TransactionTypeID  = rs.GetInt32(m_punchesFieldOrdinals["TransactionTypeID"]);
                            // Missing display text becomes null.
                            punch.TransactionType.TransactionTypeDisplay = rs.IsDBNull(m_punchesFieldOrdinals["TransactionTypeDisplay"]) ? null : rs.GetString(m_punchesFieldOrdinals["TransactionTypeDisplay"]);

                            punches.Add(punch);
						}
                        catch (Exception)
                        {
                            // The exception is neither logged nor rethrown. With a debugger
                            // attached, execution stops here so the failing row can be inspected;
                            // otherwise the row is dropped without notice.
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
						}
                    }//while
                }//using
            }//using

            // Returns an empty array, not null, when no rows match or every row failed to map.
            return punches.ToArray();
		}

        /// <summary>
        /// Reads every punch returned by PUNCHES_SELECT_SQL. The mapping repeats
        /// GetPunchesForDateRangeById column for column, so that query must return the same column
        /// names the ordinal map expects.
        /// </summary>
        public IPunch[] GetAllPunches(IDbConnection connection)
        {
            List<IPunch> punches = new List<IPunch>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = PUNCHES_SELECT_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Refills the shared punch ordinal map for this query's result set.
                    GetPunchesFieldOrdinals(rs);

                    //loop through the punches to add them to our array
                    while (rs.Read())
                    {
                        // Uses the same per-row skip rule as the date-range reader: any exception
                        // drops just that punch.
                        try
                        {
                            IPunch punch = EntityService.CreatePunch();

                            int empId = rs.GetInt32(m_punchesFieldOrdinals["EmployeeID"]);
                            punch.EmployeeID = GetEntityIDFromEmployee(empId);

                            punch.GUID = rs.IsDBNull(m_punchesFieldOrdinals["GUID"]) ? Guid.Empty : new Guid(rs.GetString(m_punchesFieldOrdinals["GUID"]));

                            //Department
                            IDepartment department = EntityService.CreateDepartment();
                            department.DepartmentID = rs.GetInt32(m_punchesFieldOrdinals["DepartmentID"]);
                            department.DepartmentName = rs.IsDBNull(m_punchesFieldOrdinals["DepartmentName"]) ? null : rs.GetString(m_punchesFieldOrdinals["DepartmentName"]);
                            punch.Department = department;

                            punch.RecordedOn = rs.IsDBNull(m_punchesFieldOrdinals["RecordedOn"]) ? DateTime.MinValue : rs.GetDateTime(m_punchesFieldOrdinals["RecordedOn"]);
                            punch.DSTSinceLastPunch = rs.IsDBNull(m_punchesFieldOrdinals["DSTSinceLastPunch"]) ? false : rs.GetBoolean(m_punchesFieldOrdinals["DSTSinceLastPunch"]);
                            punch.VerifiedDirection = rs.GetBoolean(m_punchesFieldOrdinals["VerifiedDirection"]) ? (short)1 : (short)0;
                            punch.SupervisorOverrideID = rs.GetInt32(m_punchesFieldOrdinals["SupervisorOverrideID"]);
                            punch.TransactionID = rs.GetInt32(m_punchesFieldOrdinals["TransactionID"]);

                            //Transaction Type
                            ITransactionType transactionType = EntityService.CreateTransactionType();
                            punch.TransactionType = transactionType;
                            // As in the date-range reader, a NULL TransactionTypeID throws here
                            // and the punch is skipped.
                            punch.TransactionType.TransactionTypeID = rs.GetInt32(m_punchesFieldOrdinals["TransactionTypeID"]);
                            punch.TransactionType.TransactionTypeDisplay = rs.IsDBNull(m_punchesFieldOrdinals["TransactionTypeDisplay"]) ? null : rs.GetString(m_punchesFieldOrdinals["TransactionTypeDisplay"]);

                            punches.Add(punch);
                        }
                        catch (Exception)
                        {
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                        }
                    }//while
                }//using
            }//using

            // An empty table gives a zero-length array.
            return punches.ToArray();
        }

        /// <summary>
        /// Reads the punches chosen by PUNCHES_SELECT_PENDING_SQL, with the same column mapping and
        /// per-row skip behavior as GetAllPunches. Which punches count as pending is decided by
        /// that query alone.
        /// </summary>
        public IPunch[] GetPendingPunches(IDbConnection connection)
        {
            List<IPunch> punches = new List<IPunch>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = PUNCHES_SELECT_PENDING_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Refills the same m_punchesFieldOrdinals dictionary that the other punch
                    // readers use.
                    GetPunchesFieldOrdinals(rs);

                    //loop through the punches to add them to our array
                    while (rs.Read())
                    {
                        try
                        {
                            IPunch punch = EntityService.CreatePunch();

                            int empId = rs.GetInt32(m_punchesFieldOrdinals["EmployeeID"]);
                            punch.EmployeeID = GetEntityIDFromEmployee(empId);

                            punch.GUID = rs.IsDBNull(m_punchesFieldOrdinals["GUID"]) ? Guid.Empty : new Guid(rs.GetString(m_punchesFieldOrdinals["GUID"]));

                            //Department
                            IDepartment department = EntityService.CreateDepartment();
                            department.DepartmentID = rs.GetInt32(m_punchesFieldOrdinals["DepartmentID"]);
                            department.DepartmentName = rs.IsDBNull(m_punchesFieldOrdinals["DepartmentName"]) ? null : rs.GetString(m_punchesFieldOrdinals["DepartmentName"]);
                            punch.Department = department;

                            punch.RecordedOn = rs.IsDBNull(m_punchesFieldOrdinals["RecordedOn"]) ? DateTime.MinValue : rs.GetDateTime(m_punchesFieldOrdinals["RecordedOn"]);
                            punch.DSTSinceLastPunch = rs.IsDBNull(m_punchesFieldOrdinals["DSTSinceLastPunch"]) ? false : rs.GetBoolean(m_punchesFieldOrdinals["DSTSinceLastPunch"]);
                            punch.VerifiedDirection = rs.GetBoolean(m_punchesFieldOrdinals["VerifiedDirection"]) ? (short)1 : (short)0;
                            punch.SupervisorOverrideID = rs.GetInt32(m_punchesFieldOrdinals["SupervisorOverrideID"]);
                            punch.TransactionID = rs.GetInt32(m_punchesFieldOrdinals["TransactionID"]);

                            //Transaction Type
                            ITransactionType transactionType = EntityService.CreateTransactionType();
                            punch.TransactionType = transactionType;
                            punch.TransactionType.TransactionTypeID = rs.GetInt32(m_punchesFieldOrdinals["TransactionTypeID"]);
                            punch.TransactionType.TransactionTypeDisplay = rs.IsDBNull(m_punchesFieldOrdinals["TransactionTypeDisplay"]) ? null : rs.GetString(m_punchesFieldOrdinals["TransactionTypeDisplay"]); 

                            punches.Add(punch);
                        }
                        catch (Exception)
                        {
                            if (Debugger.IsAttached)
                            {
                                Debugger.Break();
                            }
                        }
                    }//while
                }//using
            }//using

            // An empty array means there were no pending rows, or none that mapped.
            return punches.ToArray();
        }

        /// <summary>
        /// Reads all tips. There is no per-row try here, so one bad row ends the call and no tips
        /// are returned. A bad row is a NULL TransactionID, EmployeeID or Amount, or a malformed
        /// GUID.
        /// </summary>
        public ITip[] GetAllTips(IDbConnection connection)
        {
            List<ITip> tips = new List<ITip>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = TIPS_SELECT_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Fills m_tipsFieldOrdinals, which the column lookups in the loop depend on.
                    GetTipsFieldOrdinals(rs);

                    while (rs.Read())
                    {
                        ITip tip = EntityService.CreateTip();

                        tip.TransactionID = rs.GetInt32(m_tipsFieldOrdinals["TransactionID"]);
                        tip.GUID = rs.IsDBNull(m_tipsFieldOrdinals["GUID"]) ? Guid.Empty : new Guid(rs.GetString(m_tipsFieldOrdinals["GUID"]));

                        int empId = rs.GetInt32(m_tipsFieldOrdinals["EmployeeID"]);
                        // As with punches, the stored employee number is mapped through
                        // GetEntityIDFromEmployee.
                        tip.EmployeeID = GetEntityIDFromEmployee(empId);

                        tip.RecordedOn = rs.IsDBNull(m_tipsFieldOrdinals["RecordedOn"]) ? DateTime.MinValue : rs.GetDateTime(m_tipsFieldOrdinals["RecordedOn"]);
                        // Amount is read as a decimal with no NULL check.
                        tip.Amount = rs.GetDecimal(m_tipsFieldOrdinals["Amount"]);

                        tips.Add(tip);
                    }//while
                }//using
            }//using

            return tips.ToArray();
        }

        /// <summary>
        /// Reads all employee types as ID and name pairs. A NULL name becomes null, while a NULL ID
        /// throws out of the method.
        /// </summary>
        public IEmployeeType[] GetAllEmployeeTypes(IDbConnection connection)
        {
            List<IEmployeeType> employeetypes = new List<IEmployeeType>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = EMPLOYEE_TYPES_SELECT_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Must run before the loop, because the reads below index
                    // m_employeeTypesFieldOrdinals.
                    GetEmployeeTypesFieldOrdinals(rs);

                    while (rs.Read())
                    {
                        IEmployeeType employeetype = EntityService.CreateEmployeeType();

                        employeetype.EmployeeTypeID = rs.GetInt32(m_employeeTypesFieldOrdinals["EmployeeTypeID"]);
                        employeetype.EmployeeTypeName = rs.IsDBNull(m_employeeTypesFieldOrdinals["EmployeeTypeName"]) ? null : rs.GetString(m_employeeTypesFieldOrdinals["EmployeeTypeName"]);

                        employeetypes.Add(employeetype);
                    }//while
                }//using
            }//using

            return employeetypes.ToArray();
        }

        /// <summary>
        /// Reads all environment rows. Only the text columns and UseRanges are NULL-checked, so a
        /// NULL EnvironmentID or audio cue ID throws out of the method.
        /// </summary>
        public IEnvironment[] GetAllEnvironments(IDbConnection connection)
        {
            List<IEnvironment> environments = new List<IEnvironment>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = ENVIRONMENT_SELECT_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    GetEnvironmentFieldOrdinals(rs);

                    while (rs.Read())
                    {
                        IEnvironment environment = EntityService.CreateEnvironment();

                        environment.EnvironmentID = rs.GetInt32(m_environmentFieldOrdinals["EnvironmentID"]);
                        environment.InAudioCueID = rs.GetInt32(m_environmentFieldOrdinals["InAudioCueID"]);
                        environment.InMessage = rs.IsDBNull(m_environmentFieldOrdinals["InMessage"]) ? null : rs.GetString(m_environmentFieldOrdinals["InMessage"]);
                        environment.LanguageCultureName = rs.IsDBNull(m_environmentFieldOrdinals["LanguageCultureName"]) ? null : rs.GetString(m_environmentFieldOrdinals["LanguageCultureName"]);
                        environment.OutAudioCueID = rs.GetInt32(m_environmentFieldOrdinals["OutAudioCueID"]);
                        environment.OutMessage = rs.IsDBNull(m_environmentFieldOrdinals["OutMessage"]) ? null : rs.GetString(m_environmentFieldOrdinals["OutMessage"]);
                        // A NULL UseRanges reads as false.
                        environment.UseRanges = rs.IsDBNull(m_environmentFieldOrdinals["UseRanges"]) ? false : rs.GetBoolean(m_environmentFieldOrdinals["UseRanges"]);

                        environments.Add(environment);
                    }//while
                }//using
            }//using

            return environments.ToArray();
        }

        /// <summary>
        /// Reads all benefits as ID and name pairs, where a NULL name becomes null.
        /// </summary>
        public IBenefit[] GetAllBenefits(IDbConnection connection)
        {
            List<IBenefit> benefits = new List<IBenefit>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = BENEFITS_SELECT_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Refills m_benefitsFieldOrdinals for this result set before the lookups
                    // below.
                    GetBenefitsFieldOrdinals(rs);

                    while (rs.Read())
                    {
                        IBenefit benefit = EntityService.CreateBenefit();

                        benefit.BenefitID = rs.GetInt32(m_benefitsFieldOrdinals["BenefitID"]);
                        benefit.BenefitName = rs.IsDBNull(m_benefitsFieldOrdinals["BenefitName"]) ? null : rs.GetString(m_benefitsFieldOrdinals["BenefitName"]);

                        benefits.Add(benefit);
                    }//while
                }//using
            }//using

            return benefits.ToArray();
        }

        /// <summary>
        /// Reads one worked-hours entity per row of WORKED_HOURS_SELECT_SQL.
        /// </summary>
        public IWorkedHours[] GetAllWorkedHours(IDbConnection connection)
        {
            List<IWorkedHours> workedHours = new List<IWorkedHours>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = WORKED_HOURS_SELECT_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    GetWorkedHoursFieldOrdinals(rs);

                    while (rs.Read())
                    {
                        IWorkedHours workedHour = EntityService.CreateWorkedHour();

                        // EmployeeID is copied straight from the column, without the
                        // GetEntityIDFromEmployee mapping that the punch and tip readers apply, so
                        // it holds the stored employee number.
                        workedHour.EmployeeID = rs.GetInt32(m_workedHoursFieldOrdinals["EmployeeID"]);
                        // A NULL hour total reads as 0, so callers cannot tell a missing total
                        // from a real zero.
                        workedHour.HoursLastPeriod = rs.IsDBNull(m_workedHoursFieldOrdinals["HoursLastPeriod"]) ? 0 : rs.GetDecimal(m_workedHoursFieldOrdinals["HoursLastPeriod"]);
                        workedHour.HoursThisPeriod = rs.IsDBNull(m_workedHoursFieldOrdinals["HoursThisPeriod"]) ? 0 : rs.GetDecimal(m_workedHoursFieldOrdinals["HoursThisPeriod"]);
                        // A NULL AsOf becomes DateTime.MinValue.
                        workedHour.AsOf = rs.IsDBNull(m_workedHoursFieldOrdinals["AsOf"]) ? DateTime.MinValue : rs.GetDateTime(m_workedHoursFieldOrdinals["AsOf"]);

                        workedHours.Add(workedHour);
                    }//while
                }//using
            }//using

            return workedHours.ToArray();
        }

        /// <summary>
        /// Reads all audio cues. Filename and FriendlyName may come back null, but a NULL
        /// AudioCueID throws out of the method.
        /// </summary>
        public IAudioCue[] GetAllAudioCues(IDbConnection connection)
        {
            List<IAudioCue> audioCues = new List<IAudioCue>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = AUDIO_CUES_SELECT_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    GetAudioCuesFieldOrdinals(rs);

                    while (rs.Read())
                    {
                        IAudioCue audioCue = EntityService.CreateAudioCue();

                        // The lookups use m_audioCuesOrdinals, which GetAudioCuesFieldOrdinals
                        // filled just before the loop.
                        audioCue.AudioCueID = rs.GetInt32(m_audioCuesOrdinals["AudioCueID"]);
                        audioCue.Filename = rs.IsDBNull(m_audioCuesOrdinals["Filename"]) ? null : rs.GetString(m_audioCuesOrdinals["Filename"]);
                        audioCue.FriendlyName = rs.IsDBNull(m_audioCuesOrdinals["FriendlyName"]) ? null : rs.GetString(m_audioCuesOrdinals["FriendlyName"]);

                        audioCues.Add(audioCue);
                    }//while
                }//using
            }//using

            return audioCues.ToArray();
        }

        /// <summary>
        /// Reads all message ranges. A NULL StartTime or StopTime becomes DateTime.MinValue, and a
        /// NULL AudioCueID becomes 0.
        /// </summary>
        public IMessageRange[] GetAllMessageRanges(IDbConnection connection)
        {
            List<IMessageRange> messageRanges = new List<IMessageRange>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = MESSAGE_RANGE_SELECT_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    GetMessageRangeFieldOrdinals(rs);

                    while (rs.Read())
                    {
						// The empty catch drops any row that fails to map, with no debugger break
						// and no log. A row with a NULL MessageRangeID or EnvironmentID therefore
						// does not appear in the result.
						try
                        {
                            IMessageRange messageRange = EntityService.CreateMessageRange();

                            messageRange.MessageRangeID = rs.GetInt32(m_messageRangeOrdinals["MessageRangeID"]);
                            messageRange.StartTime = rs.IsDBNull(m_messageRangeOrdinals["StartTime"]) ? DateTime.MinValue : rs.GetDateTime(m_messageRangeOrdinals["StartTime"]);
                            messageRange.StopTime = rs.IsDBNull(m_messageRangeOrdinals["StopTime"]) ? DateTime.MinValue : rs.GetDateTime(m_messageRangeOrdinals["StopTime"]);
                            messageRange.Message = rs.IsDBNull(m_messageRangeOrdinals["Message"]) ? null : rs.GetString(m_messageRangeOrdinals["Message"]);
                            // A NULL AudioCueID becomes 0 instead of failing the row.
                            messageRange.AudioCueID = rs.IsDBNull(m_messageRangeOrdinals["AudioCueID"]) ? 0 : rs.GetInt32(m_messageRangeOrdinals["AudioCueID"]);
                            messageRange.EnvironmentID = rs.GetInt32(m_messageRangeOrdinals["EnvironmentID"]);
							
                            messageRanges.Add(messageRange);
						}
                        catch { }
                    }//while
                }//using
            }//using

            return messageRanges.ToArray();
        }

        /// <summary>
        /// Reads the link rows that pair a message range with an environment. Both IDs are
        /// required, and a NULL in either throws out of the method.
        /// </summary>
        public IEnvironmentMessageRange[] GetAllEnvironmentMessageRanges(IDbConnection connection)
        {
            List<IEnvironmentMessageRange> environmentMessageRanges = new List<IEnvironmentMessageRange>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = ENVIRONMENT_MESSAGE_RANGES_SELECT_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Fills m_envMessageRangeOrdinals, which the two reads below index.
                    GetEnvironmentMessageRangeFieldOrdinals(rs);

                    while (rs.Read())
                    {
                        IEnvironmentMessageRange environmentMessageRange = EntityService.CreateEnvironmentMessageRange();

                        environmentMessageRange.MessageRangeID = rs.GetInt32(m_envMessageRangeOrdinals["MessageRangeID"]);
                        environmentMessageRange.EnvironmentID = rs.GetInt32(m_envMessageRangeOrdinals["EnvironmentID"]);

                        environmentMessageRanges.Add(environmentMessageRange);
                    }//while
                }//using
            }//using

            return environmentMessageRanges.ToArray();
        }

        /// <summary>
        /// Reads the message list from MESSAGE_LISTSELECT_SQL as ID and text pairs, where NULL text
        /// becomes null.
        /// </summary>
        public IMessage[] GetAllMessages(IDbConnection connection)
        {
            List<IMessage> messages = new List<IMessage>();

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = MESSAGE_LISTSELECT_SQL;
                cmd.Connection = connection as SqlCeConnection;

                using (SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Refills m_messageListFieldOrdinals before the first Read.
                    GetMessageListFieldOrdinals(rs);

                    while (rs.Read())
                    {
                        IMessage message = EntityService.CreateMessage();

                        message.MessageID = rs.GetInt32(m_messageListFieldOrdinals["MessageID"]);
                        message.MessageText = rs.IsDBNull(m_messageListFieldOrdinals["MessageText"]) ? null : rs.GetString(m_messageListFieldOrdinals["MessageText"]);

                        messages.Add(message);
                    }//while
                }//using
            }//using

            // The list is copied into a new array, so an empty table gives a zero-length array,
            // not null.
            return messages.ToArray();
        }
		#endregion
	}
}

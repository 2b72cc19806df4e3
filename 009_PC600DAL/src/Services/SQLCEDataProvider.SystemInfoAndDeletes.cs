/*
 * Reads rows from a SQL Server Compact database into entities made by EntityService, and deletes
 * single rows from many tables. Each reader runs its SELECT on the caller's connection. It first
 * fills a per-table ordinal dictionary held on the provider, then maps every row column by name,
 * so each read must follow its ordinal call. Most deletes follow one pattern: check the key with
 * RowExists, build the table's delete command on first use and cache it on the provider, point it
 * at the current connection, set its "Key" parameter and return the affected-row count. Custom
 * messages have no single key, so that delete builds its own SQL that matches on four columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;

namespace PC600.DAL.Services
{
    /// <summary>
    /// The PC600 built-in database is based upon Microsoft's SQL-Server Compact Edition.
    /// </summary>
    public partial class SQLCEDataProvider : IDataProvider, IDisposable
    {
        #region SystemInfo

        /// <summary>
        /// Get all rows in the SystemInfo table and build a single entity.
        /// </summary>
        /// <returns>
        /// The populated entity.
        /// </returns>
        public ISystemInfo GetSystemInfo(IDbConnection connection)
        {
            // Stays null when the SystemInfo query returns no rows, so callers receive null for an
            // empty table. When several rows come back, each pass makes a new entity, so the last
            // row read wins.
            ISystemInfo entity = null;
            using (SqlCeCommand dataCommand = new SqlCeCommand())
            {
                dataCommand.CommandText = SYSTEMINFO_SELECT_SQL;
                dataCommand.Connection = connection as SqlCeConnection;
                using (SqlCeResultSet resultSet = dataCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Fills m_systemInfoFieldOrdinals from this result set. It must run before the
                    // loop because every column below is found by name through that dictionary.
                    GetSystemInfoFieldOrdinals(resultSet);
                    while (resultSet.Read())
                    {
                        entity = EntityService.CreateSystemInfo();
                        // Nullable text columns map to null here. DatabaseVersion further down
                        // maps a NULL to string.Empty instead.
                        entity.AdminPassword = resultSet.IsDBNull(m_systemInfoFieldOrdinals["AdminPassword"]) ? null : resultSet.GetString(m_systemInfoFieldOrdinals["AdminPassword"]);
                        // Integer and boolean columns like this one are read with no null check,
                        // so the code expects them to hold a value in every row.
                        entity.AmountDecimals = resultSet.GetInt32(m_systemInfoFieldOrdinals["AmountDecimals"]);
                        entity.AutoScrollInterval = resultSet.GetInt32(m_systemInfoFieldOrdinals["AutoScrollInterval"]);
                        entity.Clock24Hour = resultSet.GetBoolean(m_systemInfoFieldOrdinals["Clock24Hour"]);
                        entity.CommunicationMode = resultSet.GetInt32(m_systemInfoFieldOrdinals["CommunicationMode"]);
                        entity.DatabaseVersion = resultSet.IsDBNull(m_systemInfoFieldOrdinals["DatabaseVersion"]) ? string.Empty : resultSet.GetString(m_systemInfoFieldOrdinals["DatabaseVersion"]);
                        entity.DefaultHomeScreen = resultSet.GetInt32(m_systemInfoFieldOrdinals["DefaultHomeScreen"]);
                        entity.DefaultScreenTimeout = resultSet.GetInt32(m_systemInfoFieldOrdinals["DefaultScreenTimeout"]);
                        entity.DeviceSerialNumber = resultSet.IsDBNull(m_systemInfoFieldOrdinals["DeviceSerialNumber"]) ? null : resultSet.GetString(m_systemInfoFieldOrdinals["DeviceSerialNumber"]);
                        entity.DHCPEnabled = resultSet.GetBoolean(m_systemInfoFieldOrdinals["DHCPEnabled"]);
                        // For nullable numeric columns the property is only assigned when the
                        // column has a value. On NULL it keeps whatever value CreateSystemInfo
                        // gave it. Comparing the indexer to DBNull.Value and calling IsDBNull are
                        // two ways of making the same test.
                        if (resultSet[m_systemInfoFieldOrdinals["DoublePunchRestrictionTime"]] != System.DBNull.Value)
                        {
                            entity.DoublePunchRestrictionTime = resultSet.GetInt32(m_systemInfoFieldOrdinals["DoublePunchRestrictionTime"]);
                        }
                        // LastSyncDateTime follows the same rule: a NULL leaves the property as
                        // the factory set it, rather than writing a sentinel date.
                        if (!resultSet.IsDBNull(m_systemInfoFieldOrdinals["LastSyncDateTime"]))
                        {
                            entity.LastSyncDateTime = resultSet.GetDateTime(m_systemInfoFieldOrdinals["LastSyncDateTime"]);
                        }
                        entity.DSTMode = resultSet.GetBoolean(m_systemInfoFieldOrdinals["DSTMode"]);
                        entity.ElevatedUserScreenTimeout = resultSet.GetInt32(m_systemInfoFieldOrdinals["ElevatedUserScreenTimeout"]);
                        if (resultSet[m_systemInfoFieldOrdinals["FingerprintValidationThreshold"]] != System.DBNull.Value)
                        {
                            entity.FingerprintValidationThreshold = resultSet.GetInt32(m_systemInfoFieldOrdinals["FingerprintValidationThreshold"]);
                        }
                        entity.Gateway = resultSet.IsDBNull(m_systemInfoFieldOrdinals["Gateway"]) ? null : resultSet.GetString(m_systemInfoFieldOrdinals["Gateway"]);
                        entity.GlobalEnvironmentID = resultSet.GetInt32(m_systemInfoFieldOrdinals["GlobalEnvironmentID"]);
                        entity.HostDataCheckInterval = resultSet.GetInt32(m_systemInfoFieldOrdinals["HostDataCheckInterval"]);
                        if (resultSet[m_systemInfoFieldOrdinals["IsAvailableTimeout"]] != System.DBNull.Value)
                        {
                            entity.IsAvailableTimeout = resultSet.GetInt32(m_systemInfoFieldOrdinals["IsAvailableTimeout"]);
                        }
                        entity.HostIPAddress = resultSet.IsDBNull(m_systemInfoFieldOrdinals["HostIPAddress"]) ? null : resultSet.GetString(m_systemInfoFieldOrdinals["HostIPAddress"]);
                        entity.HostTimeout = resultSet.GetInt32(m_systemInfoFieldOrdinals["HostTimeout"]);
                        entity.IdleMessageTimeout = resultSet.GetInt32(m_systemInfoFieldOrdinals["IdleMessageTimeout"]);
                        entity.IPAddress = resultSet.IsDBNull(m_systemInfoFieldOrdinals["IPAddress"]) ? null : resultSet.GetString(m_systemInfoFieldOrdinals["IPAddress"]);
                        entity.LanguageCultureName = resultSet.IsDBNull(m_systemInfoFieldOrdinals["LanguageCultureName"]) ? null : resultSet.GetString(m_systemInfoFieldOrdinals["LanguageCultureName"]);
                        entity.MaxEmployees = resultSet.GetInt32(m_systemInfoFieldOrdinals["MaxEmployees"]);
                        entity.PowerSaveMode = resultSet.GetInt32(m_systemInfoFieldOrdinals["PowerSaveMode"]);
                        entity.ProgramMemoryThreshhold = resultSet.GetInt32(m_systemInfoFieldOrdinals["ProgramMemoryThreshhold"]);
                        entity.Subnet = resultSet.IsDBNull(m_systemInfoFieldOrdinals["Subnet"]) ? null : resultSet.GetString(m_systemInfoFieldOrdinals["Subnet"]);
                        // The ordinal is looked up with the key spelled
                        // "SupportedUSerValidationTypes". A dictionary lookup only finds the entry
                        // if GetSystemInfoFieldOrdinals stored the column under exactly that key.
                        entity.SupportedUserValidationTypes = resultSet.GetInt32(m_systemInfoFieldOrdinals["SupportedUSerValidationTypes"]);
                        entity.TimeSyncMode = resultSet.GetInt32(m_systemInfoFieldOrdinals["TimeSyncMode"]);
                        entity.TimeZone = resultSet.IsDBNull(m_systemInfoFieldOrdinals["TimeZone"]) ? null : resultSet.GetString(m_systemInfoFieldOrdinals["TimeZone"]);
                        entity.UseTips = resultSet.GetBoolean(m_systemInfoFieldOrdinals["UseTips"]);
                        entity.UseTransfers = resultSet.GetBoolean(m_systemInfoFieldOrdinals["UseTransfers"]);
                        entity.Volume = resultSet.GetInt32(m_systemInfoFieldOrdinals["Volume"]);
                        entity.IsHostedMode = resultSet.GetBoolean(m_systemInfoFieldOrdinals["IsHostedMode"]);
                        entity.UseLiveResultMode = resultSet.GetBoolean(m_systemInfoFieldOrdinals["UseLiveResultMode"]);
                        // ModelNumber has no null check, unlike the other text columns.
                        entity.ModelNumber = resultSet.GetString(m_systemInfoFieldOrdinals["ModelNumber"]);
                        if (resultSet[m_systemInfoFieldOrdinals["MaxPunchAge"]] != System.DBNull.Value)
                        {
                            entity.MaxPunchAge = resultSet.GetInt32(m_systemInfoFieldOrdinals["MaxPunchAge"]);
                        }
                        if (resultSet[m_systemInfoFieldOrdinals["RelayMode"]] != System.DBNull.Value)
                        {
                            // The stored integer is cast straight to RelayMode. A C# enum cast
                            // does not check the value, so a number with no named member still
                            // becomes a RelayMode value.
                            entity.RelayMode = (RelayMode)resultSet.GetInt32(m_systemInfoFieldOrdinals["RelayMode"]);
                        }
                        if (resultSet[m_systemInfoFieldOrdinals["SignalDuration"]] != System.DBNull.Value)
                        {
                            entity.SignalDuration = resultSet.GetInt32(m_systemInfoFieldOrdinals["SignalDuration"]);
                        }
                    }
                }
            }
            // Returns the entity built from the last row read, or null when no row was read.
            return entity;
        }

        #endregion

        #region FingerprintFMD

        /// <summary>
        /// Get all rows in the FingerprintFMD table and build a collection of entities.
        /// </summary>
        /// <returns>
        /// The populated entities.
        /// </returns>
        public IFingerprintFMD[] GetAllFingerprintFMDs(IDbConnection connection)
        {
            // Collects one entity per row. An empty table gives an empty array, never null.
            var entities = new List<IFingerprintFMD>();
            using (SqlCeCommand dataCommand = new SqlCeCommand())
            {
                dataCommand.CommandText = FINGERPRINTS_FMD_SELECT_SQL;
                dataCommand.Connection = connection as SqlCeConnection;
                using (SqlCeResultSet resultSet = dataCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Fills m_fingerprintFMDFieldOrdinals for the column lookups below; it must
                    // come before the first Read.
                    GetFingerprintFMDFieldOrdinals(resultSet);
                    while (resultSet.Read())
                    {
                        IFingerprintFMD entity = EntityService.CreateFingerprintFMD();
                        // GUID is stored as text and parsed with new Guid(string). A NULL becomes
                        // Guid.Empty, and text that is not a valid GUID makes the constructor
                        // throw a FormatException, which ends the whole read.
                        entity.GUID = resultSet.IsDBNull(m_fingerprintFMDFieldOrdinals["GUID"]) ? System.Guid.Empty : new System.Guid(resultSet.GetString(m_fingerprintFMDFieldOrdinals["GUID"]));
                        entity.EmployeeID = resultSet.GetInt32(m_fingerprintFMDFieldOrdinals["EmployeeID"]);
                        entity.FingerID = resultSet.GetInt32(m_fingerprintFMDFieldOrdinals["FingerID"]);
                        entity.Flags = resultSet.GetInt32(m_fingerprintFMDFieldOrdinals["Flags"]);
                        entity.SavedIndex = resultSet.GetInt32(m_fingerprintFMDFieldOrdinals["SavedIndex"]);
                        // NULL dates for SentToHost and StoredOn become DateTime.MinValue. Callers
                        // test for that value to tell "never set" apart from a real time.
                        entity.SentToHost = resultSet.IsDBNull(m_fingerprintFMDFieldOrdinals["SentToHost"]) ? System.DateTime.MinValue : resultSet.GetDateTime(m_fingerprintFMDFieldOrdinals["SentToHost"]);
                        // FMDString is read without a null check, so each row is expected to carry
                        // template text.
                        entity.FMDString = resultSet.GetString(m_fingerprintFMDFieldOrdinals["FMDString"]);
                        entity.StoredOn = resultSet.IsDBNull(m_fingerprintFMDFieldOrdinals["StoredOn"]) ? System.DateTime.MinValue : resultSet.GetDateTime(m_fingerprintFMDFieldOrdinals["StoredOn"]);
                        entities.Add(entity);
                    }
                }
                // The array is made inside the using block. The list is already complete at this
                // point, and the command is disposed as control leaves.
                return entities.ToArray();
            }
        }

        #endregion

        #region EventLogTable

        /// <summary>
        /// Get all rows in the EventLog table and build a collection of entities.
        /// </summary>
        /// <returns>
        /// The populated entities.
        /// </returns>
        public IEventLogItem[] GetAllEventLogItems(IDbConnection connection)
        {
            // Returns every EventLog row as an entity in the order the query yields them, or an
            // empty array for an empty table.
            var entities = new List<IEventLogItem>();
            using (SqlCeCommand dataCommand = new SqlCeCommand())
            {
                dataCommand.CommandText = EVENTLOG_SELECT_SQL;
                dataCommand.Connection = connection as SqlCeConnection;
                using (SqlCeResultSet resultSet = dataCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Fills m_eventLogTableOrdinals, the dictionary every column lookup in this
                    // loop reads from.
                    GetEventLogFieldOrdinals(resultSet);
                    while (resultSet.Read())
                    {
                        IEventLogItem entity = EntityService.CreateEventLogItem();
                        // The column named EventID fills the entity's ID property.
                        entity.ID = resultSet.GetInt32(m_eventLogTableOrdinals["EventID"]);
                        // The stored integer is cast to LogZone without a range check, the same
                        // way RelayMode is read above.
                        entity.EventType = (LogZone)resultSet.GetInt32(m_eventLogTableOrdinals["EventType"]);
                        // A NULL EventTime becomes DateTime.MinValue and a NULL EventDetail
                        // becomes null. Other columns must hold values.
                        entity.EventTime = resultSet.IsDBNull(m_eventLogTableOrdinals["EventTime"]) ? System.DateTime.MinValue : resultSet.GetDateTime(m_eventLogTableOrdinals["EventTime"]);
                        entity.EventDetail = resultSet.IsDBNull(m_eventLogTableOrdinals["EventDetail"]) ? null : resultSet.GetString(m_eventLogTableOrdinals["EventDetail"]);
                        entities.Add(entity);
                    }
                }
                return entities.ToArray();
            }
        }

        #endregion
        #region CompanyTable

        /// <summary>
        /// Get all rows in the CompanyTable table and build a single entity.
        /// </summary>
        public ICompany GetCompany(IDbConnection connection)
        {
            // Same single-entity rule as GetSystemInfo: null when the Company query returns
            // nothing, otherwise built from the last row read.
            ICompany entity = null;
            using (SqlCeCommand dataCommand = new SqlCeCommand())
            {
                dataCommand.CommandText = COMPANY_SELECT_SQL;
                dataCommand.Connection = connection as SqlCeConnection;
                using (SqlCeResultSet resultSet = dataCommand.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                {
                    // Fills m_companyTableOrdinals before CompanyName and LicenseCode are looked
                    // up by name.
                    GetCompanyFieldOrdinals(resultSet);
                    while (resultSet.Read())
                    {
                        entity = EntityService.CreateCompany();
                        entity.CompanyName = resultSet.IsDBNull(m_companyTableOrdinals["CompanyName"]) ? null : resultSet.GetString(m_companyTableOrdinals["CompanyName"]);
                        entity.LicenseCode = resultSet.IsDBNull(m_companyTableOrdinals["LicenseCode"]) ? null : resultSet.GetString(m_companyTableOrdinals["LicenseCode"]);
                    }
                }
            }
            return entity;
        }

        #endregion

        #region EmployeeTable
        /// <summary>
        /// Delete a single row from the EmployeeTable table.
        /// </summary>
        /// <param name="employee">
        /// The entity containing the ID (index) to delete on.
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation.
        /// </returns>
        public int DeleteEmployeeRow(IEmployee employee, System.Data.IDbConnection connection)
        {
            // If no row has this EmployeeID the method returns 0 and no delete is run, so a
            // missing key is reported as zero rows affected, not as an error.
            if (!this.RowExists(EmployeeTable, employee.EmployeeID, connection))
            {
                return 0;
            }
            // The delete command comes from EmployeeTable.GetDeleteCommand once per provider
            // instance and is kept in a field. Later calls reuse it and only change its connection
            // and key.
            if (EmployeeDeleteCommand == null)
            {
                EmployeeDeleteCommand = EmployeeTable.GetDeleteCommand() as SqlCeCommand;
            }
            // The cached command is bound to the connection passed in on each call. A command kept
            // from an earlier call would otherwise still point at that call's connection.
            EmployeeDeleteCommand.Connection = connection as SqlCeConnection;
            // "Key" is the parameter name this code uses on the command that GetDeleteCommand
            // builds. For example, EmployeeID 42 sets Key to 42, so only that employee's row is
            // deleted.
            EmployeeDeleteCommand.Parameters["Key"].Value = employee.EmployeeID;
            // Returns the count ExecuteNonQuery reports for the DELETE; it is 1 when the row found
            // by RowExists is removed.
            return EmployeeDeleteCommand.ExecuteNonQuery();
        }
        #endregion

        #region TipsTable

        /// <summary>
        /// Delete a single row from the TipsTable table.
        /// </summary>
        /// <param name="tip">
        /// The entity containing the ID (index) to delete on.
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation.
        /// </returns>
        public int DeleteTipRow(ITip tip, System.Data.IDbConnection connection)
        {
            // Same check, cache and delete sequence as DeleteEmployeeRow, keyed on the tip's
            // TransactionID.
            if (!this.RowExists(TipsTable, tip.TransactionID, connection))
            {
                return 0;
            }
            if (TipsDeleteCommand == null)
            {
                // TipsDeleteCommand is built once and reused, like the other cached delete
                // commands in this class.
                TipsDeleteCommand = TipsTable.GetDeleteCommand() as SqlCeCommand;
            }
            TipsDeleteCommand.Connection = connection as SqlCeConnection;
            TipsDeleteCommand.Parameters["Key"].Value = tip.TransactionID;
            return TipsDeleteCommand.ExecuteNonQuery();
        }

        #endregion

        #region DepartmentsTable

        /// <summary>
        /// Delete a single row from the DepartmentsTable table.
        /// </summary>
        /// <param name="dept">
        /// The entity containing the ID (index) to delete on.
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation.
        /// </returns>
        public int DeleteDepartmentRow(IDepartment dept, System.Data.IDbConnection connection)
        {
            // Departments are keyed on DepartmentID. A missing ID returns 0 before any command is
            // built or run.
            if (!this.RowExists(DepartmentsTable, dept.DepartmentID, connection))
            {
                return 0;
            }
            if (DepartmentDeleteCommand == null)
            {
                DepartmentDeleteCommand = DepartmentsTable.GetDeleteCommand() as SqlCeCommand;
            }
            DepartmentDeleteCommand.Connection = connection as SqlCeConnection;
            // The key value set here must be the same ID that RowExists checked above, so the two
            // steps refer to the same row.
            DepartmentDeleteCommand.Parameters["Key"].Value = dept.DepartmentID;
            return DepartmentDeleteCommand.ExecuteNonQuery();
        }

        #endregion

        #region TransactionTypes

        /// <summary>
        /// Delete a single row from the TransactionTypesTable table.
        /// </summary>
        /// <param name="txType">
        /// The entity containing the ID (index) to delete on.
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation.
        /// </returns>
        public int DeleteTransactionTypeRow(ITransactionType txType, System.Data.IDbConnection connection)
        {
            // Transaction types follow the shared pattern, keyed on TransactionTypeID.
            if (!this.RowExists(TransactionTypesTable, txType.TransactionTypeID, connection))
            {
                return 0;
            }
            // Built on first use from TransactionTypesTable and then kept for later deletes on
            // this provider.
            if (TransactionTypeDeleteCommand == null)
            {
                TransactionTypeDeleteCommand = TransactionTypesTable.GetDeleteCommand() as SqlCeCommand;
            }
            TransactionTypeDeleteCommand.Connection = connection as SqlCeConnection;
            TransactionTypeDeleteCommand.Parameters["Key"].Value = txType.TransactionTypeID;
            return TransactionTypeDeleteCommand.ExecuteNonQuery();
        }

        #endregion

        #region EmployeeTypesTable
        /// <summary>
        /// Delete a single row from the EmployeeTypesTable table.
        /// </summary>
        /// <param name="type">
        /// The entity containing the ID (index) to delete on.
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation.
        /// </returns>
        public int DeleteEmployeeTypeRow(IEmployeeType type, System.Data.IDbConnection connection)
        {
            // Employee types are checked and deleted by EmployeeTypeID.
            if (!this.RowExists(EmployeeTypesTable, type.EmployeeTypeID, connection))
            {
                return 0;
            }
            if (EmployeeTypeDeleteCommand == null)
            {
                EmployeeTypeDeleteCommand = EmployeeTypesTable.GetDeleteCommand() as SqlCeCommand;
            }
            EmployeeTypeDeleteCommand.Connection = connection as SqlCeConnection;
            // Sets the single "Key" parameter; the rest of the WHERE clause comes from the command
            // GetDeleteCommand produced.
            EmployeeTypeDeleteCommand.Parameters["Key"].Value = type.EmployeeTypeID;
            return EmployeeTypeDeleteCommand.ExecuteNonQuery();
        }
        #endregion

        #region AudioCuesTable
        /// <summary>
        /// Delete a single row from the AudioCuesTable table.
        /// </summary>
        /// <param name="type">
        /// The entity containing the ID (index) to delete on.
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation.
        /// </returns>
        public int DeleteAudioCueRow(IAudioCue type, System.Data.IDbConnection connection)
        {
            // The parameter is named type but holds an audio cue; AudioCueID is both the existence
            // check and the delete key.
            if (!this.RowExists(AudioCuesTable, type.AudioCueID, connection))
            {
                return 0;
            }
            if (AudioCuesDeleteCommand == null)
            {
                AudioCuesDeleteCommand = AudioCuesTable.GetDeleteCommand() as SqlCeCommand;
            }
            AudioCuesDeleteCommand.Connection = connection as SqlCeConnection;
            // Rebinding the connection just above and setting the key here must both happen before
            // ExecuteNonQuery, because the cached command keeps the values from the previous call.
            AudioCuesDeleteCommand.Parameters["Key"].Value = type.AudioCueID;
            return AudioCuesDeleteCommand.ExecuteNonQuery();
        }
        #endregion

        #region BenefitsTable
        /// <summary>
        /// Delete a single row from the BenefitsTable table.
        /// </summary>
        /// <param name="benefit">
        /// The entity containing the ID (index) to delete on.
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation.
        /// </returns>
        public int DeleteBenefitRow(IBenefit benefit, System.Data.IDbConnection connection)
        {
            // Benefits are keyed on BenefitID; a missing ID gives 0 without touching the table.
            if (!this.RowExists(BenefitsTable, benefit.BenefitID, connection))
            {
                return 0;
            }
            if (BenefitsDeleteCommand == null)
            {
                BenefitsDeleteCommand = BenefitsTable.GetDeleteCommand() as SqlCeCommand;
            }
            BenefitsDeleteCommand.Connection = connection as SqlCeConnection;
            // For example, BenefitID 7 sets Key to 7, and the method returns what ExecuteNonQuery
            // reports for that DELETE.
            BenefitsDeleteCommand.Parameters["Key"].Value = benefit.BenefitID;
            return BenefitsDeleteCommand.ExecuteNonQuery();
        }

        #endregion

        #region PayClassesTable
        /// <summary>
        /// Delete a single row from the PayClassesTable table.
        /// </summary>
        /// <param name="payClass">
        /// The entity containing the ID (index) to delete on.
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation.
        /// </returns>
        public int DeletePayClassRow(IPayClass payClass, System.Data.IDbConnection connection)
        {
            // Pay classes are checked and deleted by PayClassID using the cached
            // PayClassesDeleteCommand.
            if (!this.RowExists(PayClassesTable, payClass.PayClassID, connection))
            {
                return 0;
            }
            if (PayClassesDeleteCommand == null)
            {
                PayClassesDeleteCommand = PayClassesTable.GetDeleteCommand() as SqlCeCommand;
            }
            PayClassesDeleteCommand.Connection = connection as SqlCeConnection;
            // The count returned below covers only rows matching this PayClassID.
            PayClassesDeleteCommand.Parameters["Key"].Value = payClass.PayClassID;
            return PayClassesDeleteCommand.ExecuteNonQuery();
        }
        #endregion

        #region DaysOfWeekTable
        /// <summary>
        /// Delete a single row from the DaysOfWeekTable table.
        /// </summary>
        /// <param name="dayOfWeek">
        /// The entity containing the ID (index) to delete on.
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation.
        /// </returns>
        public int DeleteDayOfWeekRow(IDayOfWeek dayOfWeek, System.Data.IDbConnection connection)
        {
            // Day-of-week rows are keyed on DayOfWeekID and follow the same check-then-delete
            // sequence.
            if (!this.RowExists(DaysOfWeekTable, dayOfWeek.DayOfWeekID, connection))
            {
                return 0;
            }
            if (DaysOfWeekDeleteCommand == null)
            {
                DaysOfWeekDeleteCommand = DaysOfWeekTable.GetDeleteCommand() as SqlCeCommand;
            }
            DaysOfWeekDeleteCommand.Connection = connection as SqlCeConnection;
            // Sets the key on the cached DaysOfWeekDeleteCommand before it runs on the given
            // connection.
            DaysOfWeekDeleteCommand.Parameters["Key"].Value = dayOfWeek.DayOfWeekID;
            return DaysOfWeekDeleteCommand.ExecuteNonQuery();
        }
        #endregion

        #region PunchTable
        /// <summary>
        /// Delete a single row from the PunchTable table.
        /// </summary>
        /// <param name="punch">
        /// The entity containing the ID (index) to delete on.
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation.
        /// </returns>
        public int DeletePunchRow(IPunch punch, IDbConnection connection)
        {
            // Punches, like tips, are keyed on TransactionID, checked here against PunchesTable.
            if (!this.RowExists(PunchesTable, punch.TransactionID, connection))
            {
                return 0;
            }
            if (PunchesDeleteCommand == null)
            {
                // PunchesDeleteCommand is created from PunchesTable on the first punch delete and
                // reused afterwards.
                PunchesDeleteCommand = PunchesTable.GetDeleteCommand() as SqlCeCommand;
            }
            PunchesDeleteCommand.Connection = connection as SqlCeConnection;
            PunchesDeleteCommand.Parameters["Key"].Value = punch.TransactionID;
            return PunchesDeleteCommand.ExecuteNonQuery();
        }
        #endregion

        #region WorkedHoursTable

        /// <summary>
        /// Deletes the WorkedHours row whose key equals the ID property of the given
        /// EntityIdentifier. It returns 0 when RowExists finds no such row, otherwise the count
        /// from the DELETE.
        /// </summary>
        public int DeleteWorkedHoursRow(EntityIdentifier ID, IDbConnection connection)
        {
            if (!this.RowExists(WorkedHoursTable, ID.ID, connection))
            {
                return 0;
            }
            if (WorkedHoursDeleteCommand == null)
            {
                WorkedHoursDeleteCommand = WorkedHoursTable.GetDeleteCommand() as SqlCeCommand;
            }
            WorkedHoursDeleteCommand.Connection = connection as SqlCeConnection;
            // ID.ID is the same value passed to RowExists above, so the delete targets the row
            // that was just confirmed.
            WorkedHoursDeleteCommand.Parameters["Key"].Value = ID.ID;
            return WorkedHoursDeleteCommand.ExecuteNonQuery();
        }

        #endregion

        #region EmployeeBenefitTable

        /// <summary>
        /// Deletes EmployeeBenefit rows by the ID inside the EntityIdentifier. No RowExists check
        /// runs first, so a zero result comes straight from the DELETE matching nothing.
        /// </summary>
        public int DeleteEmployeeBenefitRow(EntityIdentifier ID, IDbConnection connection)
        {
            if (EmployeeBenefitDeleteCommand == null)
            {
                // Cached on first use like the other delete commands; only the connection and
                // "Key" change between calls.
                EmployeeBenefitDeleteCommand = EmployeeBenefitTable.GetDeleteCommand() as SqlCeCommand;
            }
            EmployeeBenefitDeleteCommand.Connection = connection as SqlCeConnection;
            EmployeeBenefitDeleteCommand.Parameters["Key"].Value = ID.ID;
            // The affected-row count is kept in retVal and returned unchanged.
            var retVal = EmployeeBenefitDeleteCommand.ExecuteNonQuery();
            return retVal;
        }

        #endregion
        #region CustomMessagesTable
        /// <summary>
        /// Delete a single row from the CustomMessagesTable table.
        /// </summary>
        /// <param name="customMessage">
        /// The entity containing employee ID, audio cue ID, message
        /// and InPunch field values
        /// </param>
        /// <returns>
        /// The number of rows affected by the operation or 0 if the
        /// specified message does not exist
        /// </returns>
        public int DeleteCustomMessageRow(ICustomMessage customMessage, IDbConnection connection)
        {
            // Custom messages have no single key column. A row is matched on EmployeeID,
            // AudioCueID, Message and InPunch together, so the SQL is built here instead of using
            // a cached delete command.
            bool exists = false;
            // Placeholders {4}, {6} and {8} take a whole comparison fragment, not a bare value, so
            // the StringService helpers decide what follows each column name. Only {2} is preceded
            // by a fixed "=", and it is filled with the employee's numeric ID.
            string sql = "SELECT COUNT(*) FROM {0} WHERE {1} = {2} AND {3} {4} AND {5} {6} AND {7} {8}";
            // For non-null Message text the clause is "= @message", so the text travels as a
            // parameter and not inside the SQL string. For a null Message the fragment comes from
            // StringService.GetStringForSQL, and no parameter is added.
            string messageClause = customMessage.Message == null ? StringService.GetStringForSQL(customMessage.Message) : "= @message";
            using (SqlCeCommand command = new SqlCeCommand(
                string.Format(sql,
                    CustomMessagesTable.Name,
                    "EmployeeID",
                    customMessage.EmployeeID.ID,
                    "AudioCueID",
                    StringService.GetStringForSQLIntNullForZero(customMessage.AudioCueID),
                    "Message",
                    messageClause,
                    "InPunch",
                    StringService.GetStringForSQLBool(customMessage.InPunch)),
                connection as SqlCeConnection))
            {
                // The @message parameter is added only when messageClause refers to it, which is
                // exactly the non-null case.
                if (customMessage.Message != null)
                {
                    command.Parameters.AddWithValue("@message", customMessage.Message);
                }
                // COUNT(*) is returned as an int, and any count above zero lets the delete go
                // ahead.
                exists = (int)command.ExecuteScalar() > 0;
            }
            // With no matching row the method returns 0 and never runs the DELETE.
            if (!exists)
            {
                return 0;
            }
            // The DELETE uses the same four fragments as the count query, so it matches the same
            // rows. If duplicates match, all of them are removed and the returned count is greater
            // than 1.
            using (SqlCeCommand command = new SqlCeCommand(
                string.Format("DELETE FROM {0} WHERE {1} = {2} AND {3} {4} AND {5} {6} AND {7} {8}",
                    CustomMessagesTable.Name,
                    "EmployeeID",
                    customMessage.EmployeeID.ID,
                    "AudioCueID",
                    StringService.GetStringForSQLIntNullForZero(customMessage.AudioCueID),
                    "Message",
                    messageClause,
                    "InPunch",
                    StringService.GetStringForSQLBool(customMessage.InPunch)),
                connection as SqlCeConnection))
            {
                // This is a new command object, so @message must be added to it again; the
                // parameter on the counting command is not shared.
                if (customMessage.Message != null)
                {
                    command.Parameters.AddWithValue("@message", customMessage.Message);
                }
                // Returns the number of rows the DELETE removed.
                return command.ExecuteNonQuery();
            }
        }

        #endregion
        #region MessageListTable
        /// <summary>
        /// Delete a single row from the MessageListTable table.
        /// </summary>
        public int DeleteMessageListRow(IMessage msg, System.Data.IDbConnection connection)
        {
            // Message list rows are keyed on MessageID. A missing ID returns 0 before the cached
            // command is created or run.
            if (!this.RowExists(MessageListTable, msg.MessageID, connection))
            {
                return 0;
            }
            if (MessageListDeleteCommand == null)
            {
                MessageListDeleteCommand = MessageListTable.GetDeleteCommand() as SqlCeCommand;
            }
            MessageListDeleteCommand.Connection = connection as SqlCeConnection;
            // The cached MessageListDeleteCommand gets this call's MessageID as its key before it
            // runs.
            MessageListDeleteCommand.Parameters["Key"].Value = msg.MessageID;
            return MessageListDeleteCommand.ExecuteNonQuery();
        }
        #endregion
        #region EnvironmentList
        /// <summary>
        /// Delete a single row from the EnvironmentList table.
        /// </summary>
        public int DeleteEnvironmentRow(IEnvironment env, System.Data.IDbConnection connection)
        {
            // Environments are checked and deleted by EnvironmentID with the cached
            // EnvironmentDeleteCommand.
            if (!this.RowExists(EnvironmentsTable, env.EnvironmentID, connection))
            {
                return 0;
            }
            if (EnvironmentDeleteCommand == null)
            {
                EnvironmentDeleteCommand = EnvironmentsTable.GetDeleteCommand() as SqlCeCommand;
            }
            EnvironmentDeleteCommand.Connection = connection as SqlCeConnection;
            // Sets the key and then returns the DELETE's affected-row count.
            EnvironmentDeleteCommand.Parameters["Key"].Value = env.EnvironmentID;
            return EnvironmentDeleteCommand.ExecuteNonQuery();
        }
        #endregion
        #region LockoutsTable
        /// <summary>
        /// Delete a single row from the LockoutsTable table.
        /// </summary>
        public int DeleteLockoutRow(ILockout lockout, System.Data.IDbConnection connection)
        {
            // Lockouts are keyed on LockoutID and follow the same check, cache, rebind and delete
            // sequence as the other single-key tables.
            if (!this.RowExists(LockoutsTable, lockout.LockoutID, connection))
            {
                return 0;
            }
            if (LockoutsDeleteCommand == null)
            {
                LockoutsDeleteCommand = LockoutsTable.GetDeleteCommand() as SqlCeCommand;
            }
            LockoutsDeleteCommand.Connection = connection as SqlCeConnection;
            // The key must be set after the connection is rebound and before ExecuteNonQuery,
            // since the command object is shared across calls on this provider.
            LockoutsDeleteCommand.Parameters["Key"].Value = lockout.LockoutID;
            return LockoutsDeleteCommand.ExecuteNonQuery();
        }
        #endregion
    }
}

/*
 * Insert methods of the SQL CE data provider, each writing one business entity as one table row
 * over the caller's connection. Most first ask RowExists about the entity's key and skip the
 * insert when a row is already there, so a repeated insert returns false (or 0) rather than adding
 * a duplicate. Each cached insert command is built once from its Table description and then
 * reused. ExecuteInsert binds the command to the connection, fills its parameters by position and
 * runs it, and the bool methods report whether any row was written.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.Services
{
    public partial class SQLCEDataProvider
    {
        public bool InsertDayOfWeek(IDayOfWeek dayOfWeek, IDbConnection connection)
        {
            // These three pass through to row methods elsewhere in the class and turn the affected
            // row count into a success flag.
            return InsertDayOfWeekRow(dayOfWeek, connection) > 0;
        }

        public bool InsertTransactionType(ITransactionType transactionType, IDbConnection connection)
        {
            return InsertTransactionTypeRow(transactionType, connection) > 0;
        }

        public bool InsertBenefit(IBenefit benefit, IDbConnection connection)
        {
            return InsertBenefitRow(benefit, connection) > 0;
        }

        // SystemInfo holds one settings row: UpdateSystemInfo fills the table's insert command, so the row is
        // written whole in one statement (a reader on another thread never sees it half filled).
        public bool InsertSystemInfoRow(ISystemInfo systemInfo, IDbConnection connection)
        {
            // When RowExists reports a row in SystemInfo, the call returns false and writes
            // nothing.
            if (RowExists(SystemInfoTable, connection)) return false;
            // The current update command is saved so the finally block can put it back even if
            // UpdateSystemInfo throws; otherwise later updates would run an INSERT.
            SqlCeCommand update = SystemInfoUpdateCommand;
            SystemInfoUpdateCommand = (SqlCeCommand)SystemInfoTable.GetInsertCommand();
            try { return UpdateSystemInfo(systemInfo, connection) > 0; }
            finally { SystemInfoUpdateCommand = update; }
        }

        // Custom messages have no key; an AudioCueID of 0 is stored as NULL, as the update and delete match it.
        public int InsertCustomMessageRow(ICustomMessage customMessage, IDbConnection connection)
        {
            // There is no existence check here, so each call adds a row; the eight values follow
            // CustomMessagesTable's column order, from EmployeeID to SentToHost.
            return ExecuteInsert(CustomMessagesInsertCommand ?? (CustomMessagesInsertCommand = CustomMessagesTable.GetInsertCommand() as SqlCeCommand), connection,
                customMessage.EmployeeID.ID, customMessage.EmployeeID.GUID.ToString(), customMessage.Message, customMessage.AudioCueID == 0 ? null : customMessage.AudioCueID,
                customMessage.InPunch, customMessage.Remaining, customMessage.ClockCreated, customMessage.SentToHost);
        }

        public int InsertLockout(ILockout lockout, IDbConnection connection)
        {
            // Unlike the bool methods, this returns 0 for a duplicate LockoutID and the row count
            // when a row is written.
            if (RowExists(LockoutsTable, lockout.LockoutID, connection)) return 0;
            return ExecuteInsert(LockoutsInsertCommand ?? (LockoutsInsertCommand = LockoutsTable.GetInsertCommand() as SqlCeCommand), connection,
                lockout.LockoutID, lockout.EmployeeID.ID, lockout.EmployeeID.GUID.ToString(), lockout.LockoutDate, lockout.LockoutTime, lockout.ScheduledTime, (int)lockout.LockoutType, lockout.SentToHost);
        }

        public bool InsertSupervisedEmployee(ISupervisedEmployee employee, IDbConnection connection)
        {
            // Both IDs are written as text to match the NVarChar(36) columns of
            // SupervisorEmployees; there is no duplicate check.
            return ExecuteInsert(SupervisedEmployeeInsertCommand ?? (SupervisedEmployeeInsertCommand = SupervisorEmployeesTable.GetInsertCommand() as SqlCeCommand), connection,
                employee.SupervisorId.ToString(), employee.EmployeeId.ToString(), employee.SentToHost) > 0;
        }

        public bool InsertSupervisorOverride(ISupervisorOverride supervisorOverride, IDbConnection connection)
        {
            if (RowExists(SupervisorOverridesTable, supervisorOverride.SupervisorOverrideID, connection)) return false;
            return ExecuteInsert(SupervisorOverridesInsertCommand ?? (SupervisorOverridesInsertCommand = SupervisorOverridesTable.GetInsertCommand() as SqlCeCommand), connection,
                supervisorOverride.SupervisorOverrideID, (supervisorOverride.GUID != Guid.Empty ? supervisorOverride.GUID : Guid.NewGuid()).ToString(), supervisorOverride.SupervisorID,
                supervisorOverride.SupervisorOverrideCode == null ? (object)null : supervisorOverride.SupervisorOverrideCode.SupervisorOverrideCodeID, supervisorOverride.UploadDate, supervisorOverride.SentToHost) > 0;
        }

        public bool InsertSupervisorOverrideCode(ISupervisorOverrideCode supervisorOverrideCode, IDbConnection connection)
        {
            if (RowExists(SupervisorOverrideCodesTable, supervisorOverrideCode.SupervisorOverrideCodeID, connection)) return false;
            return ExecuteInsert(SupervisorOverrideCodesInsertCommand ?? (SupervisorOverrideCodesInsertCommand = SupervisorOverrideCodesTable.GetInsertCommand() as SqlCeCommand), connection,
                supervisorOverrideCode.SupervisorOverrideCodeID, supervisorOverrideCode.SupervisorOverrideCodeDisplay, supervisorOverrideCode.SentToHost) > 0;
        }

        public bool InsertFingerprintTemplateRow(IFingerprintTemplate fingerprintTemplate, IDbConnection connection)
        {
            if (RowExists(FingerprintTemplatesTable, fingerprintTemplate.TemplateID, connection)) return false;
            return ExecuteInsert(FingerprintTemplatesInsertCommand ?? (FingerprintTemplatesInsertCommand = FingerprintTemplatesTable.GetInsertCommand() as SqlCeCommand), connection,
                fingerprintTemplate.TemplateID, (fingerprintTemplate.GUID != Guid.Empty ? fingerprintTemplate.GUID : Guid.NewGuid()).ToString(), fingerprintTemplate.EmployeeID,
                fingerprintTemplate.FingerID1, fingerprintTemplate.FingerID2, fingerprintTemplate.PrintData1, fingerprintTemplate.PrintData2, fingerprintTemplate.StoredOn, fingerprintTemplate.SentToHost) > 0;
        }

        public bool InsertFingerprintFMDRow(IFingerprintFMD fingerprintTemplate, IDbConnection connection)
        {
            // The FMD table is keyed on GUID, so the existence check uses the GUID, while the
            // value written is its string form.
            if (RowExists(FingerprintFMDTable, fingerprintTemplate.GUID, connection)) return false;
            return ExecuteInsert(FingerprintFMDInsertCommand ?? (FingerprintFMDInsertCommand = FingerprintFMDTable.GetInsertCommand() as SqlCeCommand), connection,
                fingerprintTemplate.GUID.ToString(), fingerprintTemplate.EmployeeID, fingerprintTemplate.FingerID, fingerprintTemplate.SavedIndex, fingerprintTemplate.FMDString,
                fingerprintTemplate.Flags, fingerprintTemplate.StoredOn, fingerprintTemplate.SentToHost) > 0;
        }

        public bool InsertEventLogRow(IEventLogItem eventItem, IDbConnection connection)
        {
            if (RowExists(EventLogTable, eventItem.ID, connection)) return false;
            // EventType is stored as its integer value in the int EventType column.
            return ExecuteInsert(EventLogInsertCommand ?? (EventLogInsertCommand = EventLogTable.GetInsertCommand() as SqlCeCommand), connection,
                eventItem.ID, (int)eventItem.EventType, eventItem.EventTime, eventItem.EventDetail) > 0;
        }

        // Values go to the parameters in the table's column order; null and DateTime.MinValue are stored as NULL.
        private int ExecuteInsert(SqlCeCommand command, IDbConnection connection, params object[] values)
        {
            // The command is cached across calls, so its connection is reassigned to the one
            // passed in on every insert.
            command.Connection = connection as SqlCeConnection;
            for (int i = 0; i < values.Length; i++)
                command.Parameters[i].Value = values[i] == null || DateTime.MinValue.Equals(values[i]) ? DBNull.Value : values[i];
            // Returns the affected row count (1 for a written row), which the callers compare with
            // 0.
            return command.ExecuteNonQuery();
        }
    }
}

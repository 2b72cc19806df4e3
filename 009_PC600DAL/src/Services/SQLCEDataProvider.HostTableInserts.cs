using System;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.DAL.Tables;

namespace PC600.DAL.Services
{
    /// <summary>
    /// Implementation of the IDataProvider interface for the Microsoft SQL Server CE runtime
    /// </summary>
    public partial class SQLCEDataProvider : IDataProvider, IDisposable
    {
        #region IDataProvider Members

        #region IDataAccessProvider Members
        #region INSERTS

        #region Host Tables

        /// <summary>
        /// Inserts a single EmployeeType into the EmployeeTypes table
        /// </summary>
        /// <param name="employeeType">The EmployeeType to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise 0</returns>
        public int InsertEmployeeTypeRow(IEmployeeType employeeType, IDbConnection connection)
        {
            // A null type counts as nothing inserted. The result is the same 0 as for a duplicate,
            // so callers cannot tell the two apart.
            if (employeeType == null)
                return 0;

            // should we do the insert? or assume the caller checked?
            if (RowExists(EmployeeTypesTable, employeeType.EmployeeTypeID, connection))
                return 0;

            // The insert command is built once and cached on the provider, then reused for every
            // later row. Its parameter names must match the ones GetInsertCommand creates, or the
            // indexer lookups below throw.
            if (null == EmployeeTypeInsertCommand)
                EmployeeTypeInsertCommand = EmployeeTypesTable.GetInsertCommand() as SqlCeCommand;
            // The connection is set again on every call because callers may pass a different
            // connection each time, and the cached command keeps whichever one it was given last.
            EmployeeTypeInsertCommand.Connection = connection as SqlCeConnection;

            // The ID is written as is. The RowExists check above has already skipped an ID that is
            // present.
            EmployeeTypeInsertCommand.Parameters["@EmployeeTypeID"].Value = employeeType.EmployeeTypeID;
            EmployeeTypeInsertCommand.Parameters["@EmployeeTypeName"].Value = employeeType.EmployeeTypeName;
            // DateTime.MinValue means "not sent yet" and is stored as NULL. MinValue is also below
            // the earliest date SQL Server Compact's datetime accepts (1753). The (object) cast
            // gives both branches of the conditional one common type.
            EmployeeTypeInsertCommand.Parameters["@SentToHost"].Value = employeeType.SentToHost == DateTime.MinValue ? (object)DBNull.Value : employeeType.SentToHost;

            return EmployeeTypeInsertCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts a single Department into the Departments table
        /// </summary>
        /// <param name="department">The Department to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise 0</returns>
        public int InsertDepartmentRow(IDepartment department, IDbConnection connection)
        {
            // Same pattern as InsertEmployeeTypeRow: null or an existing DepartmentID returns 0
            // and writes nothing.
            if (department == null)
                return 0;

            // should we do the insert? or assume the caller checked?
            if (RowExists(DepartmentsTable, department.DepartmentID, connection))
                return 0;

            // The command is created on first use and reused afterwards.
            if (null == DepartmentInsertCommand)
                DepartmentInsertCommand = DepartmentsTable.GetInsertCommand() as SqlCeCommand;
            // The connection is rebound on each call because the cached command may last have been
            // used on another connection.
            DepartmentInsertCommand.Connection = connection as SqlCeConnection;

            DepartmentInsertCommand.Parameters["@DepartmentID"].Value = department.DepartmentID;
            DepartmentInsertCommand.Parameters["@DepartmentName"].Value = department.DepartmentName;
            // An unset SentToHost (MinValue) becomes NULL instead of an out-of-range date.
            DepartmentInsertCommand.Parameters["@SentToHost"].Value = department.SentToHost == DateTime.MinValue ? 
                (object)DBNull.Value : department.SentToHost;

            return DepartmentInsertCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts a single PayClass into the PayClasses table
        /// </summary>
        /// <param name="payClass">The PayClass to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise -1</returns>
        public int InsertPayClassRow(IPayClass payClass, IDbConnection connection)
        {
            // This method reports failure as -1, not 0 like its neighbours. Callers testing for 0
            // will not see a skipped pay class.
            if (payClass == null)
                return -1;

            // should we do the insert? or assume the caller checked?
            if (RowExists(PayClassesTable, payClass.PayClassID, connection))
                return -1;

            // The command is cached after first use. Only its connection and parameter values
            // change per call.
            if (null == PayClassInsertCommand)
                PayClassInsertCommand = PayClassesTable.GetInsertCommand() as SqlCeCommand;
            PayClassInsertCommand.Connection = connection as SqlCeConnection;

            PayClassInsertCommand.Parameters["@PayClassID"].Value = payClass.PayClassID;
            PayClassInsertCommand.Parameters["@PayClassName"].Value = payClass.PayClassName;
            // MinValue stands for "never sent" and is stored as NULL.
            PayClassInsertCommand.Parameters["@SentToHost"].Value = payClass.SentToHost == DateTime.MinValue ? 
                (object)DBNull.Value : payClass.SentToHost;

            return PayClassInsertCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts a single DayOfWeek into the DaysOfWeek table
        /// </summary>
        /// <param name="dayOfWeek">The DayOfWeek to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise -1</returns>
        public int InsertDayOfWeekRow(IDayOfWeek dayOfWeek, IDbConnection connection)
        {
            // Like InsertPayClassRow, null and an existing DayOfWeekID both return -1.
            if (dayOfWeek == null)
                return -1;

            // should we do the insert? or assume the caller checked?
            if (RowExists(DaysOfWeekTable, dayOfWeek.DayOfWeekID, connection))
                return -1;

            // The command is cached after first use.
            if (null == DaysOfWeekInsertCommand)
                DaysOfWeekInsertCommand = DaysOfWeekTable.GetInsertCommand() as SqlCeCommand;
            DaysOfWeekInsertCommand.Connection = connection as SqlCeConnection;

            DaysOfWeekInsertCommand.Parameters["@DayOfWeekID"].Value = dayOfWeek.DayOfWeekID;
            DaysOfWeekInsertCommand.Parameters["@DayOfWeekDisplay"].Value = dayOfWeek.DayOfWeekDisplay;
            // An unset SentToHost is stored as NULL.
            DaysOfWeekInsertCommand.Parameters["@SentToHost"].Value = dayOfWeek.SentToHost == DateTime.MinValue ?
                (object)DBNull.Value : dayOfWeek.SentToHost;

            return DaysOfWeekInsertCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts a single Environment into the Environment table
        /// </summary>
        /// <param name="environment">The Environment to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise 0</returns>
        public int InsertEnvironmentRow(IEnvironment environment, IDbConnection connection)
        {
            // Null or an existing EnvironmentID returns 0 without touching the table.
            if (environment == null)
                return 0;

            // should we do the insert? or assume the caller checked?
            if (RowExists(EnvironmentsTable, environment.EnvironmentID, connection))
                return 0;

            // The command is cached after first use and rebound to the given connection below.
            if (null == EnvironmentInsertCommand)
                EnvironmentInsertCommand = EnvironmentsTable.GetInsertCommand() as SqlCeCommand;
            EnvironmentInsertCommand.Connection = connection as SqlCeConnection;

            EnvironmentInsertCommand.Parameters["@EnvironmentID"].Value = environment.EnvironmentID;
            // Audio cue IDs are written as given. No lookup confirms the cue exists.
            EnvironmentInsertCommand.Parameters["@InAudioCueID"].Value = environment.InAudioCueID;
            // Null and empty messages are both stored as NULL, so "" never reaches the column.
            EnvironmentInsertCommand.Parameters["@InMessage"].Value = string.IsNullOrEmpty(environment.InMessage) ?
                 (object)DBNull.Value : environment.InMessage;
            // An empty culture name is also stored as NULL, not as an empty string.
            EnvironmentInsertCommand.Parameters["@LanguageCultureName"].Value = string.IsNullOrEmpty(environment.LanguageCultureName) ?
                 (object)DBNull.Value : environment.LanguageCultureName;
            EnvironmentInsertCommand.Parameters["@OutAudioCueID"].Value = environment.OutAudioCueID;
            EnvironmentInsertCommand.Parameters["@OutMessage"].Value = string.IsNullOrEmpty(environment.OutMessage) ?
                 (object)DBNull.Value : environment.OutMessage;
            EnvironmentInsertCommand.Parameters["@SentToHost"].Value = environment.SentToHost == DateTime.MinValue ?
                 (object)DBNull.Value : environment.SentToHost;
            // The bool is written as 1 or 0.
            EnvironmentInsertCommand.Parameters["@UseRanges"].Value = environment.UseRanges ? 1 : 0;

            return EnvironmentInsertCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts multiple EmployeeBenefits into the EmployeeBenefit table
        /// </summary>
        /// <param name="employeeBenefits">The collection of EmployeeBenefitObjects to insert</param>
        /// <param name="connection">The connection on which to insert the rows</param>
        /// <returns>The number of rows inserted</returns>
        public int InsertEmployeeBenefitRows(IEmployeeBenefit[] employeeBenefits, IDbConnection connection)
        {
            // A null or empty array inserts nothing and returns 0.
            if(employeeBenefits == null || employeeBenefits.Length == 0)
                return 0;

            // The result counts rows reported by ExecuteNonQuery, summed over the array.
            int result = 0;
            // No RowExists check is made per benefit here, unlike the single-row inserts. Every
            // element goes to ExecuteNonQuery.
            foreach (IEmployeeBenefit employeeBenefit in employeeBenefits)
            {
                // The cached command is created once, even though this check runs on every pass of
                // the loop.
                if (null == EmployeeBenefitInsertCommand)
                    EmployeeBenefitInsertCommand = EmployeeBenefitTable.GetInsertCommand() as SqlCeCommand;
                EmployeeBenefitInsertCommand.Connection = connection as SqlCeConnection;

                EmployeeBenefitInsertCommand.Parameters["@EmployeeID"].Value = employeeBenefit.EmployeeID;
                // The benefit ID comes from the nested Benefit object, so that object must be set
                // on each element.
                EmployeeBenefitInsertCommand.Parameters["@BenefitID"].Value = employeeBenefit.Benefit.BenefitID;
                EmployeeBenefitInsertCommand.Parameters["@Allowed"].Value = employeeBenefit.Allowed;
                EmployeeBenefitInsertCommand.Parameters["@Taken"].Value = employeeBenefit.Taken;
                EmployeeBenefitInsertCommand.Parameters["@Balance"].Value = employeeBenefit.Balance;
                // An unset AsOf date (MinValue) is stored as NULL.
                EmployeeBenefitInsertCommand.Parameters["@AsOf"].Value = employeeBenefit.AsOf == DateTime.MinValue ?
                     (object)DBNull.Value : employeeBenefit.AsOf;
                EmployeeBenefitInsertCommand.Parameters["@SentToHost"].Value = employeeBenefit.SentToHost == DateTime.MinValue ?
                     (object)DBNull.Value : employeeBenefit.SentToHost;

                // Each successful insert adds 1. For example, 4 benefits all inserted return 4.
                result += EmployeeBenefitInsertCommand.ExecuteNonQuery();
            }
            return result;
        }

        /// <summary>
        /// Inserts a single Punch into the Punches table
        /// </summary>
        /// <param name="punch">The Punch to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise 0</returns>
        public int InsertPunchRow(IPunch punch, IDbConnection connection)
        {
            // A single punch is wrapped in a one-element array so it goes through the same dedupe
            // and defaulting path. The result is 1 if inserted and 0 if the TransactionID already
            // exists.
            return InsertPunchesRows(new[] { punch }, connection);
        }

        /// <summary>
        /// Inserts multiple Punches into the Punches table
        /// </summary>
        /// <param name="punches">The collection of Punch objects to insert</param>
        /// <param name="connection">The connection on which to insert the rows</param>
        /// <returns>The number of rows inserted</returns>
        public int InsertPunchesRows(IPunch[] punches, IDbConnection connection)
        {
            // A null or empty array returns 0 before any command is built.
            if (punches == null || punches.Length == 0)
                return 0;

            int result = 0;
            // Punches are deduplicated on TransactionID, one row at a time. With 5 punches of
            // which 2 are already stored, 3 rows are inserted and the method returns 3.
            foreach (IPunch punch in punches)
            {
                // dedupe
                if (RowExists(PunchesTable, punch.TransactionID, connection))
                    continue;

                // The command is cached after first use.
                if (null == PunchesInsertCommand)
                    PunchesInsertCommand = PunchesTable.GetInsertCommand() as SqlCeCommand;
                PunchesInsertCommand.Connection = connection as SqlCeConnection;

                // A punch without a department is stored with DepartmentID -1 instead of NULL.
                PunchesInsertCommand.Parameters["@DepartmentID"].Value = punch.Department == null ? -1 : punch.Department.DepartmentID;
                PunchesInsertCommand.Parameters["@DSTSinceLastPunch"].Value = punch.DSTSinceLastPunch;
                PunchesInsertCommand.Parameters["@EmployeeID"].Value = punch.EmployeeID.ID;
                // An empty GUID is replaced with a fresh one, so every stored punch carries a
                // non-empty GUID string. The generated value is not written back to the punch
                // object.
                PunchesInsertCommand.Parameters["@GUID"].Value = punch.GUID != Guid.Empty ? (object)punch.GUID.ToString() : Guid.NewGuid().ToString();
                // An unset RecordedOn, SentToHost or UploadedOn (MinValue) is stored as NULL.
                PunchesInsertCommand.Parameters["@RecordedOn"].Value = punch.RecordedOn == DateTime.MinValue ?
                    (object)DBNull.Value : punch.RecordedOn;
                PunchesInsertCommand.Parameters["@SentToHost"].Value = punch.SentToHost == DateTime.MinValue ? 
                    (object)DBNull.Value : punch.SentToHost;
                PunchesInsertCommand.Parameters["@SupervisorOverrideID"].Value = punch.SupervisorOverrideID;
                PunchesInsertCommand.Parameters["@TransactionID"].Value = punch.TransactionID;
                // The transaction type comes from the nested TransactionType object, so it must be
                // set.
                PunchesInsertCommand.Parameters["@TransactionTypeID"].Value = punch.TransactionType.TransactionTypeID;
                PunchesInsertCommand.Parameters["@UploadedOn"].Value = punch.UploadedOn == DateTime.MinValue ?
                    (object)DBNull.Value : punch.UploadedOn;
                PunchesInsertCommand.Parameters["@VerifiedDirection"].Value = punch.VerifiedDirection;

                // Only rows actually inserted add to the result. Skipped duplicates add nothing.
                result += PunchesInsertCommand.ExecuteNonQuery();
            }
            return result;
        }

        /// <summary>
        /// Inserts multiple tips into the Tips table
        /// </summary>
        /// <param name="tips">The collection of Tips to insert</param>
        /// <param name="connection">The connection on which to insert the rows</param>
        /// <returns>The number of rows inserted</returns>
        public int InsertTipsRows(ITip[] tips, IDbConnection connection)
        {
            // A null or empty array returns 0.
            if (tips == null || tips.Length == 0)
                return 0;

            int result = 0;
            foreach (ITip tip in tips)
            {
                // InsertTipRow returns 0 for a TransactionID that is already stored, so the sum
                // counts only new tips. For example, 3 tips with 1 duplicate return 2.
                result += InsertTipRow(tip, connection);
            }
            return result;
        }

        /// <summary>
        /// Inserts a single tip into the Tips table
        /// </summary>
        /// <param name="tip">The Tip to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise 0</returns>
        public int InsertTipRow(ITip tip, IDbConnection connection)
        {
            // Tips are deduplicated on TransactionID, the same key used for punches but checked in
            // the Tips table.
            if (RowExists(TipsTable, tip.TransactionID, connection))
                return 0;

            // The command is cached after first use.
            if (null == TipsInsertCommand)
                TipsInsertCommand = TipsTable.GetInsertCommand() as SqlCeCommand;
            TipsInsertCommand.Connection = connection as SqlCeConnection;

            TipsInsertCommand.Parameters["@TransactionID"].Value = tip.TransactionID;
            // An empty GUID gets a freshly generated one, stored as a string. The tip object
            // itself keeps the empty value.
            TipsInsertCommand.Parameters["@GUID"].Value = tip.GUID != Guid.Empty ? (object)tip.GUID.ToString() : Guid.NewGuid().ToString();
            TipsInsertCommand.Parameters["@EmployeeID"].Value = tip.EmployeeID.ID;
            // Each unset date (MinValue) below is stored as NULL.
            TipsInsertCommand.Parameters["@RecordedOn"].Value = tip.RecordedOn == DateTime.MinValue ?
                 (object)DBNull.Value : tip.RecordedOn;
            TipsInsertCommand.Parameters["@TipCode"].Value = tip.TipCode;
            TipsInsertCommand.Parameters["@Amount"].Value = tip.Amount;
            TipsInsertCommand.Parameters["@UploadedOn"].Value = tip.UploadedOn == DateTime.MinValue ? 
                (object)DBNull.Value : tip.UploadedOn;
            TipsInsertCommand.Parameters["@SentToHost"].Value = tip.SentToHost == DateTime.MinValue ? 
                (object)DBNull.Value : tip.SentToHost;

            return TipsInsertCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts a single WorkedHours object into the WorkedHours table
        /// </summary>
        /// <param name="workedHours">The WorkedHours object to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>true on success, otherwise false</returns>
        public bool InsertWorkedHoursRow(IWorkedHours workedHours, IDbConnection connection)
        {
            // Null returns false, the same as an existing row.
            if (workedHours == null)
                return false;

            // select from table where emp[id] = empid
            if (RowExists(WorkedHoursTable, workedHours.EmployeeID, connection))
                return false;

            // The command is cached after first use.
            if (null == WorkedHoursInsertCommand)
                WorkedHoursInsertCommand = WorkedHoursTable.GetInsertCommand() as SqlCeCommand;
            WorkedHoursInsertCommand.Connection = connection as SqlCeConnection;

            WorkedHoursInsertCommand.Parameters["@EmployeeID"].Value = workedHours.EmployeeID;
            WorkedHoursInsertCommand.Parameters["@HoursLastPeriod"].Value = workedHours.HoursLastPeriod;
            WorkedHoursInsertCommand.Parameters["@HoursThisPeriod"].Value = workedHours.HoursThisPeriod;
            // An unset AsOf (MinValue) is stored as NULL.
            WorkedHoursInsertCommand.Parameters["@AsOf"].Value = workedHours.AsOf == DateTime.MinValue ?
                 (object)DBNull.Value : workedHours.AsOf;
            WorkedHoursInsertCommand.Parameters["@SentToHost"].Value = workedHours.SentToHost == DateTime.MinValue ?
                 (object)DBNull.Value : workedHours.SentToHost;

            // Any positive affected-row count is reported as true.
            return WorkedHoursInsertCommand.ExecuteNonQuery() > 0;
        }

        /// <summary>
        /// Inserts a single AudioCue into the AudioCues table
        /// </summary>
        /// <param name="audioCue">The AudioCue to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise 0</returns>
        public int InsertAudioCueRow(IAudioCue audioCue, IDbConnection connection)
        {
            // Null or an existing AudioCueID returns 0.
            if (audioCue == null)
                return 0;

            // should we do the insert? or assume the caller checked?
            if (RowExists(AudioCuesTable, audioCue.AudioCueID, connection))
                return 0;

            // The command is cached after first use.
            if (null == AudioCuesInsertCommand)
                AudioCuesInsertCommand = AudioCuesTable.GetInsertCommand() as SqlCeCommand;
            AudioCuesInsertCommand.Connection = connection as SqlCeConnection;

            AudioCuesInsertCommand.Parameters["@AudioCueID"].Value = audioCue.AudioCueID;
            // An empty file name or friendly name is stored as NULL.
            AudioCuesInsertCommand.Parameters["@Filename"].Value = string.IsNullOrEmpty(audioCue.Filename) ?
                 (object)DBNull.Value : audioCue.Filename;
            AudioCuesInsertCommand.Parameters["@FriendlyName"].Value = string.IsNullOrEmpty(audioCue.FriendlyName) ?
                 (object)DBNull.Value : audioCue.FriendlyName;
            AudioCuesInsertCommand.Parameters["@SentToHost"].Value = audioCue.SentToHost == DateTime.MinValue ?
                 (object)DBNull.Value : audioCue.SentToHost;

            return AudioCuesInsertCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts a single Benefit into the Benefits table
        /// </summary>
        /// <param name="benefit">The Benefit to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise 0</returns>
        public int InsertBenefitRow(IBenefit benefit, IDbConnection connection)
        {
            // Null or an existing BenefitID returns 0.
            if (benefit == null)
                return 0;

            // should we do the insert? or assume the caller checked?
            if (RowExists(BenefitsTable, benefit.BenefitID, connection))
                return 0;

            // The command is cached after first use.
            if (null == BenefitInsertCommand)
                BenefitInsertCommand = BenefitsTable.GetInsertCommand() as SqlCeCommand;
            BenefitInsertCommand.Connection = connection as SqlCeConnection;

            BenefitInsertCommand.Parameters["@BenefitID"].Value = benefit.BenefitID;
            // An empty benefit name is stored as NULL.
            BenefitInsertCommand.Parameters["@BenefitName"].Value = string.IsNullOrEmpty(benefit.BenefitName) ?
                 (object)DBNull.Value : benefit.BenefitName;
            BenefitInsertCommand.Parameters["@SentToHost"].Value = benefit.SentToHost == DateTime.MinValue ?
                 (object)DBNull.Value : benefit.SentToHost;

            return BenefitInsertCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts a single TransactionType into the TransactionTypes table
        /// </summary>
        /// <param name="txType">The TransactionType to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise 0</returns>
        public int InsertTransactionTypeRow(ITransactionType txType, IDbConnection connection)
        {
            // Null or an existing TransactionTypeID returns 0.
            if (txType == null)
                return 0;

            // should we do the insert? or assume the caller checked?
            if (RowExists(TransactionTypesTable, txType.TransactionTypeID, connection))
                return 0;

            // The command is cached after first use.
            if (null == TransactionTypesInsertCommand)
                TransactionTypesInsertCommand = TransactionTypesTable.GetInsertCommand() as SqlCeCommand;
            TransactionTypesInsertCommand.Connection = connection as SqlCeConnection;

            TransactionTypesInsertCommand.Parameters["@TransactionTypeID"].Value = txType.TransactionTypeID;
            // An empty display text is stored as NULL.
            TransactionTypesInsertCommand.Parameters["@TransactionTypeDisplay"].Value = string.IsNullOrEmpty(txType.TransactionTypeDisplay) ?
                 (object)DBNull.Value : txType.TransactionTypeDisplay;
            TransactionTypesInsertCommand.Parameters["@SentToHost"].Value = txType.SentToHost == DateTime.MinValue ?
                 (object)DBNull.Value : txType.SentToHost;

            return TransactionTypesInsertCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts a single EnvironmentMessageRange object into the EnvironmentMessageRange table
        /// </summary>
        /// <param name="emr">The EnvironmentMessageRange object to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>true on success, otherwise false</returns>
        public bool InsertEnvironmentMessageRangeRow(IEnvironmentMessageRange emr, IDbConnection connection)
        {
            // Null returns false, the same as a duplicate pair.
            if (emr == null)
                return false;

            // select from table where envid and messrangeid = row's
            bool exists = false;
            // This table is keyed on the pair EnvironmentID and MessageRangeID, so the single-key
            // RowExists cannot be used here. A one-off COUNT(*) query checks the pair instead. It
            // is disposed at the end of the using block, unlike the cached insert command.
            using (SqlCeCommand command = new SqlCeCommand(
                string.Format("SELECT COUNT(*) FROM {0} WHERE {1} = @EnvironmentID AND {2} = @MessageRangeID",
                    EnvironmentMessageRangeTable.Name, "EnvironmentID", "MessageRangeID"), connection as SqlCeConnection))
            {
                command.Parameters.AddWithValue("@EnvironmentID", emr.EnvironmentID);
                command.Parameters.AddWithValue("@MessageRangeID", emr.MessageRangeID);
                // SQL Server Compact returns COUNT(*) as an int, which is what the cast expects.
                exists = (int)command.ExecuteScalar() > 0;
            }

            // Only the exact pair blocks the insert. The same environment with a different range
            // is still inserted.
            if (exists)
                return false;

            // The command is cached after first use.
            if (null == EnvironmentMessageRangeInsertCommand)
                EnvironmentMessageRangeInsertCommand = EnvironmentMessageRangeTable.GetInsertCommand() as SqlCeCommand;
            EnvironmentMessageRangeInsertCommand.Connection = connection as SqlCeConnection;

            EnvironmentMessageRangeInsertCommand.Parameters["@EnvironmentID"].Value = emr.EnvironmentID;
            EnvironmentMessageRangeInsertCommand.Parameters["@MessageRangeID"].Value = emr.MessageRangeID;
            // An unset SentToHost is stored as NULL.
            EnvironmentMessageRangeInsertCommand.Parameters["@SentToHost"].Value = emr.SentToHost == DateTime.MinValue ?
                 (object)DBNull.Value : emr.SentToHost;

            return EnvironmentMessageRangeInsertCommand.ExecuteNonQuery() > 0;
        }

        /// <summary>
        /// Inserts a single MessageRange object into the MessageRange table
        /// </summary>
        /// <param name="messageRange">The MessageRange object to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>true on success, otherwise false</returns>
        public bool InsertMessageRangeRow(IMessageRange messageRange, IDbConnection connection)
        {
            // Null or an existing MessageRangeID returns false.
            if (messageRange == null)
                return false;

            // select from table where msgrangeid = row
            if (RowExists(MessageRangesTable, messageRange.MessageRangeID, connection))
                return false;

            // The command is cached after first use.
            if (null == MessageRangesInsertCommand)
                MessageRangesInsertCommand = MessageRangesTable.GetInsertCommand() as SqlCeCommand;
            MessageRangesInsertCommand.Connection = connection as SqlCeConnection;

            MessageRangesInsertCommand.Parameters["@MessageRangeID"].Value = messageRange.MessageRangeID;
            // An unset start or stop time (MinValue) is stored as NULL, so a range can be left
            // open at either end.
            MessageRangesInsertCommand.Parameters["@StartTime"].Value = messageRange.StartTime == DateTime.MinValue ?
                 (object)DBNull.Value : messageRange.StartTime;
            MessageRangesInsertCommand.Parameters["@StopTime"].Value = messageRange.StopTime == DateTime.MinValue ?
                 (object)DBNull.Value : messageRange.StopTime;
            // An empty message is stored as NULL.
            MessageRangesInsertCommand.Parameters["@Message"].Value = string.IsNullOrEmpty(messageRange.Message) ?
                 (object)DBNull.Value : messageRange.Message;
            MessageRangesInsertCommand.Parameters["@AudioCueID"].Value = messageRange.AudioCueID;
            MessageRangesInsertCommand.Parameters["@SentToHost"].Value = messageRange.SentToHost == DateTime.MinValue ?
                 (object)DBNull.Value : messageRange.SentToHost;

            // Any positive affected-row count is reported as true.
            return MessageRangesInsertCommand.ExecuteNonQuery() > 0;
        }
        
        /// <summary>
        /// Inserts a single Message objects into the MessageList table
        /// </summary>
        /// <param name="message">The Message objects to insert</param>
        /// <param name="connection">The connection on which to insert the row</param>
        /// <returns>1 on success, otherwise 0</returns>
        public int InsertMessageListRow(IMessage message, IDbConnection connection)
        {
            // Null or an existing MessageID returns 0.
            if (message == null)
                return 0;

            // should we do the insert? or assume the caller checked?
            if (RowExists(MessageListTable, message.MessageID, connection))
                return 0;

            // The command is cached after first use.
            if (null == MessageListInsertCommand)
                MessageListInsertCommand = MessageListTable.GetInsertCommand() as SqlCeCommand;
            MessageListInsertCommand.Connection = connection as SqlCeConnection;

            MessageListInsertCommand.Parameters["@MessageID"].Value = message.MessageID;
            // An empty message text is stored as NULL.
            MessageListInsertCommand.Parameters["@MessageText"].Value = string.IsNullOrEmpty(message.MessageText) ?
                 (object)DBNull.Value : message.MessageText;
            MessageListInsertCommand.Parameters["@SentToHost"].Value = message.SentToHost == DateTime.MinValue ?
                 (object)DBNull.Value : message.SentToHost;

            return MessageListInsertCommand.ExecuteNonQuery();
        }
        #endregion // Host Tables

        #endregion // Inserts

        #endregion // IDataAccessProvider Members

        #endregion // IDataProvider Members
    }
}

/*
 * Updates or deletes one row in a SQL Server CE table, keyed by the entity passed in. Most methods
 * follow the same steps. They call RowExists with the entity's key and return 0 if the row is
 * missing. Otherwise they build the table's update or delete command once and cache it in a
 * private property. Each call then binds the command to the caller's connection, fills its
 * parameters from the entity and returns the affected-row count from ExecuteNonQuery. Custom
 * messages have no single key, so that method matches rows with a COUNT query and then an UPDATE
 * it builds itself.
 */
namespace PC600.DAL.Services
{
    using System;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Drawing.Imaging;
    using PC600.Infrastructure;
    using PC600.Infrastructure.BusinessEntities;
    using System.Data;

    public partial class SQLCEDataProvider: IDataProvider
	{
        /// <summary>
        /// Each cached command stays null until its method first runs, is then created from the
        /// table, and is reused for the provider's lifetime. Only Connection and the parameter
        /// values change per call. Values set by an earlier call stay on the shared instance until
        /// they are overwritten.
        /// </summary>
        private SqlCeCommand EmployeeTypeUpdateCommand { get; set; }
        private SqlCeCommand EmployeeUpdateCommand { get; set; }
        private SqlCeCommand DepartmentUpdateCommand { get; set; }
        private SqlCeCommand PayClassesUpdateCommand { get; set; }
        private SqlCeCommand TipsUpdateCommand { get; set; }
        private SqlCeCommand AudioCuesUpdateCommand { get; set; }
        private SqlCeCommand MessageListUpdateCommand { get; set; }
        private SqlCeCommand BenefitUpdateCommand { get; set; }
        private SqlCeCommand EmployeeClassDeleteCommand { get; set; }
        private SqlCeCommand EmployeeAllowedDepartmentDeleteCommand { get; set; }
        private SqlCeCommand DaysOfWeekUpdateCommand { get; set; }
        private SqlCeCommand TransactionTypeUpdateCommand { get; set; }
        private SqlCeCommand FingerprintFMDUpdateCommand { get; set; }
        private SqlCeCommand FingerprintFMDDeleteCommand { get; set; }
        private SqlCeCommand EventLogDeleteCommand { get; set; }

        /// <summary>
        /// Deletes the employee class row whose key equals EmployeeClassID. It returns 0 without
        /// touching the database if RowExists finds no such row. Otherwise it returns the count
        /// reported by ExecuteNonQuery.
        /// </summary>
        public int DeleteEmployeeClassRow(IEmployeeClass employeeClass, IDbConnection connection)
        {
            if (!RowExists(EmployeeClassesTable, (int)employeeClass.EmployeeClassID, connection))
            {
                return 0;
            }

            if (EmployeeClassDeleteCommand == null)
            {
                EmployeeClassDeleteCommand = EmployeeClassesTable.GetDeleteCommand() as SqlCeCommand;
            }

            // The connection must be a SqlCeConnection. The as cast gives null for any other
            // IDbConnection, and the command then cannot execute.
            EmployeeClassDeleteCommand.Connection = connection as SqlCeConnection;
            EmployeeClassDeleteCommand.Parameters["Key"].Value = employeeClass.EmployeeClassID;
            
            return EmployeeClassDeleteCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Both the existence check and the delete key use the entry's EmployeeID, not a department
        /// id, and the key is passed as its string form. The return value is however many rows the
        /// table's delete statement removes for that key.
        /// </summary>
        public int DeleteEmployeeAllowedDepartmentRow(IEmployeeAllowedDepartment employeeClass, System.Data.IDbConnection connection)
        {
            if (!RowExists(EmployeeAllowedDepartmentsTable, employeeClass.EmployeeID, connection))
            {
                return 0;
            }

            if (EmployeeAllowedDepartmentDeleteCommand == null)
            {
                EmployeeAllowedDepartmentDeleteCommand = EmployeeAllowedDepartmentsTable.GetDeleteCommand() as SqlCeCommand;
            }

            EmployeeAllowedDepartmentDeleteCommand.Connection = connection as SqlCeConnection;
            EmployeeAllowedDepartmentDeleteCommand.Parameters["Key"].Value = employeeClass.EmployeeID.ToString();
            
            return EmployeeAllowedDepartmentDeleteCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes an event log entry by its ID, returning 0 when RowExists finds no entry with
        /// that ID.
        /// </summary>
        public int DeleteEventLogRow(PC600.Infrastructure.BusinessEntities.IEventLogItem eventItem, IDbConnection connection)
        {
            if (!RowExists(EventLogTable, eventItem.ID, connection))
            {
                return 0;
            }

            if (EventLogDeleteCommand == null)
            {
                EventLogDeleteCommand = EventLogTable.GetDeleteCommand() as SqlCeCommand;
            }

            EventLogDeleteCommand.Connection = connection as SqlCeConnection;
            EventLogDeleteCommand.Parameters["Key"].Value = eventItem.ID;
            
            return EventLogDeleteCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes a fingerprint template row by GUID. The GUID is checked for existence and then
        /// bound to the delete key as a string.
        /// </summary>
        public int DeleteFingerprintFMDRow(IFingerprintFMD fmd, IDbConnection connection)
        {
            if (!RowExists(FingerprintFMDTable, fmd.GUID, connection))
            {
                return 0;
            }

            if (FingerprintFMDDeleteCommand == null)
            {
                FingerprintFMDDeleteCommand = FingerprintFMDTable.GetDeleteCommand() as SqlCeCommand;
            }

            FingerprintFMDDeleteCommand.Connection = connection as SqlCeConnection;
            FingerprintFMDDeleteCommand.Parameters["Key"].Value = fmd.GUID.ToString();

            return FingerprintFMDDeleteCommand.ExecuteNonQuery();
        }
        public int UpdateFingerprintFMDRow(IFingerprintFMD fmd, IDbConnection connection)
        {
            if (!RowExists(FingerprintFMDTable, fmd.GUID, connection))
            {
                return 0;
            }

            if (FingerprintFMDUpdateCommand == null)
            {
                FingerprintFMDUpdateCommand = FingerprintFMDTable.GetUpdateCommand() as SqlCeCommand;
            }

            FingerprintFMDUpdateCommand.Connection = connection as SqlCeConnection;

            FingerprintFMDUpdateCommand.Parameters["@GUID"].Value = fmd.GUID.ToString();
            FingerprintFMDUpdateCommand.Parameters["@EmployeeID"].Value = fmd.EmployeeID;
            FingerprintFMDUpdateCommand.Parameters["@FingerID"].Value = fmd.FingerID;
            FingerprintFMDUpdateCommand.Parameters["@FMDString"].Value = fmd.FMDString;
            FingerprintFMDUpdateCommand.Parameters["@SavedIndex"].Value = fmd.SavedIndex;
            FingerprintFMDUpdateCommand.Parameters["@StoredOn"].Value = fmd.StoredOn;
            // DateTime.MinValue is stored as NULL, and any other SentToHost date is stored as
            // given. Every update method in this class uses the same mapping for SentToHost.
            FingerprintFMDUpdateCommand.Parameters["@SentToHost"].Value = fmd.SentToHost == DateTime.MinValue ? DBNull.Value : (object)fmd.SentToHost;
            FingerprintFMDUpdateCommand.Parameters["@Flags"].Value = fmd.Flags;
            FingerprintFMDUpdateCommand.Parameters["@Key"].Value = fmd.GUID.ToString();

            return FingerprintFMDUpdateCommand.ExecuteNonQuery();
        }

        public int UpdateEmployeeRow(IEmployee employee, IDbConnection connection)
        {
            if (!RowExists(EmployeeTable, employee.EmployeeID, connection))
            {
                return 0;
            }

            if (EmployeeUpdateCommand == null)
            {
                EmployeeUpdateCommand = EmployeeTable.GetUpdateCommand() as SqlCeCommand;
            }

            EmployeeUpdateCommand.Connection = connection as SqlCeConnection;

            // A null BadgeNumber, EmployeeNumber or EmployeePIN is replaced by DBNull.Value so the
            // column is written as NULL rather than left as an unset parameter.
            EmployeeUpdateCommand.Parameters["@BadgeNumber"].Value = (object)employee.BadgeNumber ?? DBNull.Value;
            EmployeeUpdateCommand.Parameters["@BasePay"].Value = employee.BasePay;
            EmployeeUpdateCommand.Parameters["@DateOfHire"].Value = employee.DateOfHire == DateTime.MinValue ? DBNull.Value : (object)employee.DateOfHire;
            // A null related object (Department, EmployeeClass, EmployeeType, Environment,
            // PayClass) writes NULL to its foreign-key column. Otherwise the object's ID is
            // stored.
            EmployeeUpdateCommand.Parameters["@DepartmentID"].Value = employee.Department == null ? DBNull.Value : (object)employee.Department.DepartmentID;
            EmployeeUpdateCommand.Parameters["@EmployeeClassID"].Value = employee.EmployeeClass == null ? DBNull.Value : (object)employee.EmployeeClass.EmployeeClassID;
            EmployeeUpdateCommand.Parameters["@EmployeeID"].Value = employee.EmployeeID;
            EmployeeUpdateCommand.Parameters["@EmployeeNumber"].Value = (object)employee.EmployeeNumber ?? DBNull.Value;
            EmployeeUpdateCommand.Parameters["@EmployeePIN"].Value = (object)employee.EmployeePIN ?? DBNull.Value;
            EmployeeUpdateCommand.Parameters["@EmployeeStatus"].Value = employee.EmployeeStatus;
            EmployeeUpdateCommand.Parameters["@EmployeeTypeID"].Value = employee.EmployeeType == null ? DBNull.Value : (object)employee.EmployeeType.EmployeeTypeID;
            EmployeeUpdateCommand.Parameters["@EnvironmentID"].Value = employee.Environment == null ? DBNull.Value : (object)employee.Environment.EnvironmentID;
            EmployeeUpdateCommand.Parameters["@FingerprintValidationThreshold"].Value = employee.FingerprintValidationThreshold;
            EmployeeUpdateCommand.Parameters["@FirstName"].Value = employee.FirstName;
            EmployeeUpdateCommand.Parameters["@GUID"].Value = employee.GUID.ToString();
            EmployeeUpdateCommand.Parameters["@Key"].Value = employee.EmployeeID;
            EmployeeUpdateCommand.Parameters["@LastName"].Value = employee.LastName;
            // A MiddleInitial equal to zero is written as NULL, and any other value is stored as
            // is.
            EmployeeUpdateCommand.Parameters["@MiddleInitial"].Value = employee.MiddleInitial == 0 ? DBNull.Value : (object)employee.MiddleInitial;
            EmployeeUpdateCommand.Parameters["@OverrideNextPunch"].Value = employee.OverrideNextPunch;
            EmployeeUpdateCommand.Parameters["@PayClassID"].Value = employee.PayClass == null ? DBNull.Value : (object)employee.PayClass.PayClassID;
            // The picture is encoded as PNG into a memory stream, and the stream's buffer is bound
            // to @Picture. A null picture clears the column to NULL.
            if (employee.Picture != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    employee.Picture.Save(ms, ImageFormat.Png);
                    EmployeeUpdateCommand.Parameters["@Picture"].Value = ms.GetBuffer();
                }
            }
            else
            {
                EmployeeUpdateCommand.Parameters["@Picture"].Value = DBNull.Value;
            }
            EmployeeUpdateCommand.Parameters["@SentToHost"].Value = employee.SentToHost == DateTime.MinValue ? DBNull.Value : (object)employee.SentToHost;
            EmployeeUpdateCommand.Parameters["@SupportedUserValidationTypes"].Value = employee.SupportedUserValidationTypes;
            // Like SentToHost and DateOfHire, an UpdateDateTime of DateTime.MinValue becomes NULL.
            EmployeeUpdateCommand.Parameters["@UpdateDateTime"].Value = employee.UpdateDateTime == DateTime.MinValue ? DBNull.Value : (object)employee.UpdateDateTime;
            EmployeeUpdateCommand.Parameters["@AllowAccess"].Value = employee.AllowAccess;
            return EmployeeUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites the tip row keyed by TransactionID, returning 0 when RowExists finds no row for
        /// it.
        /// </summary>
        public int UpdateTipRow(ITip tip, IDbConnection connection)
        {
            if (!RowExists(TipsTable, tip.TransactionID, connection))
            {
                return 0;
            }

            if (TipsUpdateCommand == null)
            {
                TipsUpdateCommand = TipsTable.GetUpdateCommand() as SqlCeCommand;
            }

            TipsUpdateCommand.Connection = connection as SqlCeConnection;

            TipsUpdateCommand.Parameters["@TransactionID"].Value = tip.TransactionID;
            // EmployeeID on a tip is an object, and its ID property is the value stored.
            TipsUpdateCommand.Parameters["@EmployeeID"].Value = tip.EmployeeID.ID;
            TipsUpdateCommand.Parameters["@RecordedOn"].Value = tip.RecordedOn;
            TipsUpdateCommand.Parameters["@TipCode"].Value = tip.TipCode;
            TipsUpdateCommand.Parameters["@Amount"].Value = tip.Amount;
            // UploadedOn is written directly. In this method only SentToHost maps
            // DateTime.MinValue to NULL.
            TipsUpdateCommand.Parameters["@UploadedOn"].Value = tip.UploadedOn;
            TipsUpdateCommand.Parameters["@SentToHost"].Value = tip.SentToHost == DateTime.MinValue ? DBNull.Value : (object)tip.SentToHost;
            TipsUpdateCommand.Parameters["@Key"].Value = tip.TransactionID;

            return TipsUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates the display text and SentToHost of the transaction type keyed by
        /// TransactionTypeID, or returns 0 if no such row exists.
        /// </summary>
        public int UpdateTransactionTypeRow(ITransactionType txType, IDbConnection connection)
        {
            if (!RowExists(TransactionTypesTable, txType.TransactionTypeID, connection))
            {
                return 0;
            }

            if (TransactionTypeUpdateCommand == null)
            {
                TransactionTypeUpdateCommand = TransactionTypesTable.GetUpdateCommand() as SqlCeCommand;
            }

            TransactionTypeUpdateCommand.Connection = connection as SqlCeConnection;

            TransactionTypeUpdateCommand.Parameters["@TransactionTypeID"].Value = txType.TransactionTypeID;
            TransactionTypeUpdateCommand.Parameters["@TransactionTypeDisplay"].Value = txType.TransactionTypeDisplay;
            TransactionTypeUpdateCommand.Parameters["@SentToHost"].Value = txType.SentToHost == DateTime.MinValue ? DBNull.Value : (object)txType.SentToHost;
            TransactionTypeUpdateCommand.Parameters["@Key"].Value = txType.TransactionTypeID;

            return TransactionTypeUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Custom messages are matched by the combination of EmployeeID, AudioCueID, Message and
        /// InPunch, not by a single key. The method counts matching rows first and returns 0 when
        /// there are none. Otherwise it runs an UPDATE with the same WHERE clause and returns its
        /// affected-row count, which can be more than one if several rows match.
        /// </summary>
        public int UpdateCustomMessageRow(ICustomMessage customMessage, IDbConnection connection)
        {
            bool foundRow = false;

            // SQL never matches "= NULL", so a null message is matched with IS NULL and no
            // @Message parameter is added. A non-null message is compared through a parameter.
            string messageFilter = customMessage.Message == null ? "IS NULL" : "= @Message";

            // With EmployeeID.ID 42, a non-null message and InPunch true, the text becomes SELECT
            // COUNT(*) FROM <table> WHERE EmployeeID = 42 AND AudioCueID <x> AND Message =
            // @Message AND InPunch <y>. Here x and y are the StringService results. They follow
            // the column name with no operator between, so those strings supply the comparison
            // themselves.
            string foundFilter = "SELECT COUNT(*) FROM {0} WHERE {1} = {2} AND {3} {4} AND {5} {6} AND {7} {8}";
            using (SqlCeCommand foundCommand = new SqlCeCommand(string.Format(foundFilter,
                                                      this.CustomMessagesTable.Name,
                                                      "EmployeeID",
                                                      customMessage.EmployeeID.ID,
                                                      "AudioCueID",
                                                      this.StringService.GetStringForSQLIntNullForZero(customMessage.AudioCueID),
                                                      "Message",
                                                      messageFilter,
                                                      "InPunch",
                                                      this.StringService.GetStringForSQLBool(customMessage.InPunch)),
                                            connection as SqlCeConnection))
            {
                // @Message is added only when the filter text refers to it. In the IS NULL case
                // the statement has no such parameter.
                if (customMessage.Message != null)
                {
                    foundCommand.Parameters.AddWithValue("@Message", customMessage.Message);
                }
                // COUNT(*) comes back as an int. Any count above zero lets the update go ahead.
                foundRow = (int)foundCommand.ExecuteScalar() > 0;
            }

            // Returns 0 when nothing matches, the same result the keyed methods give for a missing
            // row.
            if (!foundRow)
            {
                return 0;
            }

            // The SET clause writes Message and AudioCueID from the same entity values the WHERE
            // clause matched on. Of the three columns set, only Remaining can differ from the
            // matched row. AudioCueID of 0 or null is written as the literal NULL, and Remaining
            // is inserted into the SQL text directly.
            using (SqlCeCommand command = new SqlCeCommand(string.Format("UPDATE {0} SET {1} = {2}, {3} = {4}, {5} = {6} WHERE {7} = {8} AND {9} {10} AND {11} {12} AND {13} {14}",
                                                this.CustomMessagesTable.Name,
                                                "Message",
                                                "@NewMessage",
                                                "AudioCueID",
                                                customMessage.AudioCueID == 0 || customMessage.AudioCueID == null ? "NULL" : customMessage.AudioCueID.ToString(),
                                                "Remaining",
                                                customMessage.Remaining,
                                                "EmployeeID",
                                                customMessage.EmployeeID.ID,
                                                "AudioCueID",
                                                this.StringService.GetStringForSQLIntNullForZero(customMessage.AudioCueID),
                                                "Message",
                                                messageFilter,
                                                "InPunch",
                                                this.StringService.GetStringForSQLBool(customMessage.InPunch)),
                                      connection as SqlCeConnection))
            {
                // @NewMessage is always added and takes DBNull.Value for a null message. @Message
                // is added only for a non-null message, matching the WHERE text chosen earlier.
                command.Parameters.AddWithValue("@NewMessage", customMessage.Message == null ? (object)DBNull.Value : customMessage.Message);
                if (customMessage.Message != null)
                {
                    command.Parameters.AddWithValue("@Message", customMessage.Message);
                }
                // Returns the number of rows the UPDATE changed, which can be more than one.
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates the name and SentToHost of the employee type keyed by EmployeeTypeID, returning
        /// 0 if it is not found.
        /// </summary>
        public int UpdateEmployeeTypeRow(IEmployeeType type, IDbConnection connection)
        {
            if (!RowExists(EmployeeTypesTable, type.EmployeeTypeID, connection))
            {
                return 0;
            }

            if (EmployeeTypeUpdateCommand == null)
            {
                EmployeeTypeUpdateCommand = EmployeeTypesTable.GetUpdateCommand() as SqlCeCommand;
            }

            EmployeeTypeUpdateCommand.Connection = connection as SqlCeConnection;

            EmployeeTypeUpdateCommand.Parameters["@EmployeeTypeID"].Value = type.EmployeeTypeID;
            EmployeeTypeUpdateCommand.Parameters["@EmployeeTypeName"].Value = type.EmployeeTypeName;
            EmployeeTypeUpdateCommand.Parameters["@SentToHost"].Value = type.SentToHost == DateTime.MinValue ? DBNull.Value : (object)type.SentToHost;
            EmployeeTypeUpdateCommand.Parameters["@Key"].Value = type.EmployeeTypeID;

            return EmployeeTypeUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates the file name, friendly name and SentToHost of the audio cue keyed by
        /// AudioCueID. It returns 0 when RowExists finds no such cue.
        /// </summary>
        public int UpdateAudioCueRow(IAudioCue type, IDbConnection connection)
        {
            if (!RowExists(AudioCuesTable, type.AudioCueID, connection))
            {
                return 0;
            }

            if (AudioCuesUpdateCommand == null)
            {
                AudioCuesUpdateCommand = AudioCuesTable.GetUpdateCommand() as SqlCeCommand;
            }

            AudioCuesUpdateCommand.Connection = connection as SqlCeConnection;
            
            AudioCuesUpdateCommand.Parameters["@AudioCueID"].Value = type.AudioCueID;
            AudioCuesUpdateCommand.Parameters["@Filename"].Value = type.Filename;
            AudioCuesUpdateCommand.Parameters["@FriendlyName"].Value = type.FriendlyName;
            AudioCuesUpdateCommand.Parameters["@SentToHost"].Value = type.SentToHost == DateTime.MinValue ? DBNull.Value : (object)type.SentToHost;
            AudioCuesUpdateCommand.Parameters["@Key"].Value = type.AudioCueID;
            
            return AudioCuesUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates a department's name and SentToHost, keyed by DepartmentID, and returns 0 if the
        /// department is missing.
        /// </summary>
        public int UpdateDepartmentRow(IDepartment dept, IDbConnection connection)
        {
            if (!RowExists(DepartmentsTable, dept.DepartmentID, connection))
            {
                return 0;
            }

            if (DepartmentUpdateCommand == null)
            {
                DepartmentUpdateCommand = DepartmentsTable.GetUpdateCommand() as SqlCeCommand;
            }

            DepartmentUpdateCommand.Connection = connection as SqlCeConnection;

            DepartmentUpdateCommand.Parameters["@DepartmentID"].Value = dept.DepartmentID;
            DepartmentUpdateCommand.Parameters["@DepartmentName"].Value = dept.DepartmentName;
            DepartmentUpdateCommand.Parameters["@SentToHost"].Value = dept.SentToHost == DateTime.MinValue ? DBNull.Value : (object)dept.SentToHost;
            DepartmentUpdateCommand.Parameters["@Key"].Value = dept.DepartmentID;

            return DepartmentUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates a benefit's name and SentToHost, keyed by BenefitID, or returns 0 when no row
        /// has that ID.
        /// </summary>
        public int UpdateBenefitRow(IBenefit benefit, IDbConnection connection)
        {
            if (!RowExists(BenefitsTable, benefit.BenefitID, connection))
            {
                return 0;
            }

            if (BenefitUpdateCommand == null)
            {
                BenefitUpdateCommand = BenefitsTable.GetUpdateCommand() as SqlCeCommand;
            }

            BenefitUpdateCommand.Connection = connection as SqlCeConnection;

            BenefitUpdateCommand.Parameters["@BenefitID"].Value = benefit.BenefitID;
            BenefitUpdateCommand.Parameters["@BenefitName"].Value = benefit.BenefitName;
            BenefitUpdateCommand.Parameters["@SentToHost"].Value = benefit.SentToHost == DateTime.MinValue ? DBNull.Value : (object)benefit.SentToHost;
            BenefitUpdateCommand.Parameters["@Key"].Value = benefit.BenefitID;

            return BenefitUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates the display text and SentToHost of the day-of-week row keyed by DayOfWeekID, or
        /// returns 0 if it does not exist.
        /// </summary>
        public int UpdateDayOfWeekRow(IDayOfWeek dayOfWeek, IDbConnection connection)
        {
            if (!RowExists(DaysOfWeekTable, dayOfWeek.DayOfWeekID, connection))
            {
                return 0;
            }

            if (DaysOfWeekUpdateCommand == null)
            {
                DaysOfWeekUpdateCommand = DaysOfWeekTable.GetUpdateCommand() as SqlCeCommand;
            }

            DaysOfWeekUpdateCommand.Connection = connection as SqlCeConnection;

            DaysOfWeekUpdateCommand.Parameters["@DayOfWeekID"].Value = dayOfWeek.DayOfWeekID;
            DaysOfWeekUpdateCommand.Parameters["@DayOfWeekDisplay"].Value = dayOfWeek.DayOfWeekDisplay;
            DaysOfWeekUpdateCommand.Parameters["@SentToHost"].Value = dayOfWeek.SentToHost == DateTime.MinValue ? DBNull.Value : (object)dayOfWeek.SentToHost;
            DaysOfWeekUpdateCommand.Parameters["@Key"].Value = dayOfWeek.DayOfWeekID;

            return DaysOfWeekUpdateCommand.ExecuteNonQuery();
        }


        /// <summary>
        /// Updates a pay class's name and SentToHost, keyed by PayClassID, returning 0 when
        /// RowExists reports no match.
        /// </summary>
        public int UpdatePayClassRow(IPayClass payClass, System.Data.IDbConnection connection)
        {
            if (!RowExists(PayClassesTable, payClass.PayClassID, connection))
            {
                return 0;
            }

            if (PayClassesUpdateCommand == null)
            {
                PayClassesUpdateCommand = PayClassesTable.GetUpdateCommand() as SqlCeCommand;
            }

            PayClassesUpdateCommand.Connection = connection as SqlCeConnection;

            PayClassesUpdateCommand.Parameters["@PayClassID"].Value = payClass.PayClassID;
            PayClassesUpdateCommand.Parameters["@PayClassName"].Value = payClass.PayClassName;
            PayClassesUpdateCommand.Parameters["@SentToHost"].Value = payClass.SentToHost == DateTime.MinValue ? DBNull.Value : (object)payClass.SentToHost;
            PayClassesUpdateCommand.Parameters["@Key"].Value = payClass.PayClassID;

            return PayClassesUpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates the text and SentToHost of the message keyed by MessageID, or returns 0 if that
        /// message is not in the table.
        /// </summary>
        public int UpdateMessageListRow(IMessage msg, IDbConnection connection)
        {
            if (!RowExists(MessageListTable, msg.MessageID, connection))
            {
                return 0;
            }

            if (MessageListUpdateCommand == null)
            {
                MessageListUpdateCommand = MessageListTable.GetUpdateCommand() as SqlCeCommand;
            }

            MessageListUpdateCommand.Connection = connection as SqlCeConnection;
            
            MessageListUpdateCommand.Parameters["@MessageID"].Value = msg.MessageID;
            MessageListUpdateCommand.Parameters["@MessageText"].Value = msg.MessageText;
            MessageListUpdateCommand.Parameters["@SentToHost"].Value = msg.SentToHost == DateTime.MinValue ? DBNull.Value : (object)msg.SentToHost;
            MessageListUpdateCommand.Parameters["@Key"].Value = msg.MessageID;
            return MessageListUpdateCommand.ExecuteNonQuery();
        }
    }
}

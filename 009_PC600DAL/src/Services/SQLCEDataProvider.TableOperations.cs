/*
 * Reads, counts, prunes and flags rows in the SQL CE database behind the provider, and turns table
 * contents into an XML string. Most methods take their connection from GetDatabaseConnection,
 * while the backup, restore and bulk insert methods use the connection and transaction the caller
 * passes. Rows leave through GetTableAsXml, which gets its SELECT from GetTableQueryXml, and are
 * then flagged by the MarkEntitiesAsSent overloads, which stamp SentToHost and raise
 * TableMarkedAsSent. Every table name taken as a parameter goes through QuoteTableName before it
 * is put into SQL text. CreateClockMessageBackup copies clock-created custom messages into the
 * backup table, and RestoreClockMessageBackup copies them back and empties that table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using System.Xml.Linq;
using OpenNETCF.ComponentModel;
using OpenNETCF.IoC;
using PC600.Padarn;
using PC600.Infrastructure.BusinessEntities;
using PC600.DAL.Tables;
using PC600.Infrastructure.Services;
using PC600.Infrastructure;

namespace PC600.DAL.Services
{
    /// <summary>
    /// This is a provider based class used for all SQL CE transactions
    /// </summary>
    public partial class SQLCEDataProvider	: IDataProvider, IDisposable
    {
		private static bool IsFirstRun = true;
        #region Public Methods (General)

        /// <summary>
        /// Counts the EventLog rows and, only when there are more than recordsToKeep, walks the
        /// EventIDs from highest down to pick a cutoff ID, then deletes every row with a lower
        /// EventID. Returns true only when that delete removed at least one row; an error in any
        /// step is swallowed, which leaves the cutoff at -1 or the result false, so the later steps
        /// do nothing.
        /// </summary>
        public bool PruneEventLog(int recordsToKeep)
		{
			bool isPruned = false;
			int pruneStartNumber = -1;
			
			// get total count of records first
			int totalEventCount = -1;

			SqlCeConnection CEConnection = GetDatabaseConnection() as SqlCeConnection;

			using (SqlCeCommand dbCommand = new SqlCeCommand("SELECT COUNT(EventID) FROM EventLog", CEConnection))
			{
				try
				{
                    // If the count query fails, totalEventCount stays -1, which is not above any
                    // non-negative recordsToKeep, so no pruning is attempted.
                    totalEventCount = (int)dbCommand.ExecuteScalar();
				}
				catch
				{

				}
			}

			if (totalEventCount > recordsToKeep)
			{
				// scroll through result set to find the cutoff record
				using (SqlCeCommand dbCommand = new SqlCeCommand("SELECT EventID FROM EventLog ORDER BY EventID DESC", CEConnection))
				{
					try
					{
						int rowCounter = 0;
						SqlCeResultSet resultSet = dbCommand.ExecuteResultSet(ResultSetOptions.Scrollable);

						if (resultSet.HasRows)
						{
							while (resultSet.Read())
							{
								// The cutoff becomes the EventID of the last row read while
								// rowCounter is still below recordsToKeep, and the loop stops at
								// the first row where it is not. With recordsToKeep of 1 or less
								// no row qualifies, the cutoff stays -1 and nothing is deleted.
								if (++rowCounter < recordsToKeep)
								{
									pruneStartNumber = (int)resultSet[0];
								}
								else
								{
									break;
								}
							}
						}
					}
					catch
					{
	
					}
				}

				if (pruneStartNumber != -1)
				{
					// Rows whose EventID is equal to or above the cutoff are kept; the cutoff is
					// an int read from the table and is written straight into the SQL text.
					using (SqlCeCommand dbCommand = new SqlCeCommand("DELETE FROM EventLog WHERE EventID < " + pruneStartNumber, CEConnection))
					{
						try
						{
							isPruned = (dbCommand.ExecuteNonQuery() > 0);
						}
						catch
						{

						}
					}
				}
				else
				{
					// failed to find ID
					isPruned = false;
				}
			}
			else
			{
				// no need to prune
				isPruned = false;
			}

			return isPruned;
		}

		/// <summary>
		/// Lists the name of every table reported by INFORMATION_SCHEMA, in the order the engine
		/// returns them; a database with no tables gives an empty array. Errors are not caught
		/// here.
		/// </summary>
		public string[] GetAllTableNames()
		{
			List<String> tables = new List<string>();
			SqlCeConnection CEConnection = GetDatabaseConnection() as SqlCeConnection;
			using (SqlCeCommand dbCommand = new SqlCeCommand("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.Tables", CEConnection))
			{
				SqlCeResultSet resultSet = dbCommand.ExecuteResultSet(ResultSetOptions.Scrollable);
				if(resultSet.HasRows)
				{
					while(resultSet.Read())
					{
						tables.Add(resultSet[0].ToString());
					}
				}
			}
			return tables.ToArray();
		}

		/// <summary>
		/// Deletes every row of the table, on the given connection and within the given transaction
		/// when they are supplied, so the delete commits or rolls back with the caller's other
		/// work. A null connection falls back to GetDatabaseConnection, and a null transaction
		/// leaves the command without one.
		/// </summary>
		private void TruncateTable(string tablename, SqlCeConnection cn, SqlCeTransaction transaction)
		{
			if (cn == null)
				cn = GetDatabaseConnection() as SqlCeConnection;

			using (SqlCeCommand dbCommand = new SqlCeCommand(string.Format("DELETE FROM {0}", QuoteTableName(tablename)), cn))
			{
				if (transaction != null)
					dbCommand.Transaction = transaction;

				dbCommand.ExecuteNonQuery();
			}
		}

		public void TruncateTable(string tablename)
		{
			TruncateTable(tablename, null, null);
		}

		/// <summary>
		/// Wraps the name in square brackets and doubles any closing bracket inside it, so the
		/// whole name is read as one identifier; for example My]Log becomes [My]]Log]. A null name
		/// gives null.
		/// </summary>
		private static string QuoteTableName(string tableName)
		{
			if (tableName == null)
				return null;

			return "[" + tableName.Replace("]", "]]") + "]";
		}

		/// <summary>
		/// With newRecordsOnly, only rows whose SentToHost is still NULL are stamped, so earlier
		/// send times are kept; otherwise every row gets the current time. The time comes from the
		/// database's GETDATE, not from ITimeService as in MarkEntitiesAsSentByTransactionId.
		/// TableMarkedAsSent is raised with the table name after the update.
		/// </summary>
		public void MarkEntitiesAsSent(string tableName, bool newRecordsOnly)
		{
			string queryText = string.Empty;
			queryText = string.Format("UPDATE {0} SET SentToHost = GETDATE() {1}", QuoteTableName(tableName), (newRecordsOnly) ? "WHERE SentToHost IS NULL" : string.Empty);

			SqlCeConnection CEConnection = GetDatabaseConnection() as SqlCeConnection;

			using (SqlCeCommand dbCommand = new SqlCeCommand(queryText, CEConnection))
			{

				dbCommand.ExecuteScalar();
			}
            if (TableMarkedAsSent != null) TableMarkedAsSent(this, new OpenNETCF.GenericEventArgs<string>(tableName));
		}

		/// <summary>
		/// Clears SentToHost on every row, so queries with newRecordsOnly treat the whole table as
		/// unsent again; no event is raised here.
		/// </summary>
		public void MarkEntitiesAsUnsent(string tableName)
		{
			string queryText = string.Empty;
			queryText = string.Format("UPDATE {0} SET SentToHost = NULL", QuoteTableName(tableName));

			SqlCeConnection CEConnection = GetDatabaseConnection() as SqlCeConnection;
			
			using (SqlCeCommand dbCommand = new SqlCeCommand(queryText, CEConnection))
			{
				dbCommand.ExecuteScalar();
			}
		}

        /// <summary>
        /// Counts Punches rows, or only those with no SentToHost when newOnly is set; the COUNT
        /// result is cast straight to int.
        /// </summary>
        public int GetPunchCount(bool newOnly)
        {
           
            string queryText = string.Empty;
            if (newOnly)         
                queryText = "select Count (*) from Punches WHERE SentToHost is NULL";
            else
                queryText = "select Count (*) from Punches";

            SqlCeConnection CEConnection = GetDatabaseConnection() as SqlCeConnection;
            using (SqlCeCommand dbCommand = new SqlCeCommand(queryText, CEConnection))
            {
                return (int)dbCommand.ExecuteScalar();
            }
        }

        /// <summary>
        /// Same count as GetPunchCount, but over the Tips table.
        /// </summary>
        public int GetAmountCount(bool newOnly)
        {
            string queryText = string.Empty;
            if (newOnly)
                queryText = "select Count (*) from Tips WHERE SentToHost is NULL";
            else
                queryText = "select Count (*) from Tips";

            SqlCeConnection CEConnection = GetDatabaseConnection() as SqlCeConnection;
            using (SqlCeCommand dbCommand = new SqlCeCommand(queryText, CEConnection))
            {
                return (int)dbCommand.ExecuteScalar();
            }
        }

		/// <summary>
		/// Stamps SentToHost with the time from the registered ITimeService on every row whose
		/// TransactionId is in the list. Each id is trimmed and parsed as a long before it is
		/// written into the IN list, so a non-numeric id throws FormatException before anything is
		/// updated; for example the ids " 12" and "40" give IN( 12,40 ).
		/// </summary>
		public void MarkEntitiesAsSentByTransactionId(string tableName, string[] transactionIds)
		{
			SqlCeConnection cn = GetDatabaseConnection() as SqlCeConnection;

			DateTime current = RootWorkItem.Services.Get<ITimeService>().GetCurrentTime();

			StringBuilder ids = new StringBuilder();
			for (int i = 0; i < transactionIds.Length; i++)
			{
				if (i > 0) ids.Append(',');

				ids.Append(long.Parse(transactionIds[i].Trim()));
			}

			string queryText = string.Format("UPDATE {0} SET SentToHost = @currentDateTime WHERE TransactionId IN( {1} )",
				QuoteTableName(tableName), ids.ToString());

			using (SqlCeCommand command = new SqlCeCommand(queryText, cn))
			{
				command.Parameters.Add(new SqlCeParameter("@currentDateTime", current));
				command.Prepare();
				// The update runs only when ids were given, but TableMarkedAsSent is still raised
				// afterwards.
				if (transactionIds.Length > 0)
					command.ExecuteNonQuery();
			}
            if (TableMarkedAsSent != null) TableMarkedAsSent(this, new OpenNETCF.GenericEventArgs<string>(tableName));
        }

		public void MarkEntitiesAsSent(string tableName, string[] guids)
		{
			SqlCeConnection cn = GetDatabaseConnection() as SqlCeConnection;
			string queryText = string.Format("UPDATE {0} SET SentToHost = GETDATE() WHERE GUID LIKE @guid", QuoteTableName(tableName));
			using(SqlCeCommand command = new SqlCeCommand(queryText, cn))
			{
				SqlCeParameter guidParameter = new SqlCeParameter("@guid", SqlDbType.NVarChar);
				command.Parameters.Add(guidParameter);
				command.Prepare();
				foreach(string guid in guids)
				{
					if(!string.IsNullOrEmpty(guid))
					{
						guidParameter.Value = guid;
						command.ExecuteNonQuery();
					}
				}
			}
            if (TableMarkedAsSent != null) TableMarkedAsSent(this, new OpenNETCF.GenericEventArgs<string>(tableName));
		}
        #endregion


        #region Public DAL Methods (XML)

        /// <summary>
        /// A recordCount of 0 means no row limit.
        /// </summary>
        private string GetTableQueryXml(string tableName, bool newRecordsOnly)
        {
            return GetTableQueryXml(tableName, newRecordsOnly, 0);
        }

        /// <summary>
        /// Builds the SELECT used by GetTableAsXml. The name is matched case-insensitively against
        /// punches, tips and employeebenefit, which join Employees to add the employee's GUID as an
        /// EmployeeGuid column; any other table is selected whole. Only punches and tips honour
        /// recordCount, as a TOP clause: recordCount 50 with newRecordsOnly gives SELECT TOP (50)
        /// Punches.*, ... WHERE Punches.SentToHost IS NULL. The inner join leaves out punch, tip
        /// and benefit rows whose EmployeeID has no Employees row.
        /// </summary>
        private string GetTableQueryXml(string tableName, bool newRecordsOnly, int recordCount)
        {
            switch (tableName.ToLower())
            {
                case "punches":
                    return string.Format("SELECT {1}Punches.*, Employees.GUID AS EmployeeGuid " + 
                        "FROM Punches INNER JOIN Employees " + 
                        "ON Punches.EmployeeID = Employees.EmployeeID {0}"
                        , (newRecordsOnly) ? "WHERE Punches.SentToHost IS NULL" : string.Empty, (recordCount == 0) ? string.Empty : string.Format("TOP ({0}) ", recordCount.ToString()));
                case "tips":
                    return string.Format("SELECT {1}Tips.*, Employees.GUID AS EmployeeGuid " +
                        "FROM Tips INNER JOIN Employees " +
                        "ON Tips.EmployeeID = Employees.EmployeeID {0}"
                        , (newRecordsOnly) ? "WHERE Tips.SentToHost IS NULL" : string.Empty, (recordCount == 0) ? string.Empty : string.Format("TOP ({0}) ", recordCount.ToString()));
                case "employeebenefit":
                    return string.Format("SELECT EmployeeBenefit.*, Employees.GUID AS EmployeeGuid " +
                        "FROM EmployeeBenefit INNER JOIN Employees " +
                        "ON EmployeeBenefit.EmployeeID = Employees.EmployeeID {0}"
                        , (newRecordsOnly) ? "WHERE EmployeeBenefit.SentToHost IS NULL" : string.Empty);
               default:
                    return string.Format("SELECT * FROM {0} {1}", QuoteTableName(tableName), (newRecordsOnly) ? "WHERE SentToHost IS NULL" : string.Empty);
            }
        }

		public string GetTableAsXml(string tableName, bool newRecordsOnly)
		{
			return GetTableAsXml(tableName, newRecordsOnly, 0);
		}

        /// <summary>
        /// Returns the specified table as xml
        /// </summary>
        /// <param name="tableName">Name of the table</param>
        /// <returns>Generated XML</returns>
        public string GetTableAsXml(string tableName, bool newRecordsOnly, int recordCount)
        {
            // The result is a table element named after tableName, holding one entity element per
            // row, with each column as a child element named after the column; a query that finds
            // no rows still gives an empty table element.
            StringBuilder sb = new StringBuilder(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            sb.AppendFormat("<table name=\"{0}\">", tableName);

            SqlCeConnection CEConnection = GetDatabaseConnection() as SqlCeConnection;
            Dictionary<int, string> fields = new Dictionary<int, string>();

            string queryText = GetTableQueryXml(tableName, newRecordsOnly, recordCount);

            using (SqlCeCommand dbCommand = new SqlCeCommand(queryText, CEConnection))
            {
                using (SqlCeResultSet resultSet = dbCommand.ExecuteResultSet(ResultSetOptions.Scrollable))
                {
                    if (resultSet.HasRows)
                    {
                        bool isFirstPass = true;

                        while (resultSet.Read())
                        {
                            sb.Append("<entity>");

                            // reading the columns once no need for enumerable with lookup assuming that the field positions get read consistently
                            for (int fieldIndex = 0; fieldIndex < resultSet.FieldCount; fieldIndex++)
                            {
                                // Column names are taken from the first row only and looked up by
                                // ordinal for later rows, since every row of one result set has
                                // the same columns.
                                if (isFirstPass)
                                    fields.Add(fieldIndex, resultSet.GetName(fieldIndex));

                                object value = resultSet.GetValue(fieldIndex);

                                // NULL becomes a self-closing element, while an empty string
                                // becomes an opening and closing pair with nothing between them.
                                if (value is DBNull)
                                {
                                    sb.AppendFormat("<{0} />", fields[fieldIndex]);
                                }
                                else
                                {
                                    string dataValue = string.Empty;

                                    // this is the easiest way to maintain the format for hours to allow for the system time to be recorded
                                    if (value is DateTime)
                                    {
										// Both branches use the same format string, so
										// FingerprintFMDs dates come out like those of any other
										// table: month without a leading zero, two-digit day,
										// four-digit year, and 12-hour time with seconds and the
										// AM/PM designator.
										if (tableName == "FingerprintFMDs")
										{
											DateTime dtValue = (DateTime)value;
											dataValue = dtValue.ToString("M/dd/yyyy h:mm:ss tt");
										}
										else
										{
											DateTime dtValue = (DateTime)value;
											dataValue = dtValue.ToString("M/dd/yyyy h:mm:ss tt");
										}
                                    }
                                    else
                                    {
                                        // Other values use their own ToString, so numbers such as
                                        // decimals follow the current culture.
                                        dataValue = value.ToString();
                                    }
                                    // Only the value is escaped; column names are written as the
                                    // result set reports them.
                                    sb.AppendFormat("<{0}>{1}</{0}>",
                                        fields[fieldIndex], MakeXmlSafe(dataValue));
                                }
                            }

                            sb.Append("</entity>");

                            isFirstPass = false;
                        }
                    }
                }
            }

            sb.Append("</table>");

            return sb.ToString();
        }

        private string MakeXmlSafe(string value)
        {
            // '&' must be replaced first. Otherwise the '&' inside &lt; and &gt; would be escaped
            // a second time. Quotes are left as they are, since the values are written only as
            // element text.
            if (value.IndexOf('&') >= 0)
            {
                value = value.Replace("&", "&amp;");
            }
            if (value.IndexOf('<') >= 0)
            {
                value = value.Replace("<", "&lt;");
            }
            if (value.IndexOf('>') >= 0)
            {
                value = value.Replace(">", "&gt;");
            }

            // For example a<b & c is returned as a&lt;b &amp; c.
            return value;
        }

        /// <summary>
        /// Writes row 0 of data over the first row the table returns, one column for each key of
        /// that row, then saves it with Update; any further rows in data are ignored. Only a null
        /// idField is accepted, and any other value throws NotSupportedException before anything
        /// changes.
        /// </summary>
        public void UpdateTableFromTableData(TableData data, string idField)
        {
            SqlCeConnection cn = GetDatabaseConnection() as SqlCeConnection;

            string queryText = string.Format("SELECT * FROM {0}", QuoteTableName(data.TableName));

            Dictionary<string, string> rowData;
            object value;
            int ordinal;
            Type type;
            using (SqlCeCommand command = new SqlCeCommand(queryText, cn))
            {
                using (SqlCeResultSet resultSet = command.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                {
                    if (idField == null)
                        resultSet.Read();
                    else
                        throw new NotSupportedException("Updating by id field is not supported");

                    rowData = data.GetRow(0);

                    foreach (string key in rowData.Keys)
                    {
                        // GetOrdinal needs every key to name a column of the table. The key's
                        // string is passed to SqlCeUtility.Parse together with that column's type,
                        // and the result is set into that column.
                        ordinal = resultSet.GetOrdinal(key);
                        type = resultSet.GetFieldType(ordinal);

                        value = SqlCeUtility.Parse(type, rowData[key]);
                        resultSet.SetValue(ordinal, value);
                    }

                    resultSet.Update();
                }
            }
        }

        /// <summary>
        /// Rows are taken from the entity child elements, the same element name GetTableAsXml
        /// writes. The connection and transaction are cast with as, so objects of any other
        /// provider type arrive as null.
        /// </summary>
        public int BulkInsert(string tableName, XElement element, string[] skipFields, IDbConnection connection, IDbTransaction transaction)
        {
            return SqlCeUtility.BulkInsert(tableName, element, "entity", skipFields, 
                connection as SqlCeConnection, transaction as SqlCeTransaction);
        }

        public int BulkInsert<TItem>(string tableName, IEnumerable<TItem> items, string[] skipFields, IDbConnection connection, IDbTransaction transaction)
        {
            return SqlCeUtility.BulkInsert<TItem>(tableName, items, skipFields, 
                connection as SqlCeConnection, transaction as SqlCeTransaction);
        }
        #endregion

        #region Public DAL Methods

		/// <summary>
		/// Reads the system info only when at least one handler is attached, and raises the event
		/// with a null sender.
		/// </summary>
		internal void RaiseSystemInfoChanged()
		{
            if (SystemInfoChanged != null)
            {
                ISystemInfo info = GetSystemInfo(GetDatabaseConnection());
                SystemInfoChanged(null, new OpenNETCF.GenericEventArgs<ISystemInfo>(info));
            }
        }
        #endregion


        /// <summary>
        /// Empties the backup table, then inserts a copy of every custom message that has
        /// ClockCreated set, all on the caller's connection and transaction, so with a transaction
        /// the truncate and the inserts commit or roll back together. GetAllCustomMessages is
        /// called with false here and with true in RestoreClockMessageBackup.
        /// </summary>
        public void CreateClockMessageBackup(IDbConnection connection, IDbTransaction transaction)
        {
            // we can assume that we have no rows in the backup table
            TruncateTable(this.CustomMessagesBackupTable.Name, connection as SqlCeConnection, transaction as SqlCeTransaction);

            ICustomMessage[] inTable = this.GetAllCustomMessages(connection, transaction as SqlCeTransaction, false);
            int count = 0;

            // One insert command is reused for every row, and its parameters are overwritten each
            // time.
            using (SqlCeCommand cmd = this.CustomMessagesBackupTable.GetInsertCommand() as SqlCeCommand)
            {
                cmd.Connection = connection as SqlCeConnection;
                cmd.Transaction = transaction as SqlCeTransaction;

                foreach (ICustomMessage message in inTable)
                {
                    if (message.ClockCreated)
                    {
                        count++;

                        cmd.Parameters["@EmployeeID"].Value = message.EmployeeID.ID;
                        cmd.Parameters["@EmployeeGuid"].Value = message.EmployeeID.GUID.ToString();
                        // Missing values are stored as NULL: an empty message string, a null
                        // AudioCueID, Remaining or InPunch, and a SentToHost of DateTime.MinValue.
                        cmd.Parameters["@Message"].Value = (string.IsNullOrEmpty(message.Message)) ? DBNull.Value : (object)message.Message;
                        cmd.Parameters["@AudioCueID"].Value = (message.AudioCueID == null) ? DBNull.Value : (object)message.AudioCueID;
                        cmd.Parameters["@Remaining"].Value = (message.Remaining == null) ? DBNull.Value : (object)message.Remaining;
                        cmd.Parameters["@InPunch"].Value = (message.InPunch == null) ? DBNull.Value : (object)message.InPunch;
                        cmd.Parameters["@SentToHost"].Value = (message.SentToHost == DateTime.MinValue) ? DBNull.Value : (object)message.SentToHost;
                        cmd.Parameters["@ClockCreated"].Value = (message.ClockCreated) ? 1 : 0;

                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts each clock-created message returned by GetAllCustomMessages with true back into
        /// the custom messages table, then empties the backup table on the same connection and
        /// transaction. The parameter mapping matches CreateClockMessageBackup, so NULL handling is
        /// the same in both directions.
        /// </summary>
        public void RestoreClockMessageBackup(IDbConnection connection, IDbTransaction transaction)
        {
            // get all the messages that we're going to move back
            ICustomMessage[] fromTable = this.GetAllCustomMessages(connection, transaction as SqlCeTransaction, true);
            int count = 0;

            using (SqlCeCommand cmd = this.CustomMessagesTable.GetInsertCommand() as SqlCeCommand)
            {
                cmd.Connection = connection as SqlCeConnection;
                cmd.Transaction = transaction as SqlCeTransaction;

                foreach (ICustomMessage message in fromTable)
                {
                    if (message.ClockCreated)
                    {
                        count++;

                        cmd.Parameters["@EmployeeID"].Value = message.EmployeeID.ID;
                        cmd.Parameters["@EmployeeGuid"].Value = message.EmployeeID.GUID.ToString();
                        cmd.Parameters["@Message"].Value = (string.IsNullOrEmpty(message.Message)) ? DBNull.Value : (object)message.Message;
                        cmd.Parameters["@AudioCueID"].Value = (message.AudioCueID == null) ? DBNull.Value : (object)message.AudioCueID;
                        cmd.Parameters["@Remaining"].Value = (message.Remaining == null) ? DBNull.Value : (object)message.Remaining;
                        cmd.Parameters["@InPunch"].Value = (message.InPunch == null) ? DBNull.Value : (object)message.InPunch;
                        cmd.Parameters["@SentToHost"].Value = (message.SentToHost == DateTime.MinValue) ? DBNull.Value : (object)message.SentToHost;
                        cmd.Parameters["@ClockCreated"].Value = (message.ClockCreated) ? 1 : 0;

                        cmd.ExecuteNonQuery();
                    }
                }
            }

            // all done, clear the backup table
            TruncateTable(this.CustomMessagesBackupTable.Name, connection as SqlCeConnection, transaction as SqlCeTransaction);
        }

        /// <summary>
        /// Deletes records in Punches table by age
        /// </summary>
        public int PurgePunchesByAge(int maxAgeInDays)
        {
            int rowsAffected = 0;
            SqlCeConnection cn = GetDatabaseConnection() as SqlCeConnection;
            // The cutoff is midnight today minus maxAgeInDays. With 30, punches recorded before
            // midnight 30 days back are deleted and that day's punches stay. A negative value
            // moves the cutoff into the future.
            DateTime cutoffDate = DateTime.Today.AddDays(-1 * maxAgeInDays);

            // The date goes in as a parameter, so the device's locale does not matter.
            string queryText = "DELETE FROM Punches WHERE RecordedOn < @cutoffDate";

            // Delete it
            SqlCeCommand cmd = new SqlCeCommand(queryText, cn);
            cmd.Parameters.AddWithValue("@cutoffDate", cutoffDate);
            try
            {
                string querytext = "SELECT COUNT(TransactionID) AS Expr1 FROM Punches WHERE RecordedOn < @cutoffDate";
                int count;
                using (SqlCeCommand countCmd = new SqlCeCommand(querytext, cn))
                {
                    countCmd.Parameters.AddWithValue("@cutoffDate", cutoffDate);
                    count = Convert.ToInt32(countCmd.ExecuteScalar());
                }
                // The delete runs only when the count finds matching punches; otherwise 0 is
                // returned and the table is not touched.
                if (count > 0)
                {
                    rowsAffected = cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                // The delete command is not in a using block, so it is disposed here, after
                // success or error.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return rowsAffected;
        }

        public void ClearGlobalEnvironment()
        {
            m_globalEnvironment = null;
        }

        /// <summary>
        /// Sets SentToHost to the given time on the punch whose GUID matches, with the GUID bound
        /// as a uniqueidentifier. Returns true when at least one row changed and false when no
        /// punch has that GUID.
        /// </summary>
        public bool UpdatePunchSentDate(Guid PunchGuid, DateTime SentDate)
        {
            
            string queryText = "UPDATE Punches SET SentToHost = @sentDate WHERE GUID = @guid";

            SqlCeConnection cn = GetDatabaseConnection() as SqlCeConnection;

            using (SqlCeCommand command = new SqlCeCommand(queryText, cn))
            {
                SqlCeParameter guidParameter = new SqlCeParameter("@guid", SqlDbType.UniqueIdentifier);
                guidParameter.Value = PunchGuid;
                command.Parameters.Add(guidParameter);
                command.Parameters.AddWithValue("@sentDate", SentDate);
                return command.ExecuteNonQuery() > 0;
            }

            }
    }
}

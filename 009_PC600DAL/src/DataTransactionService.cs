/*
 * Runs a device-wide bulk data update as a start, write, finish sequence driven by ProcessCommand.
 * Start locks the device, empties the data caches and opens one connection. When
 * UseDatabaseTransaction is set, it also opens a RepeatableRead transaction that later writes and
 * the final commit share. Unless punches are being erased, Start fills a side table through
 * CreateIDGuidTable, Complete calls UpdatePunchEmployeesFromIDGuidTable on it, and Complete
 * truncates it in either case. Between those calls the WriteTableData overloads replace whole
 * tables by clearing and bulk inserting, raising status text as they go. Complete or Cancel must
 * follow Start, and either one closes the connection and unlocks the device.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PC600.DAL.Tables;
using PC600.Infrastructure;
using System.Data.SqlServerCe;
using System.Data.Common;
using OpenNETCF.IoC;
using PC600.Infrastructure.Services;
using System.Xml.Linq;
using System.Linq;
using PC600.Data;

namespace PC600.DAL
{
    internal class DataTransactionService : IDataTransactionService
    {
        /// <summary>
        /// True from a successful Start until Complete or Cancel finishes. It blocks a second Start
        /// and sends the XML WriteTableData overload to the shared connection.
        /// </summary>
        private bool m_inProcess;
        /// <summary>
        /// Copied from the Start command; when true, both the side-table fill in Start and the
        /// UpdatePunchEmployeesFromIDGuidTable call in Complete are skipped.
        /// </summary>
        private bool m_erasingPunches;
        /// <summary>
        /// Set by any WriteTableData call whose table name is SystemInfo, compared
        /// case-insensitively; Complete then rereads system info and raises SystemInfoChanged. It
        /// is reset only in Start.
        /// </summary>
        private bool m_sysInfoChanged;

        /// <summary>
        /// Opened in Start and closed in Complete or Cancel; every DataProvider call made during
        /// the update receives this pair.
        /// </summary>
        private IDbConnection Connection { get; set; }
        /// <summary>
        /// Assigned only when UseDatabaseTransaction is true at Start.
        /// </summary>
        private IDbTransaction Transaction { get; set; }

        [ServiceDependency]
        private IDataProvider DataProvider { get; set; }

        [ServiceDependency]
        private IDataService DataService { get; set; }

        [EventPublication("event:UpdateRequired")]
        public event EventHandler<OpenNETCF.GenericEventArgs<bool>> UpdateRequiredChanged;

        [EventPublication("event:RequestEnableScreenTimeout")]
        public event EventHandler<OpenNETCF.GenericEventArgs<bool>> EnableScreenTimeout;

        [EventPublication("event:SystemInfoChanged")]
        public event EventHandler<OpenNETCF.GenericEventArgs<PC600.Infrastructure.BusinessEntities.ISystemInfo>> SystemInfoChanged;

        [EventPublication("event:DataSyncStatusChanged")]
        public event EventHandler<OpenNETCF.GenericEventArgs<string>> StatusChanged;

        internal DataTransactionService()
        {
            // Defaults to wrapping an update in a database transaction; when cleared, Start,
            // Complete and Cancel skip begin, commit and rollback.
            UseDatabaseTransaction = true;
        }

        public bool UseDatabaseTransaction { get; set; }

        #region IDataTransactionService Members

        public bool InProcess 
        { 
            get { return m_inProcess; }
            private set { m_inProcess = value; }
        }

        /// <summary>
        /// Any other Action value is ignored. Only Start reads a further field (ErasePunches) from
        /// the command.
        /// </summary>
        public void ProcessCommand(IDataTransactionCommand command)
        {
            switch (command.Action)
            {
                case DataTransactionAction.Start:
                    Start(command.ErasePunches);
                    break;
                case DataTransactionAction.Complete:
                    Complete();
                    break;
                case DataTransactionAction.Cancel:
                    Cancel();
                    break;
            }
        }

        /// <summary>
        /// Both events carry opposite flags: lockdown true raises UpdateRequired(true) and
        /// EnableScreenTimeout(false), and false reverses both.
        /// </summary>
        void LockdownDevice(bool lockdown)
        {
            if (UpdateRequiredChanged != null)
                UpdateRequiredChanged(this, new OpenNETCF.GenericEventArgs<bool>(lockdown));

            if (EnableScreenTimeout != null)
                EnableScreenTimeout(this, new OpenNETCF.GenericEventArgs<bool>(!lockdown));
        }

        private void Start(bool erasePunches)
        {
            // The check runs before InProcess is set, so a rejected Start leaves the running
            // update's connection and transaction untouched.
            if (InProcess)
                throw new ApplicationException("An update is already in progress.");

            InProcess = true;

            LockdownDevice(true);

            m_sysInfoChanged = false;

            // Caches are dropped before tables are rewritten; Complete rebuilds them from the new
            // data.
            DataService.ClearAllCaches();
            GC.Collect();

            Connection = DataProvider.GetDatabaseConnection(true);
            Connection.Open();

            if (UseDatabaseTransaction)
            {
                // Under RepeatableRead, rows read inside the update stay stable until commit or
                // rollback.
                Transaction = Connection.BeginTransaction(IsolationLevel.RepeatableRead);
            }

            m_erasingPunches = erasePunches;
            // The side table is created before any WriteTableData call clears tables, and Complete
            // reads it back.
            if (!m_erasingPunches)
            {
                RaiseStatusChanged("Backing up punches");
                DataProvider.CreateIDGuidTable(Connection, Transaction);
            }
        }

        private void Complete()
        {
            if (!InProcess)
                throw new ApplicationException("No Data Transaction already in progress.");

            if (!m_erasingPunches)
            {
                // associate backups
                RaiseStatusChanged("Associating punches");
                DataProvider.UpdatePunchEmployeesFromIDGuidTable(Connection, Transaction);
            }

            RaiseStatusChanged("Deleting temporary tables");
            // Truncation runs whether or not punches were erased, inside the same connection and
            // transaction.
            DataProvider.TruncateIDGuidTable(Connection, Transaction);

            if (UseDatabaseTransaction)
            {
                // The commit comes before the purge and cache rebuild, so those steps work on
                // committed data outside the update transaction.
                Transaction.Commit();

                // release the transaction
                Transaction.Dispose();
            }

            Connection.Close();
            Connection.Dispose();

            // purge old punches
            var sysInfo = DataService.GetSystemInfo();
            
            // PurgePunchesByAge receives no connection. The punch cache is cleared only when it
            // returns more than zero, and the status text is raised after the purge.
            if (DataProvider.PurgePunchesByAge(sysInfo.MaxPunchAge) > 0)
            {
                RaiseStatusChanged("Purging old punches");
                DataService.ClearPunchesCache();
            }

            // clear the global environment cache
            DataProvider.ClearGlobalEnvironment();

            RaiseStatusChanged("Rebuilding caches");

            DataService.RebuildAllCaches();

            GC.Collect();

            // InProcess is cleared before SystemInfoChanged and the unlock, so handlers of either
            // event find no update in progress.
            InProcess = false;

            if (m_sysInfoChanged)
            {
                var info = DataService.GetSystemInfo();
                RaiseSystemInfoChanged(info);
            }

            LockdownDevice(false);
        }

        private void RaiseSystemInfoChanged(PC600.Infrastructure.BusinessEntities.ISystemInfo info)
        {
            // The delegate is copied before the null check and the call; sender is null here,
            // unlike in LockdownDevice.
            var handler = SystemInfoChanged;
            if (handler == null) return;

            handler(null, new OpenNETCF.GenericEventArgs<PC600.Infrastructure.BusinessEntities.ISystemInfo>(info));
        }

        private void RaiseStatusChanged(string status)
        {
            var handler = StatusChanged;
            if (handler == null) return;

            handler(null, new OpenNETCF.GenericEventArgs<string>(status));
        }

        private void Cancel()
        {
            if (!InProcess)
                throw new ApplicationException("No Data Transaction already in progress.");

            // Only an ObjectDisposedException from Rollback or Dispose is swallowed; any other
            // exception propagates before the connection is closed and before InProcess is
            // cleared.
            if (UseDatabaseTransaction)
            {
                try
                {
                    Transaction.Rollback();
                    Transaction.Dispose();
                }
                catch (ObjectDisposedException) { }
            }

            Connection.Close();
            Connection.Dispose();

            // Here the unlock precedes clearing InProcess, the reverse of the order in Complete.
            LockdownDevice(false);

            InProcess = false;
        }

        public void WriteTableData(string xml, string[] readOnlyFields, bool useTransaction)
        {
            // An XML parse error is thrown here, before any table is touched.
            var doc = XDocument.Parse(xml);
            WriteTableData(doc, readOnlyFields, useTransaction);
        }

        public void WriteTableData(XDocument document, string[] readOnlyFields)
        {
            WriteTableData(document, readOnlyFields, true);
        }

        /// <summary>
        /// The document root must be a table element with a name attribute; that element supplies
        /// both the target table name and the rows passed to BulkInsert.
        /// </summary>
        public void WriteTableData(XDocument document, string[] readOnlyFields, bool useTransaction)
        {
            var table = document.Element("table");
            var tableName = table.Attribute("name").Value;

            if (string.Compare(tableName, "SystemInfo", true) == 0)
                m_sysInfoChanged = true;

            // During an update the shared pair is used. Otherwise, with useTransaction true, the
            // Connection and Transaction properties are passed as they stand. With both false,
            // each call fetches a connection from GetDatabaseConnection() and passes a null
            // transaction.
            if (useTransaction || InProcess)
            {
                RaiseStatusChanged(string.Format("Clearing '{0}'", tableName));
                DataProvider.ClearTable(tableName, Connection, Transaction);

                RaiseStatusChanged(string.Format("Adding items to '{0}'", tableName));
                DataProvider.BulkInsert(tableName, table, readOnlyFields, Connection, Transaction);
            }
            else
            {
                RaiseStatusChanged(string.Format("Clearing '{0}'", tableName));
                DataProvider.ClearTable(tableName, DataProvider.GetDatabaseConnection(), null);

                RaiseStatusChanged(string.Format("Adding items to '{0}'", tableName));
                DataProvider.BulkInsert(tableName, table, readOnlyFields, DataProvider.GetDatabaseConnection(), null);
            }
        }

        public void WriteTableData<TEntity>(string tableName, IEnumerable<TEntity> items)
        {
            WriteTableData<TEntity>(tableName, items, null);
        }

        /// <summary>
        /// Unlike the XML overload, this one always passes the Connection and Transaction
        /// properties, whatever InProcess is. items.Count() enumerates the sequence for the status
        /// text before BulkInsert enumerates it again.
        /// </summary>
        public void WriteTableData<TEntity>(string tableName, IEnumerable<TEntity> items, string[] readOnlyFields)
        {
            if (string.Compare(tableName, "SystemInfo", true) == 0)
                m_sysInfoChanged = true;

            RaiseStatusChanged(string.Format("Clearing '{0}'", tableName));
            DataProvider.ClearTable(tableName, Connection, Transaction);

            RaiseStatusChanged(string.Format("Adding {0} items to '{1}'", items.Count(), tableName));

            DataProvider.BulkInsert(tableName, items, readOnlyFields, Connection, Transaction);
        }
        #endregion
    }
}

/*
 * Keeps the terminal's local data store in step with a remote host store on a timer. The
 * constructor starts a background thread that waits until both stores, the data multiplexer and
 * the connectivity service are registered, builds start, stop and cancel transaction commands, and
 * creates a stopped timer. System-info, navigation and sync-request events set shared flags that
 * the timer callback reads. Each tick checks the connection and the terminal's registration,
 * decides whether to update, and runs HostUpdateProcessor inside a data transaction. The
 * transaction is stopped on success and cancelled on failure. The shutdown event disposes the
 * instance, which disables and disposes the timer.
 */
using System;
using System.Threading;
using NETLogger;
using OpenNETCF;
using OpenNETCF.IoC;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Events;
using PC600.Infrastructure.Logic;
using PC600.Data;

namespace PC600.Infrastructure.Services
{
	public class HostUpdateSync : IDisposable
	{
        /// <summary>
        /// Fallback check interval in milliseconds (30 seconds), used when the local store returns
        /// no system info.
        /// </summary>
        const int UPDATE_CHECK = 30000;

        volatile bool m_shutdown;

        bool m_eventWired;
        /// <summary>
        /// Volatile because event handlers and Initialize write it on their threads while the timer
        /// callback reads it to decide whether to re-arm.
        /// </summary>
        volatile bool m_syncEnabled;
		/// <summary>
		/// Used as both due time and period in milliseconds, taken from the system info's
		/// HostDataCheckInterval.
		/// </summary>
		int m_updateCheckInterval;
        System.Threading.Timer m_syncTimer;
        DateTime m_nextCheckTime;
        bool m_syncFailure;
        /// <summary>
        /// While false, ticks return before any update; the navigation event sets it and an
        /// immediate sync request forces it to true.
        /// </summary>
        bool m_appAllowHostSync = true;
        /// <summary>
        /// Makes a tick skip the host's UpdateRequired query; the callback's finally block clears
        /// it, so it lasts one tick.
        /// </summary>
        bool m_ignoreUpdateCheck;
        /// <summary>
        /// Forces processing without asking the host whether an update is needed; cleared only at
        /// the end of a completed sync.
        /// </summary>
        bool m_hostSyncRequired;
        /// <summary>
        /// Tells Initialize whether a system-info event has already decided the enabled state.
        /// </summary>
        volatile bool m_sysInfoReceived;

        AutoResetEvent m_queueDataReady = new AutoResetEvent(false);

        /// <summary>
        /// Set by WaitForApplicationReady before the timer exists, so the callback can rely on
        /// these three stores.
        /// </summary>
        private IDataService m_localStore;
        private IDataService m_remoteStore;
        private IDataService m_dataMux;

        IDataTransactionCommand m_startCommand;
        IDataTransactionCommand m_stopCommand;
        IDataTransactionCommand m_cancelCommand;

		public HostUpdateSync()
		{
            // Initialize can block for a long time while it polls for services, so it runs here;
            // as a background thread it does not keep the process alive.
            new Thread(Initialize) { IsBackground = true }.Start();
		}

        protected IConnectivityService ConnectivityService
        { get; set; }

        protected ILogService LogService
        { get; set; }

        protected IDataTransactionService DataTransactionService
        { get; set; }

        protected IEntityService EntityService
        { get; set; }

        [EventPublication("event:HostUpdateSyncStarted")]
        public event EventHandler HostUpdateSyncStarted;

        [EventPublication("event:HostUpdateSyncFinished")]
        public event EventHandler HostUpdateSyncFinished;

        [EventPublication("event:HostConnectionError")]
        public event EventHandler HostConnectionError;

        [ServiceDependency]
        public ITimeService TimeService
        { get; set; }

        #region Local Event Handlers

        [EventSubscription("event:Shutdown", ThreadOption.Caller)]
        public void OnShutdown(object sender, EventArgs args)
        {
            this.Dispose();
        }

        [EventSubscription("event:SystemInfoChanged", ThreadOption.Caller)]
        public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
        {
            // A null payload is ignored and leaves every flag unchanged.
            if (sysInfo.Value != null)
            {
                m_sysInfoReceived = true;
                // Sync runs only in web-service communication mode or hosted mode; any other mode
                // disables it and stops the timer.
                if ((sysInfo.Value.CommunicationMode == AppCommunicationMode.Webservice) || (sysInfo.Value.IsHostedMode))
                {
                    SyncEnabled = true;
                }
                else
                {
                    SyncEnabled = false;
                }
                // The timer is rescheduled only when the interval really changes and sync is on,
                // e.g. 30000 to 60000 moves the next tick to 60 s from now; while disabled, the
                // new value applies when sync is enabled again.
                if (m_updateCheckInterval != sysInfo.Value.HostDataCheckInterval)
                {
                    m_updateCheckInterval = sysInfo.Value.HostDataCheckInterval;
                    if (m_syncTimer != null && m_syncEnabled)
                    {
                        m_syncTimer.Change(m_updateCheckInterval, m_updateCheckInterval);
                    }
                }
            }
        }

        /// <summary>
        /// The setter ignores an unchanged value, so repeated identical events do not restart the
        /// timer and push the next tick back.
        /// </summary>
        bool SyncEnabled
        {
            get
            {
                return m_syncEnabled;
            }
            set
            {
                if (m_syncEnabled == value)
                {
                    return;
                }

                HandleSettingSyncTimer(value);
                
                m_syncEnabled = value;
            }
        }

        /// <summary>
        /// Does nothing before Initialize creates the timer; -1 for both arguments is
        /// Timeout.Infinite, which stops the timer.
        /// </summary>
        private void HandleSettingSyncTimer(bool value)
        {
            if (m_syncTimer != null)
            {
                if (value)
                {
                    m_syncTimer.Change(m_updateCheckInterval, m_updateCheckInterval);
                }
                else
                {
                    m_syncTimer.Change(-1, -1);
                }
            }
        }

        #region Host Update Handling

        [EventSubscription("event:HostUpdateAllowedNavigation", ThreadOption.Caller)]
        public void OnHostUpdateAllowedNavigation(object sender, GenericEventArgs<bool> args)
        {
            m_appAllowHostSync = args.Value;
        }

        [EventSubscription("HostSyncImmediate", ThreadOption.Caller)]
        public void OnHostSyncImmediate(object sender, EventArgs e)
        {
            // Besides skipping the remote check for one tick, this leaves host sync allowed until
            // the navigation event changes it again.
            m_ignoreUpdateCheck = m_appAllowHostSync = true;
            // A due time of 0 runs a tick at once, and ticks then continue at the normal interval.
            m_syncTimer.Change(0, m_updateCheckInterval);
        }

        [EventSubscription("event:HostSyncRequired", ThreadOption.Caller)]
        public void OnHostSyncRequired(object sender, EventArgs e)
        {
            // Picked up by the next tick, which then updates whatever the host reports.
            m_hostSyncRequired = true;
        }
        #endregion

        #endregion

        #region IDisposable Members

        public void Dispose()
		{
			m_shutdown = true;
			// Setting this false stops the timer and keeps the callback's finally block from
			// re-arming it.
			this.SyncEnabled = false;
            if (m_syncTimer != null) // not made yet when the shutdown comes before Initialize has run
                m_syncTimer.Dispose();
		}

		#endregion

        private void WaitForApplicationReady()
        {
            // Each pass looks the items up in order and short-circuits, so later items are fetched
            // only once the earlier ones are found; it retries every 5 seconds with no limit.
            while (((m_localStore = RootWorkItem.Items.Get("item:LOCAL_DATA_STORE") as IDataService) == null) ||
                    ((m_remoteStore = RootWorkItem.Items.Get("item:REMOTE_DATA_STORE") as IDataService) == null) ||
                    (m_dataMux = RootWorkItem.Services.Get<IDataService>()) == null ||
                    (ConnectivityService = RootWorkItem.Services.Get<IConnectivityService>()) == null)
            {
                Thread.Sleep(5000);
            }
        }

        private void Initialize()
        {
            WaitForApplicationReady();

            LogService = RootWorkItem.Services.Get<ILogService>();
            DataTransactionService = RootWorkItem.Services.Get<IDataTransactionService>();
            EntityService = RootWorkItem.Services.Get<IEntityService>();

            m_startCommand = EntityService.CreateDataTransactionCommand(DataTransactionAction.StartTransaction, false);
            m_stopCommand = EntityService.CreateDataTransactionCommand(DataTransactionAction.StopTransaction, false);
            m_cancelCommand = EntityService.CreateDataTransactionCommand(DataTransactionAction.CancelTransaction, false);

            ISystemInfo sysInfo = m_localStore.GetSystemInfo();

            // With no stored system info the interval falls back to 30000 ms.
            m_updateCheckInterval = (sysInfo != null) ? sysInfo.HostDataCheckInterval : UPDATE_CHECK;

            //Create the timer
            m_syncTimer = new System.Threading.Timer(new TimerCallback(HostUpdateHandlerProc), null, -1, -1);

            // OnSystemInfoChanged may already have set SyncEnabled while the timer was still null.
            // The setter then returns early on an unchanged value, so the timer has to be started
            // directly here. In the other case setting true starts it, unless system info had
            // left sync disabled.
            if (this.SyncEnabled)
            {
                HandleSettingSyncTimer(true);
            }
            else if (!m_sysInfoReceived)
            {
                this.SyncEnabled = true;
            }
        }

        /// <summary>
        /// Runs on a timer thread. The timer is stopped first so a slow sync cannot overlap the
        /// next tick, and the finally block re-arms it on any path while sync is enabled.
        /// </summary>
        private void HostUpdateHandlerProc(object state)
        {
            NETLogger.NetLogger.Instance.WriteLine(">>> HOST SYNC <<<");
            //Disable the timer until we are done processing the update request
            m_syncTimer.Change(-1, -1);

            NETLogger.NetLogger.Instance.WriteLine( "+HostUpdateHandlerProc");
            // Started fires before the try and Finished fires in finally, so each tick that gets
            // here raises both, even on an early return or an exception.
            HostUpdateSyncStarted.Fire(this, EventArgs.Empty);
            try
            {
                // Read before any update, then handed to HostUpdateProcessor.
                ISystemInfo sysInfo = m_localStore.GetSystemInfo();

                //Check for update through webservice
                if (!m_remoteStore.WCFCanConnect())
                {
                    // Returning from inside the try still runs the finally block, so the timer is
                    // re-armed for the next attempt.
                    HostConnectionError.Fire(this, EventArgs.Empty);
                    return;
                }

                if (!ConnectivityService.IsTerminalInDatabase)
                {
                    // The host is asked about registration only until it is confirmed; the
                    // connectivity service keeps the answer.
                    ConnectivityService.IsTerminalInDatabase = m_remoteStore.DoesTerminalExist();

                    if (ConnectivityService.IsTerminalInDatabase == false)
                    {
                        NETLogger.NetLogger.Instance.WriteLine("Terminal is NOT in Database");
                        return;
                    }
                }

                // Asked on every tick that reaches here; the answer both triggers an update and
                // decides whether recovery runs afterwards.
                bool terminalNeedsRecoveryData = m_remoteStore.NeedRecoverTerminal();

                // Starts true so that a forced sync, or one that skips the UpdateRequired call,
                // passes the check below.
                bool updateRequired = true;
                //Do not proceed with updates if not allowed by UI.
                if (!m_appAllowHostSync || DataTransactionService.InProcess)
                {
                    NETLogger.NetLogger.Instance.WriteLine("IN PROCESS");
                    return;
                }

                bool processUpdate = m_hostSyncRequired;
                NETLogger.NetLogger.Instance.WriteLine("ProcessUpdate: " + processUpdate);

                if (!processUpdate)
                {
                    // The immediate flag wins; otherwise the host's answer decides, then recovery;
                    // e.g. UpdateRequired false with recovery needed still gives true.
                    processUpdate = m_ignoreUpdateCheck ? true : m_remoteStore.UpdateRequired(out updateRequired) ? true : terminalNeedsRecoveryData;

                    // When the host reports that no update is required, the registration flag is
                    // cleared, so the next tick asks the host about registration again.
                    if (!updateRequired)
                    {
                        ConnectivityService.IsTerminalInDatabase = false;
                        return;
                    }
                    
                }

                NETLogger.NetLogger.Instance.WriteLine("ProcessUpdate2: " + processUpdate);
                
                if (processUpdate)
                {

                    // UTC time taken before the transaction starts; it becomes LastSyncDateTime
                    // and is also passed to CompleteSyncOperation.
                    DateTime hostPingTime = DateTime.UtcNow;

                    //Start host communication transaction...
                    DataTransactionService.ProcessCommand(m_startCommand);

                    HostUpdateProcessor hostProcessor = new HostUpdateProcessor(m_remoteStore, m_localStore, DataTransactionService, LogService, m_dataMux);
                    // A false result cancels the started transaction below; a true result stops
                    // it, then runs the follow-up steps.
                    if (hostProcessor.ProcessUpdate(sysInfo, hostPingTime, DateTime.MinValue))
                    {
                        //Host communication was successful, stop transaction...
                        DataTransactionService.ProcessCommand(m_stopCommand);

                        // The version number is sent to the host only while Global.HasSentVersion
                        // is false.
                        if (Global.HasSentVersion == false)
                        {
                            m_remoteStore.UpdateVersionNumber();
                        }

                        if (terminalNeedsRecoveryData)
                        {
                            // Runs after the transaction has stopped; HandleRecovery discards its
                            // exceptions, so the sync bookkeeping below still runs.
                            this.HandleRecovery();
                        }

                        if (m_syncFailure == false)
                        {
                            // Two clocks are recorded: TimeService time as LastWCFUpdate and the
                            // UTC ping time as LastSyncDateTime; both are sent to the host.
                            DateTime pingtime = this.TimeService.CurrentTime;

                            ConnectivityService.LastWCFUpdate = pingtime;

                            ISystemInfo updatedSysInfo = m_localStore.GetSystemInfo();
                            updatedSysInfo.LastSyncDateTime = hostPingTime;
                            m_localStore.UpdateSystemInfo(updatedSysInfo, false);
                            m_remoteStore.CompleteSyncOperation(pingtime, hostPingTime);
                            m_hostSyncRequired = false;
                        }

                        //Cleanup the messy memory foot print
                        GC.Collect();

                    }
                    else
                    {
                        //Host processing was not successful, cancel transaction...
                        DataTransactionService.ProcessCommand(m_cancelCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the trace log and to the comm log zone, and the
                // error event is raised before the finally block runs.
                NETLogger.NetLogger.Instance.WriteLine("Exception: " + ex.ToString());
                LogService.Log(LogZone.Comm, ex);
                HostConnectionError.Fire(this, EventArgs.Empty);
            }
            finally
            {
                m_ignoreUpdateCheck = false;

                // The callback can overlap Dispose, and Change on a disposed timer throws
                // ObjectDisposedException, which is ignored here.
                try
                {
                    //Restart the timer...
                    if (m_syncEnabled)
                        m_syncTimer.Change(m_updateCheckInterval, m_updateCheckInterval);
                }
                catch (ObjectDisposedException)
                {
                }

                NETLogger.NetLogger.Instance.WriteLine("Complete ");
                HostUpdateSyncFinished.Fire(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Asks the data multiplexer to recover the terminal; any exception is discarded, so it
        /// never ends the tick.
        /// </summary>
        private void HandleRecovery()
        {
            try
            {
                m_dataMux.RecoverTerminal();
            }
            catch (Exception ex)
            {
            }
        }

    }
}

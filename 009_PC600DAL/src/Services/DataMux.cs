/*
 * Routes each data request for the terminal to one of two stores taken from the root work item: a
 * local store or a remote store. The choice depends on the connection mode, the last known
 * connection state and the operation. Most reads and writes go straight to the local store. A
 * smaller set in LiveSync mode runs the remote call on a background thread and waits on an
 * AutoResetEvent up to RemoteTimeout, falling back to the local store on timeout or when the state
 * is no longer Connected. System info writes are cached and saved by a one-shot timer, so a burst
 * of updates is merged into one save. Mode, state and terminal-presence changes raise events and
 * clear the local caches, and network events restart the discovery service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using PC600.Utility;
using System.Net.Sockets;
using System.Diagnostics;
using System.Net;
using System.Threading;
using OpenNETCF;
using OpenNETCF.Net;
using OpenNETCF.IoC;
using System.Data;
using PC600.Infrastructure.BusinessEntities;
using PC600.Padarn;
using Microsoft.Win32;
using OpenNETCF.Schedule;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Text.RegularExpressions;
using ConnectionState = PC600.Infrastructure.Constants.ConnectionState;

namespace PC600.DAL.Services
{
    /// <summary>
    /// A data management service that routes requests to the correct data source
    /// based on connection mode, connection state, and data operation
    /// </summary>
    public class DataMux : IDataService, IConnectivityService
    {
        #region UDP constants
        private const int UDP_RX_PORT = 9000;
        private const int UDP_TX_PORT = 9001;
        #endregion

        #region other private members

        /// <summary>
        /// The time in ms to wait for the DataService to respond before timing out
        /// </summary>
        private int m_wcfTimeout = REMOTE_TIMEOUT_MS;
        /// <summary>
        /// Default wait in ms for remote calls, replaced in the constructor by the stored system
        /// info timeouts; RestartUdpListener also uses it as the pause between stopping and
        /// starting discovery.
        /// </summary>
        private const int REMOTE_TIMEOUT_MS = 5000;
        /// <summary>
        /// Longer wait used only by GetEmployeeList, where the remote store returns the whole
        /// employee list rather than a single record.
        /// </summary>
        private const int REMOTE_EMPLOYEELIST_TIMEOUT_MS = 30000;
        /// <summary>
        /// Wait that RemoteTimeout returns while m_hostUpdateSyncRunning is true, that is, while a
        /// host update sync is running.
        /// </summary>
        private const int UPDATE_TIMEOUT_MS = 30000;
        /// <summary>
        /// Delay in ms before a queued system info change is written by SaveSystemInfo; each
        /// UpdateSystemInfo call inside this window pushes the save back again.
        /// </summary>
        private const int DefaultSystemInfoSavePeriod = 5000;

        /// <summary>
        /// When true, the constructor registers a MockDataService as the remote store on a pool
        /// thread instead of looking one up.
        /// </summary>
        private bool m_mockWCF;

        /// <summary>
        /// Our data access to the local SQL CE store
        /// </summary>
        private IDataService m_localStore;
        /// <summary>
        /// Our data access to the remote web service route
        /// </summary>
        private IDataService m_remoteStore;

        private IEntityService m_entityService;

        /// <summary>
        /// Serializes Start and Stop of the discovery service; RestartUdpListener takes it with
        /// TryEnter, so a restart request that arrives while another holds the lock is dropped
        /// rather than queued.
        /// </summary>
        private object m_udpSyncRoot = new object();

        /// <summary>
        /// Starts as Standalone; the constructor then loads the stored mode, and the setter acts
        /// and raises ConnectionModeChanged only on a real change.
        /// </summary>
        private ConnectionMode m_currentMode = ConnectionMode.Standalone;
        /// <summary>
        /// Shared by every LiveSync path: most remote calls accept a remote result only if this is
        /// still Connected after the wait, and several paths lower it to Idle when the wait fails.
        /// </summary>
        private ConnectionState m_lastKnownState;
        private bool m_isTerminalInDb;
        /// <summary>
        /// Single-entry cache of the last realtime inquiry, keyed by the employee's numeric ID; a
        /// lookup for another ID discards it, and a background thread sets it to null 30 seconds
        /// after it is stored.
        /// </summary>
        private KeyValuePair<int, RealtimeEmployeeInquiry>? m_cachedRealtimeEmployeeInquiry;

        private DiscoveryService m_discoveryService = new DiscoveryService();

        /// <summary>
        /// One-shot timer that runs SaveSystemInfo; the save disposes it and sets it to null, so
        /// the next UpdateSystemInfo creates a fresh one.
        /// </summary>
        private Timer m_systemInfoChangedTimer;
        /// <summary>
        /// The latest system info passed to UpdateSystemInfo or UpdateSystemInfoNow; a later call
        /// replaces it before the timer fires, so only the last one of a burst is written.
        /// </summary>
        private ISystemInfo m_siCache;
        /// <summary>
        /// Lock that SaveSystemInfo takes around the remote and local writes of the cached system
        /// info.
        /// </summary>
        private object m_siSycRoot = new object();

        #endregion

        #region constructor

        /// <summary>
        /// The local store must already be registered under its item name, because the constructor
        /// reads system info from it straight away. The remote store may be absent;
        /// CheckRemoteStore keeps a null result and retries on later reads of ConnectionMode.
        /// </summary>
        [InjectionConstructor]
        public DataMux([ServiceDependency]IDeviceService deviceService)
        {
            IsInitialSync = false;
            // attempt to connect to our data sources
            m_localStore = RootWorkItem.Items.Get("item:LOCAL_DATA_STORE") as IDataService;
            // our remote store may or may not be present - don't throw if we can't find it

            m_entityService = RootWorkItem.Services.Get<IEntityService>();
            LogService = RootWorkItem.Services.Get<ILogService>();

            // May be null; SynchronizeDatabaseAndDeviceIPs checks for that before asking for
            // network details.
            DeviceService = deviceService;
            if(m_mockWCF)
            {
                // we're mocking WCF comms. To avoid timing issues in initializtion, do this on
                // a background thread
                ThreadPool.QueueUserWorkItem((a) =>
                {
                    // The pool thread pauses before registering the mock so construction can
                    // finish; until then m_remoteStore stays null and is filled by a later
                    // CheckRemoteStore.
                    Thread.Sleep(1000); // just to give the UI time to spin up

                    var target = new MockDataService();

                    RootWorkItem.Items.Add(target, "item:REMOTE_DATA_STORE");
                });
            }
            else
            {
                // Only looks the remote store up; a missing store is not an error here.
                CheckRemoteStore();
            }

            // With no stored system info the timeout keeps its 5000 ms default, and the mode set
            // next falls back to Standalone.
            if (m_localStore.GetSystemInfo() != null)
            {
                // The remote wait becomes the sum of the two stored timeouts. For example,
                // HostTimeout 3000 plus IsAvailableTimeout 2000 gives 5000 ms, which RemoteTimeout
                // returns unless a host update sync is running.
                m_wcfTimeout = m_localStore.GetSystemInfo().HostTimeout + m_localStore.GetSystemInfo().IsAvailableTimeout;
            }
            
            // retrieve communcations mode
            this.ConnectionMode = m_localStore.GetSystemInfo() != null ? (ConnectionMode)m_localStore.GetSystemInfo().CommunicationMode : ConnectionMode.Standalone;
            // Discovery starts on its own background thread because EnvironmentConfiguration
            // blocks the caller, polling once a second, until the configuration service is
            // registered and returns a configuration.
            new Thread(() =>
            {
                StartUdpListener();
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Finalizer that stops the discovery service when the mux is collected.
        /// </summary>
        ~DataMux()
        {
            StopUdpListener();
        }

        /// <summary>
        /// Set to false by the constructor; this class only stores the value for its callers.
        /// </summary>
        public bool IsInitialSync { get; set; }

        /// <summary>
        /// Copies the IP address of the device's current network interface into the stored system
        /// info. It writes only when the text differs, so an unchanged address causes no store
        /// write. The write goes directly to the local store, bypassing the delayed save used by
        /// UpdateSystemInfo.
        /// </summary>
        public void SynchronizeDatabaseAndDeviceIPs()
        {
            ISystemInfo info = this.GetSystemInfo();

            //Make sure database IP address is always in sync with the device
            if (DeviceService != null)
            {
                // Asks the device service which NIC is current and reads its details; without a
                // device service the method does nothing.
                NetworkInformation netInfo = this.DeviceService.GetNetworkInfoByNIC(
                    this.DeviceService.GetCurrentNIC());

                string ipAddress = netInfo.ip.ToString();

                if (ipAddress != info.IPAddress)
                {
                    info.IPAddress = ipAddress;
                    m_localStore.UpdateSystemInfo(info);
                }
            }
        }
        
        /// <summary>
        /// Runs on the publisher's thread, so the publisher is held for the whole restart,
        /// including its pause.
        /// </summary>
        [EventSubscription("event:WiFiEnabledStateChanged", ThreadOption.Caller)]
        public void OnWiFiEnabledStateChanged(object sender, EventArgs args)
        {
            RestartUdpListener();
        }
        
        [EventSubscription("event:IPAddressChanged", ThreadOption.Caller)]
        public void OnIPAddressChanged(object sender, GenericEventArgs<IPAddress> address)
        {
            // IPAddress.Any and IPAddress.None mean there is no usable address, so discovery is
            // not restarted for them; any other new address restarts it.
            if(address.Value.Equals(IPAddress.Any) || address.Value.Equals(IPAddress.None)) return;

            RestartUdpListener();
        }

        [EventSubscription("event:SubnetChanged", ThreadOption.Caller)]
        public void OnSubnetChanged(object sender, GenericEventArgs<IPAddress> subnet)
        {
            // Same filter as OnIPAddressChanged, applied to the new subnet mask.
            if (subnet.Value.Equals(IPAddress.Any) || subnet.Value.Equals(IPAddress.None)) return;

            RestartUdpListener();
        }

        private IEnvironmentConfiguration m_environmentConfig = null;

        /// <summary>
        /// Loads the environment configuration once. The loop sleeps one second before each attempt
        /// and continues while the configuration service is missing or returns null, so the first
        /// caller blocks until a configuration exists. Later calls return the stored value at once.
        /// </summary>
        private IEnvironmentConfiguration EnvironmentConfiguration
        {
            get
            {
                while(m_environmentConfig == null)
                {
                    Thread.Sleep(1000);
                    var configService = RootWorkItem.Services.Get<IConfigurationService>();
                    if(configService == null) continue;
                    m_environmentConfig = configService.GetEnvironmentConfiguration();
                }
                return m_environmentConfig;
            }
        }

        private void RestartUdpListener()
        {
            // When discovery is disabled in the environment configuration, the discovery service
            // is not touched.
            if(!EnvironmentConfiguration.AllowDiscovery) return;

            // TryEnter returns false at once if another thread holds the lock, so concurrent
            // restart requests collapse into the one already running.
            if(!Monitor.TryEnter(m_udpSyncRoot)) return;

            try
            {
                m_discoveryService.Stop();
                // The lock is held for REMOTE_TIMEOUT_MS between stop and start; restart requests
                // in that window are skipped by the TryEnter above.
                Thread.Sleep(REMOTE_TIMEOUT_MS);
                m_discoveryService.Start();
            }
            finally
            {
                Monitor.Exit(m_udpSyncRoot);
            }
        }

        /// <summary>
        /// Waits for the lock, unlike RestartUdpListener, and swallows a failed start so the
        /// constructor's background thread does not end with an unhandled exception;
        /// StopUdpListener lets errors from Stop propagate.
        /// </summary>
        private void StartUdpListener()
        {
            if(!EnvironmentConfiguration.AllowDiscovery) return;

            lock (m_udpSyncRoot)
            {
                try
                {
                    m_discoveryService.Start();
                }
                catch (Exception) { }
            }
        }

        private void StopUdpListener()
        {
            if(!EnvironmentConfiguration.AllowDiscovery) return;

            lock (m_udpSyncRoot)
            {
                m_discoveryService.Stop();
            }
        }
        #endregion

        #region utility properties

        /// <summary>
        /// A handle to the logging service
        /// </summary>
        private ILogService LogService { get; set; }
        /// <summary>
        /// A handle to the device service
        /// </summary>
        private IDeviceService DeviceService { get; set; }

        /// <summary>
        /// Injected by the container; EmployeeCanPunch, AddEmployeeBenefits and AddWorkedHour read
        /// the current time from it.
        /// </summary>
        [ServiceDependency]
        private ITimeService TimeService { get; set; }

        /// <summary>
        /// The timeout to use for remote calls
        /// </summary>
        private int RemoteTimeout { get { return m_hostUpdateSyncRunning ? UPDATE_TIMEOUT_MS : m_wcfTimeout; } }
        #endregion

        #region default send/receive implementations

        #region mode management

        /// <summary>
        /// Gets/sets the current data operation mode
        /// </summary>
        public ConnectionMode ConnectionMode
        {
            // Each read also retries the remote store lookup, so a remote store registered after
            // construction is picked up at the next routing decision; nearly every routed call
            // reads this property.
            get
            {
                CheckRemoteStore();
                return m_currentMode;
            }
            // On a real change the state first becomes Disconnected, which clears the local
            // caches, and Standalone then moves it to Idle. The new mode is stored only after
            // that. For example, LiveSync to Standalone raises up to two state events,
            // Disconnected then Idle, and one mode event.
            set
            {
                // avoid wasting work
                if (m_currentMode == value) return;

                // default to disconnected if we switch mode
                ConnectionState = ConnectionState.Disconnected;

                CheckRemoteStore();

                if (value == ConnectionMode.Standalone)
                {
                    ConnectionState = ConnectionState.Idle;
                }

                m_currentMode = value;
                RaiseConnectionModeChanged(m_currentMode);
            }
        }

        #endregion

        #region connection management

        /// <summary>
        /// Counts transitions out of Connected; it is incremented only in the ConnectionState
        /// setter.
        /// </summary>
        public int DisconnectCount { get; private set; }

        /// <summary>
        /// Gets/sets the current connection state
        /// </summary>
        public ConnectionState ConnectionState
        {
            get
            {
                return m_lastKnownState;
            }
            // A repeat of the current value is ignored. Leaving Connected increments
            // DisconnectCount: Connected to Idle adds one, while Idle to Disconnected adds none.
            // Each real change raises ConnectionStateChanged and then clears all local caches, so
            // subscribers run before the caches are emptied.
            set
            {
                if (m_lastKnownState == value) return;

                // clear the cache because we're either going to be using the remote data 
                // store, or we're going to be pulling new data from it
                if (m_lastKnownState == ConnectionState.Connected)
                {
                    DisconnectCount++;
                }
                m_lastKnownState = value;
                RaiseConnectionStateChanged(m_lastKnownState);

                m_localStore.ClearAllCaches();
            }
        }

        /// <summary>
        /// Like ConnectionState, a real change raises TerminalInDbChanged and then clears all local
        /// caches; setting the same value does nothing.
        /// </summary>
        public bool IsTerminalInDatabase
        {
            get
            {
                return m_isTerminalInDb;
            }
            set
            {
                if (m_isTerminalInDb == value) return;

                m_isTerminalInDb = value;
                RaiseTerminalInDbChanged(m_isTerminalInDb);
                m_localStore.ClearAllCaches();
            }
        }

        /// <summary>
        /// Gets/sets the host IP address stored in the system info
        /// </summary>
        public IPAddress HostIP
        {
            get
            {
                IPAddress hostIP = null;
                ISystemInfo info = GetSystemInfo();
                if (IsValidIPv4(info.HostIPAddress))
                {
                    hostIP = IPAddress.Parse(info.HostIPAddress);
                }
                return hostIP;
            }
            // IPAddress.None is ignored. Other addresses go through UpdateSystemInfo, so they are
            // saved after the delay rather than at once, and any exception is swallowed.
            set
            {
                try
                {
                    if (value != IPAddress.None)
                    {
                        ISystemInfo info = GetSystemInfo();
                        info.HostIPAddress = value.ToString();
                        UpdateSystemInfo(info);
                    }
                }
                catch { }
            }
        }

        public void FlushIPProperties()
        {
        }

        public event EventHandler<GenericEventArgs<ConnectionMode>> ConnectionModeChanged;
        public event EventHandler<GenericEventArgs<ConnectionState>> ConnectionStateChanged;
        public event EventHandler<GenericEventArgs<bool>> TerminalInDbChanged;

        /// <summary>
        /// For LiveSync, a background thread calls WCFCanConnect when the mode changes; its result
        /// is not kept here. Subscribers then run on the thread that changed the mode.
        /// </summary>
        private void RaiseConnectionModeChanged(ConnectionMode newMode)
        {
            if (newMode == ConnectionMode.LiveSync)
            {
                new Thread(() =>
                {
                    WCFCanConnect();
                }) { IsBackground = true }.Start();
            }

            // Copying the delegate to a local means the null check and the call use the same
            // delegate even if a subscriber detaches in between.
            var handler = ConnectionModeChanged;
            if (handler == null) return;
            handler(this, new GenericEventArgs<ConnectionMode>(newMode));
        }

        private void RaiseConnectionStateChanged(ConnectionState newState)
        {
            var handler = ConnectionStateChanged;
            if (handler == null) return;
            handler(this, new GenericEventArgs<ConnectionState>(newState));
        }

        private void RaiseTerminalInDbChanged(bool newState)
        {
            var handler = TerminalInDbChanged;
            if (handler == null) return;
            handler(this, new GenericEventArgs<bool>(newState));
        }

        /// <summary>
        /// Set and cleared by UpdateRequiredEndHandler. While true, RemoteTimeout uses
        /// UPDATE_TIMEOUT_MS, and GetDatabaseServerDateTime returns DateTime.MinValue without
        /// calling the remote store.
        /// </summary>
        private bool m_hostUpdateSyncRunning = false;

        /// <summary>
        /// Handled on the UI thread; true in the event args marks a host update starting and false
        /// marks it finished.
        /// </summary>
        [EventSubscription("event:UpdateRequired", ThreadOption.UserInterface)]
        public void UpdateRequiredEndHandler(object sender, GenericEventArgs<bool> updateStarting)
        {
            if (updateStarting.Value)
            {
                m_hostUpdateSyncRunning = true;
            }
            else
            {
                m_hostUpdateSyncRunning = false;
            }
        }

        #endregion

        #region punch management

        /// <summary>
        /// Returns all the punches in the local store
        /// </summary>
        public IPunch[] GetAllPunches()
        {
            // Punch lists are read only from the local store, in every mode.
            return m_localStore.GetAllPunches();
        }

        /// <summary>
        /// Returns all the punches in the local store that don't have a sent date populated
        /// </summary>
        public IPunch[] GetPendingPunches()
        {
            return m_localStore.GetPendingPunches();
        }

        #endregion

        #region terminal recovery

        /// <summary>
        /// Asks only the remote store, on the caller's thread, so the remote store must have been
        /// found by CheckRemoteStore before this is called.
        /// </summary>
        public bool NeedRecoverTerminal()
        {
            return m_remoteStore.NeedRecoverTerminal();
        }

        /// <summary>
        /// Sends every locally held punch to the remote store's recovery on a background thread and
        /// returns at once; any exception on that thread is swallowed, so the caller gets neither
        /// result nor error.
        /// </summary>
        public void RecoverTerminal()
        {
            new Thread(() =>
            {
                try { RecoverTerminal(m_localStore.GetAllPunches()); }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Synchronous form run by the background thread above; the caller supplies the punches.
        /// </summary>
        public void RecoverTerminal(IPunch[] AllPunches)
        {
            m_remoteStore.RecoverTerminal(AllPunches);
        }
        #endregion

        #region System Info Data Accessors
        /// <summary>
        /// Returns a SystemInfo object with key/value pairs from the SystemInfo table
        /// </summary>
        public ISystemInfo GetSystemInfo()
        {
            // System info is always read from the local store, whatever the mode.
            return m_localStore.GetSystemInfo();
        }

        /// <summary>
        /// PullFromDB is passed to the local store unchanged.
        /// </summary>
        public ISystemInfo GetSystemInfo(bool PullFromDB)
        {
            return m_localStore.GetSystemInfo(PullFromDB);
        }

        #endregion

        #region Employee Data Accessors
        /// <summary>
        /// Returns an array of employee objects.  If we're not in database mode, the array will be null.
        /// </summary>
        public IEmployee[] GetEmployeeList()
        {
            IEmployee[] retVal = null;
            bool remoteFailed = false;
            // The remote store is asked only in LiveSync after a successful connection probe, on a
            // background thread with the longer REMOTE_EMPLOYEELIST_TIMEOUT_MS wait. The remote
            // list is returned only if the wait ends in time, the state is still Connected and the
            // call did not fail. Every other outcome reads the local list.
            if (ConnectionMode == ConnectionMode.LiveSync && WCFCanConnect())
            {
                AutoResetEvent are = new AutoResetEvent(false);

                // try the remote store
                new Thread(() =>
                {
                    try
                    {
                        // A missing remote store counts as a failure, so the method falls through
                        // to the local list instead of returning the empty array.
                        if (m_remoteStore == null)
                        {
                            remoteFailed = true;
                            retVal = new IEmployee[] { };
                        }
                        else
                            retVal = m_remoteStore.GetEmployeeList();
                    }
                    catch
                    {
                        remoteFailed = true;
                    }

                    are.Set();
                }) { IsBackground = true }.Start();

                // WaitOne returns false on timeout; the state is read after the wait because
                // another thread may have changed it while this one was blocked.
                if (are.WaitOne(REMOTE_EMPLOYEELIST_TIMEOUT_MS, false) && ConnectionState == ConnectionState.Connected)
                {
                    if (!remoteFailed) return retVal;
                }
                else
                {
                    // A failed wait or a lost connection lowers the state to Idle, which raises
                    // ConnectionStateChanged and clears the local caches before the local list is
                    // read below. A wait that succeeds while Connected but with remoteFailed set
                    // skips this branch and leaves the state alone.
                    ConnectionState = ConnectionState.Idle;
                    if (ConnectionState == ConnectionState.Connected)
                    {
                        LogService.Log(LogZone.WCF, "GetEmployeeList took too long to complete");
                    }
                }
            }

            retVal = m_localStore.GetEmployeeList();
            return retVal;
        }

        /// <summary>
        /// Gets an employee by a specific PIN.
        /// </summary>
        public IEmployee[] GetEmployeeByPIN(string pin)
        {
            return GetEmployeeByPIN(pin, false);
        }

        /// <summary>
        /// With tryRemote in LiveSync, the remote store is called directly on the caller's thread
        /// with no timeout, and its result is kept only if the state is Connected afterwards.
        /// Without tryRemote, or outside LiveSync, only the local store answers.
        /// </summary>
        public IEmployee[] GetEmployeeByPIN(string pin, bool tryRemote)
        {
            IEmployee[] retVal = null;

            if (ConnectionMode == ConnectionMode.LiveSync)
            {
                if (tryRemote)
                {
                    // This remote call has no try block, so an exception from it reaches the
                    // caller.
                    retVal = m_remoteStore.GetEmployeeByPIN(pin);
                    if (ConnectionState == ConnectionState.Connected)
                        return retVal;
                }
            }

            return m_localStore.GetEmployeeByPIN(pin);
        }

        /// <summary>
        /// Gets an employee by a specific badge number
        /// </summary>
        public IEmployee[] GetEmployeeByBadgeNumber(string badge)
        {
            return GetEmployeeByBadgeNumber(badge, false);
        }

        /// <summary>
        /// Gets an employee by a specific badge number
        /// </summary>
        public IEmployee[] GetEmployeeByBadgeNumber(string badge, bool tryRemote)
        {
            IEmployee[] retVal = null;

            // Same routing as GetEmployeeByPIN: a direct remote call only when LiveSync and
            // tryRemote are both set, and its result is kept only while Connected.
            if (ConnectionMode == ConnectionMode.LiveSync)
            {
                if (tryRemote)
                {
                    retVal = m_remoteStore.GetEmployeeByBadgeNumber(badge);
                    if (ConnectionState == ConnectionState.Connected)
                        return retVal;
                }
            }
            
            return m_localStore.GetEmployeeByBadgeNumber(badge);
        }

        /// <summary>
        /// Gets an employee by their unique identifier.
        /// </summary>
        public IEmployee GetEmployeeByID(EntityIdentifier id)
        {
            // In LiveSync the remote lookup runs on a background thread. Its result is returned if
            // the wait ends within RemoteTimeout and the state is still Connected; a remote
            // exception is logged and leaves retVal null, which is then returned under those same
            // conditions. Unlike GetEmployeeList, there is no connection probe first and no state
            // change on timeout.
            IEmployee retVal = null;
            if (ConnectionMode == ConnectionMode.LiveSync)
            {
                AutoResetEvent are = new AutoResetEvent(false);

                new Thread(() =>
                {
                    try
                    {
                        retVal = m_remoteStore.GetEmployeeByID(id);
                    }
                    catch (Exception ex)
                    {
                        LogService.Log(LogZone.WCF, ex.Message);
                    }
                    are.Set();
                }) { IsBackground = true }.Start();

                // An answer that arrives after the timeout is still written to retVal by the
                // background thread, but by then this method has moved on to the local store.
                if (are.WaitOne(RemoteTimeout, false) && ConnectionState == ConnectionState.Connected)
                {
                    return retVal;
                }
            }

            return m_localStore.GetEmployeeByID(id);
        }
        #endregion

        #region Punch Data Accessors
        /// <summary>
        /// Gets a punch by employee and punch date
        /// </summary>
        public IPunch[] GetPunchesByIDAndDate(EntityIdentifier id, DateTime selectedDate)
        {
            IPunch[] punchList = null;
            bool remoteFailed = false;
            // Unlike GetEmployeeByID, a remote exception sets remoteFailed, and that also sends
            // the request to the local store.
            if (ConnectionMode == ConnectionMode.LiveSync)
            {
                AutoResetEvent are = new AutoResetEvent(false);

                new Thread(() =>
                {
                    try
                    {
                        punchList = m_remoteStore.GetPunchesByIDAndDate(id, selectedDate);
                    }
                    catch
                    {
                        remoteFailed = true;
                    }
                    are.Set();
                }) { IsBackground = true }.Start();

                // The remote list is accepted only when all three conditions hold: the wait
                // finished within RemoteTimeout, the state is still Connected, and the remote call
                // did not throw. The state is not lowered to Idle when they fail.
                if (are.WaitOne(RemoteTimeout, false) && ConnectionState == ConnectionState.Connected && !remoteFailed)
                {
                    return punchList;
                }
            }
            return m_localStore.GetPunchesByIDAndDate(id, selectedDate);
        }

        /// <summary>
        /// This overload is not served by the mux; every call throws NotSupportedException.
        /// </summary>
        public IPunch GetPunchByTransactionId(int transactionId)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Message Data Accessors
        /// <summary>
        /// Gets an array of the message ranges by environment ID
        /// </summary>
        public IMessageRange[] GetMessageRangesByEnvironmentID(int environmentId)
        {
            return m_localStore.GetMessageRangesByEnvironmentID(environmentId);
        }
        #endregion

        #region Audio Cue Data Accessors
        /// <summary>
        /// Returns the array of audio cues from the database
        /// </summary>
        /// <returns></returns>
        public IAudioCue[] GetAudioCues()
        {
            return m_localStore.GetAudioCues();
        }
        #endregion 

        #region Message List Data Accessors
        /// <summary>
        /// Gets an array of all messages
        /// </summary>
        public IMessage[] GetMessageList()
        {
            return m_localStore.GetMessageList();
        }
        #endregion

        #region Transaction Type Data Accessors
        /// <summary>
        /// Gets the transaction type by ID
        /// </summary>
        public ITransactionType GetTransactionTypeByID(int id)
        {
            return m_localStore.GetTransactionTypeByID(id);
        }
        #endregion

        #region Custom Message Data Accessors
        /// <summary>
        /// Gets the custom messages by id
        /// </summary>
        public ICustomMessage[] GetCustomMessagesByID(EntityIdentifier id, bool hostCreatedOnly, ICustomMessage[] clockCreated)
        {
            return m_localStore.GetCustomMessagesByID(id, hostCreatedOnly, clockCreated);
        }
        #endregion

        #region Employee Type Data Accessors
        /// <summary>
        /// Gets an employee type based on the passed ID
        /// </summary>
        public IEmployeeType[] GetEmployeeTypesByID(int employeeTypeId)
        {
            return m_localStore.GetEmployeeTypesByID(employeeTypeId);
        }
        #endregion

        #region Department Data Accessors
        /// <summary>
        /// Gets a department matching the specified ID
        /// </summary>
        public IDepartment[] GetDepartmentsByID(int departmentId)
        {
            return m_localStore.GetDepartmentsByID(departmentId);
        }
        #endregion

        #region Audio Cues Data Accessors
        /// <summary>
        /// Gets an audio cue by a specific ID
        /// </summary>
        public IAudioCue GetAudioCueByID(int id)
        {
            return this.m_localStore.GetAudioCueByID(id);
        }
        #endregion

        #region Benefit Data Accessors
        /// <summary>
        /// Gets a benefit matching the specified ID
        /// </summary>
        public IBenefit[] GetBenefitsByID(int benefitID)
        {
            return m_localStore.GetBenefitsByID(benefitID);
        }
        #endregion

        #region Company Data Accessors
        public ICompany GetCompany()
        {
            ICompany retVal = null;
            // Same remote-first pattern as GetEmployeeByID: remote exceptions are logged, the
            // state is left unchanged on timeout, and the local store answers otherwise.
            if (ConnectionMode == ConnectionMode.LiveSync)
            {
                AutoResetEvent are = new AutoResetEvent(false);

                new Thread(() =>
                {
                    try
                    {
                        retVal = m_remoteStore.GetCompany();
                    }
                    catch (Exception ex)
                    {
                        LogService.Log(LogZone.WCF, ex.Message);
                    }
                    are.Set();
                }) { IsBackground = true }.Start();

                if (are.WaitOne(RemoteTimeout, false) && ConnectionState == ConnectionState.Connected)
                {
                    return retVal;
                }
            }

            return retVal = this.m_localStore.GetCompany();
        }
        #endregion

        #region Employee Benefit Data Accessors
        /// <summary>
        /// Gets a user's Employee Benefit Information
        /// </summary>
        public IEmployeeBenefit[] GetEmployeeBenefitsByID(EntityIdentifier id, RealtimeEmployeeInquiry realTimeInfo)
        {
            // In LiveSync, an inquiry with a non-zero ID supplies the benefits it already carries,
            // with no store lookup; an inquiry with ID 0, or any other mode, reads the local
            // store.
            if (realTimeInfo.ID.ID != 0 && ConnectionMode == ConnectionMode.LiveSync)
            {
                return realTimeInfo.EmployeeBenefits;
            }

            return m_localStore.GetEmployeeBenefitsByID(id);
        }
        #endregion

        #region Event Log Accessors
        public IEventLogItem[] GetEventLogItems()
        {
            return m_localStore.GetEventLogItems();
        }
        #endregion

        #region Obsolete Item Access
        /// <summary>
        /// The int-keyed overloads in this region all read only the local store.
        /// </summary>
        public IEmployee GetEmployeeByID(int id)
        {
            return m_localStore.GetEmployeeByID(id);
        }

        public IAudioCue[] GetAudioCuesByID(int id)
        {
            return m_localStore.GetAudioCuesByID(id);
        }

        public IPunch[] GetPunchesByID(EntityIdentifier id)
        {
            return m_localStore.GetPunchesByID(id);
        }

        public IPunch[] GetPunchesByID(int id)
        {
            return m_localStore.GetPunchesByID(id);
        }

        public ILockout[] GetLockoutsByIDAndDay(EntityIdentifier id, DateTime date, bool ignoreDate)
        {
            return m_localStore.GetLockoutsByIDAndDay(id, date, ignoreDate);
        }

        #region Supervisor Data Accessors
        #region SupervisedEmployees
        public Guid[] GetSupervisedEmployees(Guid SupervisorId)
        {
            return m_localStore.GetSupervisedEmployees(SupervisorId);
        }

        public ISupervisedEmployee[] GetAllSupervisedEmployees()
        {
            return m_localStore.GetAllSupervisedEmployees();
        }
        #endregion

        #region SupervisorOverride
        public ISupervisorOverride[] GetSupervisorOverrides()
        {
            return m_localStore.GetSupervisorOverrides();
        }

        #region SupervisorOverrideCode
        public ISupervisorOverrideCode[] GetSupervisorOverrideCodesByID(EntityIdentifier id)
        {
            return m_localStore.GetSupervisorOverrideCodesByID(id);
        }

        public ISupervisorOverrideCode[] GetSupervisorOverrideCodesByID(int id)
        {
            return m_localStore.GetSupervisorOverrideCodesByID(id);
        }
        #endregion
        #endregion
        #endregion
        #region Tip Data Accessors
        public ITip[] GetTipsByID(EntityIdentifier id)
        {
            return m_localStore.GetTipsByID(id);
        }
        #endregion

        #region WorkedHours Data Accessors
        public IWorkedHours GetWorkedHoursByID(EntityIdentifier id)
        {
            return m_localStore.GetWorkedHoursByID(id);
        }
        #endregion

        #region FingerprintTemplate Data Accessors
        /// <summary>
        /// Gets the fingerprint template for the selected employee
        /// </summary>
        public IFingerprintTemplate GetFingerprintTemplateByEmployeeID(EntityIdentifier employeeID)
        {
            return m_localStore.GetFingerprintTemplateByEmployeeID(employeeID);
        }

        /// <summary>
        /// Gets the fingerprint template for the selected FingerprintID
        /// </summary>
        public IFingerprintTemplate GetFingerprintTemplateByFingerprintID(EntityIdentifier fingerprintID)
        {
            return m_localStore.GetFingerprintTemplateByFingerprintID(fingerprintID);
        }

        /// <summary>
        /// Gets the fingerprint template for the selected FingerprintID
        /// </summary>
        public IFingerprintTemplate GetFingerprintTemplateByFingerprintID(int fingerprintID)
        {
            return m_localStore.GetFingerprintTemplateByFingerprintID(fingerprintID);
        }

        #endregion

        #region FingerprintFMD Array Accessors
        /// <summary>
        /// Gets all FMD templts
        /// </summary>
        /// <returns></returns>
        public IFingerprintFMD[] GetAllFingerprintFMDs()
        {
            return m_localStore.GetAllFingerprintFMDs();
        }
        #endregion

        #region FingerprintFMD Data Accessors
        /// <summary>
        /// Gets Fingerprint Data for EmployeeID.
        /// </summary>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public IFingerprintFMD GetFingerprintFMDByEmployeeID(EntityIdentifier employeeID)
        {
            return m_localStore.GetFingerprintFMDByEmployeeID(employeeID);
        }
        #endregion

        #region Transaction Type Data Accessors
        /// <summary>
        /// Get transaction types with the specified id
        /// </summary>
        public ITransactionType[] GetTransactionTypesByID(int transactionTypeId)
        {
            return m_localStore.GetTransactionTypesByID(transactionTypeId);
        }
        #endregion

        #region Pay Class Data Accessors
        /// <summary>
        /// Gets the pay classes that match the specified id.
        /// </summary>
        public IPayClass[] GetPayClassesByID(int id)
        {
            return m_localStore.GetPayClassesByID(id);
        }
        #endregion

        #region Day Of Week Data Accessors
        public IDayOfWeek[] GetDaysOfWeekByID(int id)
        {
            return m_localStore.GetDaysOfWeekByID(id);
        }
        #endregion

        #region Employee Class Data Accessors
        /// <summary>
        /// Gets the employee classes.
        /// </summary>
        public IEmployeeClass[] GetEmployeeClasses()
        {
            return m_localStore.GetEmployeeClasses();
        }
        #endregion

        #region Employee Allowed Department Data Accessors
        public IEmployeeAllowedDepartment[] GetEmployeeAllowedDepartments()
        {
            return m_localStore.GetEmployeeAllowedDepartments();
        }
        #endregion

        #region Lockout Data Accessors
        public ILockout[] GetLockoutsByID(int lockoutId)
        {
            return m_localStore.GetLockoutsByID(lockoutId);
        }
        #endregion

        #region Environment Data Accessors
        public IEnvironment[] GetEnvironmentsByID(int environmentId)
        {
            return m_localStore.GetEnvironmentsByID(environmentId);
        }
        #endregion

        #region EnvironmentMessageRange Data Accessors
        public IEnvironmentMessageRange[] GetEnvironmentMessageRanges()
        {
            return m_localStore.GetEnvironmentMessageRanges();
        }
        #endregion
        #endregion

        #region Tip configuration data

        /// <summary>
        /// Gets the database server date and time
        /// </summary>
        public DateTime GetDatabaseServerDateTime()
        {
            DateTime retVal = DateTime.MinValue;

            // DateTime.MinValue is the result whenever no remote time was obtained: during a host
            // update sync, with no remote store, when the remote call throws, or when it has not
            // finished by the end of the wait. The remote store is asked in every mode, not only
            // LiveSync.
            if(m_hostUpdateSyncRunning) return retVal;

            AutoResetEvent are = new AutoResetEvent(false);

            new Thread(() =>
            {
                try
                {
                    if (m_remoteStore != null)
                    {
                        retVal = m_remoteStore.GetDatabaseServerDateTime();
                    }
                }
                catch (Exception ex)
                {
                    LogService.Log(LogZone.WCF, ex.Message);
                }
                are.Set();
            }) { IsBackground = true }.Start();

            // Both outcomes return retVal; the wait only bounds how long the caller blocks, and a
            // time that arrives after the timeout is not returned.
            if (are.WaitOne(RemoteTimeout, false) && ConnectionState == ConnectionState.Connected)
            {
                return retVal;
            }

            return retVal;
        }
        #endregion

        #region Database Setting validators
        /// <summary>
        /// The public entry point passes ignoreCache as true, so it always bypasses the 30-second
        /// single-entry cache.
        /// </summary>
        public RealtimeEmployeeInquiry GetRealtimeEmployeeDetails(EntityIdentifier ID)
        {
            return GetRealtimeEmployeeDetails(ID, true);
        }

        /// <summary>
        /// With ignoreCache false, a cached inquiry for the same numeric ID is returned at once,
        /// and one for another ID is dropped. The remote store is asked under RemoteTimeout;
        /// otherwise, or after a failed wait, the local store answers. Only the ignoreCache false
        /// path stores the result in the cache.
        /// </summary>
        private RealtimeEmployeeInquiry GetRealtimeEmployeeDetails(EntityIdentifier ID, bool ignoreCache)
        {
            // check our array first to see if we've already cached something for this ID
            if (!ignoreCache && m_cachedRealtimeEmployeeInquiry.HasValue)
            {
                var val = m_cachedRealtimeEmployeeInquiry.Value;
                if (val.Key == ID.ID)
                {
                    return m_cachedRealtimeEmployeeInquiry.Value.Value;
                }
                else
                {
                    m_cachedRealtimeEmployeeInquiry = null;
                }
            }

            // Starting value, returned unchanged if the remote call throws and the wait still
            // succeeds while Connected.
            RealtimeEmployeeInquiry retVal = new RealtimeEmployeeInquiry();

            // The remote store is asked only when the mode is LiveSync and the state is already
            // Connected, so a terminal in Idle reads locally without trying the host.
            if (ConnectionMode == ConnectionMode.LiveSync && ConnectionState == ConnectionState.Connected)
            {
                AutoResetEvent are = new AutoResetEvent(false);

                new Thread(() =>
                {
                    try
                    {
                        retVal = m_remoteStore.GetRealtimeEmployeeDetails(ID);
                    }
                    catch (Exception ex)
                    {
                        LogService.Log(LogZone.WCF, ex.Message);
                    }
                    are.Set();
                }) { IsBackground = true }.Start();

                if (are.WaitOne(RemoteTimeout, false) && ConnectionState == ConnectionState.Connected)
                {
                    // if we're not using worked hours or employee benefits, we're not sent back the values
                    // sending the values as null avoids us going back to the db if we don't need them
                    if (retVal.ID.ID != 0)
                    {
                        // The remote worked hours and benefits are copied into the local store on
                        // a background thread, so the caller does not wait for those writes. Later
                        // local lookups, such as WorkedHoursForUser without an inquiry, see the
                        // remote values once the writes finish.
                        new Thread(() =>
                        {
                            m_localStore.ReplaceWorkedHoursForUser(retVal.ID, retVal.WorkedHours);
                            m_localStore.ReplaceEmployeeBenefitsForUser(retVal.ID, retVal.EmployeeBenefits);
                        })
                        {
                            IsBackground = true
                        }.Start();
                        
                    }
                    return retVal;
                }
                // On timeout, or when no longer Connected, the state drops to Idle and the local
                // store answers instead.
                ConnectionState = ConnectionState.Idle;
                retVal = m_localStore.GetRealtimeEmployeeDetails(ID);
            }
            else
            {
                retVal = m_localStore.GetRealtimeEmployeeDetails(ID);
            }

            if (!ignoreCache)
            {
                // cache it before we exit for 30 seconds
                m_cachedRealtimeEmployeeInquiry = new KeyValuePair<int, RealtimeEmployeeInquiry>(ID.ID, retVal);

                // The expiry thread sets the field to null 30000 ms later.
                new Thread(() =>
                {
                    Thread.Sleep(30000);
                    m_cachedRealtimeEmployeeInquiry = null;
                }) { IsBackground = true}.Start();
            }
            return retVal;
        }

        /// <summary>
        /// Sets the database system culture
        /// </summary>
        public bool UpdateDatabaseSystemCulture(CultureInfo culture)
        {
            // Stores the culture's Name, for example "en-US", and queues the save through
            // UpdateSystemInfo, which returns true once the save is queued, before anything is
            // written.
            ISystemInfo info = this.GetSystemInfo();
            info.LanguageCultureName = culture.Name;
            return this.UpdateSystemInfo(info);
        }

        /// <summary>
        /// Gets and sets whether DST is enabled or disabled
        /// </summary>
        public bool DSTModeEnabled
        {
            // Without stored system info, DST reads as enabled and a set is ignored.
            get
            {
                ISystemInfo info = this.GetSystemInfo();
                // let's default DST to ON for now
                if (info == null) return true;
                return this.GetSystemInfo().DSTMode;
            }
            set
            {
                ISystemInfo info = this.GetSystemInfo();
                if (info == null) return;
                info.DSTMode = value;
                this.UpdateSystemInfo(info);
            }
        }
        
        /// <summary>
        /// TimeSyncMode is stored as an int and cast to and from TimeSource; without stored system
        /// info the getter gives Internal and the setter does nothing.
        /// </summary>
        public TimeSource TimeSource
        {
            get
            {
                ISystemInfo info = this.GetSystemInfo();
                if (info == null) return TimeSource.Internal;
                return (TimeSource)GetSystemInfo().TimeSyncMode;
            }
            set
            {
                ISystemInfo info = this.GetSystemInfo();
                if (info == null) return;
                info.TimeSyncMode = (int)value;
                this.UpdateSystemInfo(info);
            }
        }

        /// <summary>
        /// An empty culture name is filled with "en-us" before saving, so a time zone change also
        /// ensures a culture is stored; the save goes through the delayed UpdateSystemInfo.
        /// </summary>
        public bool UpdateDatabaseTimeZone(String tzDisplay)
        {
            ISystemInfo info = this.GetSystemInfo();
            info.TimeZone = tzDisplay;
            info.LanguageCultureName =
                !String.IsNullOrEmpty(info.LanguageCultureName) ?
                    info.LanguageCultureName : "en-us";
            return UpdateSystemInfo(info);
        }

        /// <summary>
        /// ClockType.Military maps to a 24-hour clock and every other value to a 12-hour one.
        /// Unlike UpdateDatabaseTimeZone, the change is written at once through
        /// UpdateSystemInfoNow.
        /// </summary>
        public bool UpdateDatabaseTimeFormat(ClockType clockType)
        {
            ISystemInfo info = this.GetSystemInfo();
            info.Clock24Hour = (clockType == ClockType.Military);
            info.LanguageCultureName =
                !String.IsNullOrEmpty(info.LanguageCultureName) ?
                    info.LanguageCultureName : "en-us";
            return UpdateSystemInfoNow(info);
        }
        #endregion

        #region update/create info

        #region employee updating
        /// <summary>
        /// Updates an existing employee in the database
        /// </summary>
        public EmployeeErrorType UpdateEmployee(IEmployee employee)
        {
            // Check uniquness of the pin and badge number.
            EmployeeErrorType retVal = EmployeeErrorType.Success;
            // PIN uniqueness is checked first, against the local list only, leaving out the
            // employee's own record; an empty PIN skips the check. Example: saving employee 7 with
            // PIN 1234 while employee 9 already has 1234 gives NotUniquePin, and the badge is not
            // checked.
            bool pinNotUnique = !string.IsNullOrEmpty(employee.EmployeePIN) &&
                                    m_localStore.GetEmployeeList().Where(n => n.EmployeePIN == employee.EmployeePIN && n.EmployeeID != employee.EmployeeID).FirstOrDefault() != null;
            if (pinNotUnique)
            {
                retVal = EmployeeErrorType.NotUniquePin;
            }
            else
            {
                // Same check for the badge number, reached only when the PIN passed.
                bool badgeNotUnique = !string.IsNullOrEmpty(employee.BadgeNumber) &&
                                   m_localStore.GetEmployeeList().Where(n => n.BadgeNumber == employee.BadgeNumber && n.EmployeeID != employee.EmployeeID).FirstOrDefault() != null;
                if (badgeNotUnique)
                {
                    retVal = EmployeeErrorType.NotUniqueBadge;
                }
                else
                {
                    // In LiveSync the remote store decides the result, and the local copy is
                    // updated afterwards only when the remote call reports Success. After a failed
                    // wait or a lost connection the result is DatabaseError and no local update is
                    // made, although the remote call may still finish in the background. Other
                    // modes update only the local store.
                    if (ConnectionMode == ConnectionMode.LiveSync)
                    {
                        AutoResetEvent are = new AutoResetEvent(false);

                        // try the remote store
                        new Thread(() =>
                        {
                            try
                            {
                                retVal = m_remoteStore.UpdateEmployee(employee);
                            }
                            catch (Exception ex)
                            {
                                LogService.Log(LogZone.WCF, ex.Message);
                                retVal = EmployeeErrorType.DatabaseError;
                            }
                            are.Set();
                        }) { IsBackground = true }.Start();

                        // For employees without OverrideNextPunch, the method returns while the
                        // local update may still be running.
                        if (are.WaitOne(RemoteTimeout, false) && ConnectionState == ConnectionState.Connected)
                        {
                            AutoResetEvent areLocal = new AutoResetEvent(false);
                            // The local update runs on a background thread and signals areLocal
                            // when it is done.
                            if (retVal == EmployeeErrorType.Success)
                            {
                                // our remote update succeeded - go async for the local update
                                new Thread(() =>
                                {
                                    m_localStore.UpdateEmployee(employee);
                                    areLocal.Set();
                                }) { IsBackground = true }.Start();
                            }

                            if (employee.OverrideNextPunch)
                            {
                                // the local employee data should match the remote db, so the next punch should be overridden
                                // We need to make sure that the cache is cleared and rebuilt for the new punch to be allowed.
                                areLocal.WaitOne(RemoteTimeout,false);
                            }
                            
                            return retVal;
                        }

                        retVal = EmployeeErrorType.DatabaseError;
                    }
                    else
                    {
                        // otherwise update locally
                        return retVal = m_localStore.UpdateEmployee(employee);
                    }
                }
            }
            return retVal;
        }
        #endregion

        #region System Infos
        /// <summary>
        /// Create a new system info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool CreateSystemInfo(ISystemInfo info)
        {
            // Writes straight to the local store, then clears its system info cache so the next
            // GetSystemInfo reads the new row; no change event is raised.
            var retVal = m_localStore.CreateSystemInfo(info);
            ClearSystemInfoCache();
            return retVal;
        }

        /// <summary>
        /// Runs as the timer callback and directly from UpdateSystemInfoNow. It disposes the
        /// pending timer, pushes the cached info to the remote store in LiveSync, writes it
        /// locally, clears the local cache, and raises SystemInfoChanged only if the local write
        /// succeeded. Exceptions are logged in the UI zone and not rethrown, since nothing above
        /// the timer path would catch them.
        /// </summary>
        private void SaveSystemInfo(object state)
        {
            try
            {
                Monitor.TryEnter(m_siSycRoot);
                try
                {
                    if (m_systemInfoChangedTimer != null)
                    {
                        m_systemInfoChangedTimer.Dispose();
                        m_systemInfoChangedTimer = null;
                    }

                    //
                    // Do not publish values to host if host is in the process of construction sync
                    //
                    bool success = false;
                    IDataTransactionService ss = RootWorkItem.Services.Get<IDataTransactionService>();
                    // The remote push is skipped while the data transaction service reports
                    // InProcess; with no such service registered it goes ahead.
                    if (ss == null || (ss != null && !ss.InProcess))
                    {
                        if (ConnectionMode == ConnectionMode.LiveSync)
                        {
                            // An exception from the remote store jumps to the outer catch, so the
                            // local write below is not made in that case.
                            m_remoteStore.UpdateSystemInfo(m_siCache);
                        }
                    }

                    if (m_localStore != null)
                    {
                        success = m_localStore.UpdateSystemInfo(m_siCache);
                        // The local system info cache is cleared after the write so the next
                        // GetSystemInfo reads the saved row.
                        ClearSystemInfoCache();
                    }
                    if (success)
                    {
                        // Raising the event also resets ConnectionMode from the saved
                        // CommunicationMode when there are subscribers.
                        RaiseSystemInfoChanged(m_siCache);
                    }
                }
                finally
                {
                    Monitor.Exit(m_siSycRoot);
                }
            }
            catch(Exception ex)
            {
                // To avoid crash
                if (LogService != null)
                {
                    LogService.Log(LogZone.UI, ex);
                }
            }
        }
        /// <summary>
        /// Updates an existing system info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool UpdateSystemInfo(ISystemInfo info)
        {
            // Queues the save with the default delay rather than the immediate one.
            return UpdateSystemInfo(info, false);
        }

        /// <summary>
        /// Always returns false and stores nothing.
        /// </summary>
        public bool UpdateSystemInfoOnHostImmediate(ISystemInfo info)
        {
            //ignore all remote update system info when in hosted mode
            return false;
        }

        public event EventHandler<GenericEventArgs<bool>> HostedModeChanged;

        /// <summary>
        /// Debounced save: the info replaces the cache, and the one-shot timer is set to fire after
        /// DefaultSystemInfoSavePeriod, or at once when raiseChangeEvent is true; period -1 keeps
        /// it from repeating. Example: updates at 0, 1 and 2 seconds each move the due time, so one
        /// save runs near 7 seconds with the last info. Returns true before any write.
        /// </summary>
        public bool UpdateSystemInfo(ISystemInfo info, bool raiseChangeEvent)
        {
            // HostedModeChanged fires on the first update or when the hosted flag differs from the
            // pending info; m_siCache keeps the last info even after it is saved, so the
            // comparison is with the most recent update.
            if (m_siCache == null || info.IsHostedMode != m_siCache.IsHostedMode)
                HostedModeChanged.Fire(this, new GenericEventArgs<bool>(info.IsHostedMode));

            m_siCache = info;
            if (m_systemInfoChangedTimer == null)
            {
                m_systemInfoChangedTimer = new Timer(SaveSystemInfo, null, raiseChangeEvent ? 0 : DefaultSystemInfoSavePeriod, -1);
            }
            else
            {
                m_systemInfoChangedTimer.Change(raiseChangeEvent ? 0 : DefaultSystemInfoSavePeriod, -1);
            }
            return true;
        }

        /// <summary>
        /// Skips the timer and saves on the caller's thread. A pending timer is disposed by the
        /// save, and its queued info has already been replaced by this one. Returns true even if
        /// the save failed.
        /// </summary>
        public bool UpdateSystemInfoNow(ISystemInfo info)
        {
            m_siCache = info;
            SaveSystemInfo(null);
            return true;
        }
        /// <summary>
        /// Updates an existing system info
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool UpdateSystemInfo(TableData data)
        {
            // Clears the local system info cache before the write, then reads the stored info back
            // so the change event carries what the local store now holds.
            ClearSystemInfoCache();
            bool retVal = m_localStore.UpdateSystemInfo(data);
            var info = m_localStore.GetSystemInfo();
            if (retVal)
            {
                RaiseSystemInfoChanged(info);
            }
            return retVal;
        }

        [EventPublication("event:SystemInfoChanged")]
        public event EventHandler<GenericEventArgs<ISystemInfo>> SystemInfoChanged;
        
        /// <summary>
        /// The stored CommunicationMode is applied to ConnectionMode only when a subscriber exists,
        /// because the method returns before that line otherwise; subscribers receive a null
        /// sender.
        /// </summary>
        void RaiseSystemInfoChanged(ISystemInfo info) 
        {
            var handler = SystemInfoChanged;
            if (handler == null) return;
            ConnectionMode = (ConnectionMode)info.CommunicationMode;
            handler(null,new GenericEventArgs<ISystemInfo>(info));
        }

        /// <summary>
        /// The version update is forwarded only in LiveSync; other modes do nothing.
        /// </summary>
        public void UpdateVersionNumber()
        {
            if (ConnectionMode == ConnectionMode.LiveSync)
            {
                m_remoteStore.UpdateVersionNumber();
            }
        }

        #endregion

        #region Transaction Type Updating
        /// <summary>
        /// Updates an existing transaction type
        /// </summary>
        public bool UpdateTransactionType(ITransactionType record)
        {
            return m_localStore.UpdateTransactionType(record);
        }
        #endregion

        #region Audio Cue Updating
        public bool UpdateAudioCue(IAudioCue cue)
        {
            return m_localStore.UpdateAudioCue(cue);
        }
        #endregion

        #region Pay Class Updating
        /// <summary>
        /// Updates an existing pay class
        /// </summary>
        public bool UpdatePayClass(IPayClass record)
        {
            return m_localStore.UpdatePayClass(record);
        }
        #endregion

        #region EmployeeType Updating
        /// <summary>
        /// Updates an existing employee type
        /// </summary>
        public bool UpdateEmployeeType(IEmployeeType type)
        {
            return m_localStore.UpdateEmployeeType(type);
        }
        #endregion

        #region Department Updating
        public bool UpdateDepartment(IDepartment record)
        {
            return m_localStore.UpdateDepartment(record);
        }
        #endregion

        #region Benefit Updating
        /// <summary>
        /// Updates an existing benefit
        /// </summary>
        public bool UpdateBenefit(IBenefit benefit)
        {
            return m_localStore.UpdateBenefit(benefit);
        }
        #endregion

        #region Day Of Week Updating
        public bool UpdateDayOfWeek(IDayOfWeek record)
        {
            return m_localStore.UpdateDayOfWeek(record);
        }
        #endregion

        #region Lockout Updating
        public bool UpdateLockout(ILockout lockout)
        {
            return m_localStore.UpdateLockout(lockout);
        }
        #endregion

        #region Environment Updating
        /// <summary>
        /// Updates an existing environment
        /// </summary>
        public bool UpdateEnvironment(IEnvironment environment)
        {
            return this.m_localStore.UpdateEnvironment(environment);
        }
        #endregion

        #region Tip Updating
        public bool UpdateTip(ITip tip)
        {
            return this.m_localStore.UpdateTip(tip);
        }
        #endregion

        #region CustomMessage Updating
        public bool UpdateOrDeleteCustomMessage(ICustomMessage customMessage, int newValue)
        {
            return m_localStore.UpdateOrDeleteCustomMessage(customMessage, newValue);
        }
        #endregion

        #region Message
        public bool UpdateMessage(IMessage msg)
        {
            return m_localStore.UpdateMessage(msg);
        }
        #endregion

        #region EmployeeClass Updating
        public bool UpdateEmployeeClass(IEmployeeClass employeeClass)
        {
            return m_localStore.UpdateEmployeeClass(employeeClass);
        }
        #endregion

        #region Punch Updating
        public bool UpdatePunch(IPunch punch, bool useNewConnection)
        {
            return m_localStore.UpdatePunch(punch, useNewConnection);
        }
        #endregion

        #region Company Updating
        public bool UpdateCompany(ICompany company)
        {
            return m_localStore.UpdateCompany(company);
        }
        #endregion
        #endregion

        #region create
        #region punch creation
        /// <summary>
        /// Adds a punch to the local store and indicates that we need to send it during
        /// a sync event
        /// </summary>
        public RealtimeEmployeeInquiry AddPunch(IPunch punch)
        {
            // Returns an inquiry describing the punch. A repeat within the same minute is refused
            // without being stored. In live-result mode the answer comes from the remote store
            // when Connected, and otherwise from GetRealtimeEmployeeDetails after the punch is
            // saved locally. Outside live-result mode the punch is written locally in the
            // background and the remote store's answer is returned. Any exception yields the
            // default inquiry.
            RealtimeEmployeeInquiry retVal = new RealtimeEmployeeInquiry();

            try
            {
                ISystemInfo info = this.GetSystemInfo();

                // When this returns DateTime.MinValue the duplicate check below is skipped.
                DateTime lastPunch = m_localStore.LastPunchForUser(punch.EmployeeID);


                // check for punch dupes over 2:00
                TimeSpan interval = punch.RecordedOn - lastPunch;

                // A punch counts as a duplicate only when it is under two minutes after the last
                // one and falls in the same clock minute. Example: last at 09:15:10 and new at
                // 09:15:50 is 40 seconds later in the same minute, so it is denied; last at
                // 09:14:50 and new at 09:15:20 is 30 seconds later in a different minute, so it is
                // stored.
                if (lastPunch != DateTime.MinValue && interval.TotalMinutes < 2.0)
                {
                    if (lastPunch.Minute == punch.RecordedOn.Minute)
                    {
                        // don't write _this_ punch, just return the last punch info                        
                        retVal = new RealtimeEmployeeInquiry(punch.EmployeeID, lastPunch, PunchStatus.Deny,
                            null, null, true, false);

                        return retVal;
                    }
                }

                // UseLiveResultMode chooses the path; ConnectionMode is not read anywhere in this
                // method.
                if (info.UseLiveResultMode)
                {
                    // When Connected, the remote store adds the punch on a background thread and
                    // its answer is returned if the wait succeeds.
                    if (ConnectionState == ConnectionState.Connected)
                    {
                        AutoResetEvent are = new AutoResetEvent(false);

                        new Thread(() =>
                        {
                            try
                            {
                                retVal = m_remoteStore.AddPunch(punch);
                            }
                            catch (Exception ex)
                            {
                                LogService.Log(LogZone.WCF, ex.Message);
                            }
                            are.Set();
                        }) { IsBackground = true }.Start();

                        // A failed wait or a lost connection sends the code below down the
                        // unreachable-host path, even if the remote call finishes later.
                        if (are.WaitOne(RemoteTimeout, false) && ConnectionState == ConnectionState.Connected)
                        {
                            // The local copy is written only after the remote store accepted the
                            // punch in time, and on a background thread so the caller gets the
                            // remote result without waiting.
                            new Thread(() =>
                            {
                                // now go async for the local version
                                m_localStore.AddPunch(punch);
                            }) { IsBackground = true }.Start();

                            // we succeeeded - return the data
                            return retVal;
                        }

                        // we failed to contact remote WCF
                        ConnectionState = ConnectionState.Idle;

                        //Save local store punch
                        new Thread(() =>
                            {
                                // now go async for the local version
                                m_localStore.AddPunch(punch);
                            }) { IsBackground = true }.Start();

                        // to get the punch back, we need to process it as though the result came from the WCF endpoint
                        // just so we go through the event path cleanly
                        retVal = GetRealtimeEmployeeDetails(punch.EmployeeID);
                        
                        // The inquiry comes from GetRealtimeEmployeeDetails, which now sees Idle
                        // and reads the local store, possibly before the background local write
                        // above has finished.
                        return retVal;
                    }

                    // In live-result mode while not Connected, both stores are called
                    // synchronously: remote first, then local. An exception from the remote call
                    // is logged and the local write still happens.
                    try
                    {
                        m_remoteStore.AddPunch(punch);
                    }
                    catch (Exception ex)
                    {
                        LogService.Log(LogZone.WCF, ex.Message);
                    }
                    // no connection at all
                    m_localStore.AddPunch(punch);
                    // Because the state is not Connected here, GetRealtimeEmployeeDetails reads
                    // the local store, after the local write above has returned.
                    retVal = GetRealtimeEmployeeDetails(punch.EmployeeID);
                    return retVal;
                }

                // we're in sync mode, doesn't matter if we can't connect
                new Thread(() =>
                {
                    m_localStore.AddPunch(punch);
                }) { IsBackground = true }.Start();
                
                // The remote store is called on the caller's thread with no timeout while the
                // queued local write runs in parallel; a remote exception reaches the catch below
                // and the default inquiry is returned, while the local write still goes ahead.
                return retVal = m_remoteStore.AddPunch(punch);
            }
            catch
            {
                // if anything happens here, just return the default result
            }

            return retVal;
        }
        #endregion

        #region employee creation
        /// <summary>
        /// Adds a record for a new employee in the local employee table
        /// </summary>
        public EmployeeErrorType AddEmployee(IEmployee employee, ISupervisedEmployee Supervisor, ref string badgeNumber, ref string pinNumber)
        {
            // Check uniquness of the pin and badge number.
            EmployeeErrorType retVal = EmployeeErrorType.Success;

            // Uniqueness is checked through GetEmployeeList, so in LiveSync with a reachable host
            // the remote list may be fetched, twice when the PIN passes. The employee's own ID is
            // excluded, and empty values are not checked.
            bool pinNotUnique = !string.IsNullOrEmpty(employee.EmployeePIN) &&
                                    GetEmployeeList().Where(n => n.EmployeePIN == employee.EmployeePIN && n.EmployeeID != employee.EmployeeID).FirstOrDefault() != null;
            if (pinNotUnique)
            {
                retVal = EmployeeErrorType.NotUniquePin;
            }
            else
            {
                bool badgeNotUnique = !string.IsNullOrEmpty(employee.BadgeNumber) &&
                                   GetEmployeeList().Where(n => n.BadgeNumber == employee.BadgeNumber && n.EmployeeID != employee.EmployeeID).FirstOrDefault() != null;
                if (badgeNotUnique)
                {
                    retVal = EmployeeErrorType.NotUniqueBadge;
                }
                else
                {
                    // The remote store is used only when a connection probe succeeds; otherwise
                    // the employee goes straight to the local store.
                    if (ConnectionMode == ConnectionMode.LiveSync && WCFCanConnect())
                    {
                        string newBadgeNumber = string.Empty;
                        string newPinNumber = string.Empty;
                        AutoResetEvent are = new AutoResetEvent(false);

                        // try adding to the server first
                        new Thread(() =>
                        {
                            try
                            {
                                Stopwatch sw = new Stopwatch();
                                sw.Start();
                                // The remote store may generate a badge number and PIN, which come
                                // back through these ref variables.
                                retVal = m_remoteStore.AddEmployee(employee, Supervisor, ref newBadgeNumber, ref newPinNumber);
                                sw.Stop();
                                // The elapsed time of the remote call is written to the console.
                                Console.WriteLine("m_remoteStore.AddEmployee took {0}", sw.ElapsedMilliseconds);
                            }
                            catch (Exception ex)
                            {
                                LogService.Log(LogZone.WCF, ex.Message);
                                retVal = EmployeeErrorType.DatabaseError;
                            }
                            are.Set();
                        }) { IsBackground = true }.Start();

                        if (are.WaitOne(RemoteTimeout, false) && ConnectionState == ConnectionState.Connected)
                        {
                            // remote store succeeded - update the local store in the backround

                            if (retVal == EmployeeErrorType.Success)
                            {
                                // On Success, the server's badge and PIN overwrite the employee's
                                // values and are copied to the caller's ref parameters; the ref
                                // parameters are left untouched on every other path.
                                employee.BadgeNumber = badgeNumber = newBadgeNumber;
                                employee.EmployeePIN = pinNumber = newPinNumber;

                                // use the newly generated badge and PINs (if any) that were created by the server
                                new Thread(() =>
                                {
                                    // add it locally and to the supervised employees table
                                    m_localStore.AddEmployee(employee, Supervisor, ref newBadgeNumber, ref newPinNumber);
                                    // The local add and the supervised-employee add run in the
                                    // background, in that order, and their results are not
                                    // reported.
                                    m_localStore.AddSupervisedEmployee(Supervisor);
                                }) { IsBackground = true }.Start();
                            }

                            // regardless of a local store API failure, let the caller know we added it
                            return retVal;
                        }

                        // anything other than success here will tell the client the record was not created
                        return retVal = EmployeeErrorType.DatabaseError;
                    }

                    // direct to local
                    string newLocalBadge = string.Empty;
                    // The direct local add uses throwaway ref strings, so any badge or PIN the
                    // local store generates is not passed back to the caller.
                    string newLocalPin = string.Empty;
                    return retVal = m_localStore.AddEmployee(employee, Supervisor, ref newLocalBadge, ref newLocalPin);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Adds employees one at a time through the single-employee overload and carries on after
        /// failures. The result is the last non-Success value, or Success if all succeed. Example:
        /// Success, NotUniquePin, Success gives NotUniquePin.
        /// </summary>
        public EmployeeErrorType AddEmployee(IEnumerable<IEmployee> employees, ISupervisedEmployee Supervisor)
        {
            EmployeeErrorType retVal = EmployeeErrorType.Success;

            string newBadgeNumber = string.Empty;
            string newPinNumber = string.Empty;

            foreach (IEmployee employee in employees)
            {                             
                newBadgeNumber = string.Empty;
                newPinNumber = string.Empty;

                var added = AddEmployee(employee,Supervisor,ref newBadgeNumber,ref newPinNumber);
                if (added != EmployeeErrorType.Success)
                {
                    retVal = added;
                }
            }
            return retVal;
        }
        #endregion

        #region tip creation
        /// <summary>
        /// Adds a tip to the local store
        /// </summary>
        public bool AddTip(EntityIdentifier employeeID, decimal amount)
        {
            // The tip is built by the local store; a null tip gives false without touching either
            // store.
            ITip tip =  m_localStore.CreateTip(employeeID, amount);
            return tip != null && AddTip(tip);
        }

        public bool AddTip(ITip tip)
        {
            // The remote store is called first and its result is ignored; the return value comes
            // from the local write alone.
            m_remoteStore.AddTip(tip);
            return m_localStore.AddTip(tip);
        }
        #endregion

        #region fingerprint creation
        /// <summary>
        /// Attempts to add the employee fingerprint to the local database
        /// </summary>
        public bool AddFingerprintTemplateRow(EntityIdentifier employeeID, int fingerprintID1, int fingerprintID2,
            byte[] fpData1, byte[] fpData2)
        {
            return m_localStore.AddFingerprintTemplateRow(employeeID, fingerprintID1, fingerprintID2,
                fpData1, fpData2);
        }

        /// <summary>
        /// Added finger FMD
        /// </summary>
        /// <param name="savedIndex"></param>
        /// <returns></returns>
        public bool AddFingerprintFMDRow(EntityIdentifier employeeID, int savedIndex, int fingerID, string fmdData)
        {  
            // Stamps the row with the current UTC time and a new Guid.
            return AddFingerprintFMDRow(employeeID, savedIndex, fingerID, fmdData, DateTime.UtcNow, Guid.NewGuid());
        }

        /// <summary>
        /// Added finger FMD
        /// </summary>
        public bool AddFingerprintFMDRow(EntityIdentifier employeeID, int savedIndex, int fingerID, string fmdData, DateTime StoredOn, Guid FingerGuid)
        {
            return m_localStore.AddFingerprintFMDRow(employeeID, savedIndex, fingerID, fmdData, StoredOn, FingerGuid);
        }

        public bool DeleteFingerprintFMD(IFingerprintFMD fmd)
        {
            return m_localStore.DeleteFingerprintFMD(fmd);
        }

        public bool UpdateFingerprintFMD(IFingerprintFMD fmd)
        {
            // Defaults UpdateStoredOn to true.
            return UpdateFingerprintFMD(fmd,true);
        }

        public bool UpdateFingerprintFMD(IFingerprintFMD fmd, bool UpdateStoredOn)
        {
            return m_localStore.UpdateFingerprintFMD(fmd, UpdateStoredOn);
        }
        #endregion

        #region employee type creation
        /// <summary>
        /// Adds a record for a new employee type in the EmployeeType table
        /// </summary>
        public bool AddEmployeeType(IEmployeeType type)
        {
            return m_localStore.AddEmployeeType(type);
        }
        #endregion

        #region events
        public bool AddEmployeeBenefits(IEmployeeBenefit[] benefits)
        {
            foreach (var item in benefits)
            {
                // Each benefit's AsOf is overwritten in place with the time service's current time
                // before the local write.
                item.AsOf = TimeService.CurrentTime;
            }
            return m_localStore.AddEmployeeBenefits(benefits);
        }

        public bool AddEventLogItem(IEventLogItem eventItem)
        {
            return m_localStore.AddEventLogItem(eventItem);
        }
        #endregion

        #region Supervisor
        #region SupervisedEmployees
        /// <summary>
        /// Adds the super visied employee.
        /// </summary>
        public bool AddSupervisedEmployee(ISupervisedEmployee item)
        {
            return m_localStore.AddSupervisedEmployee(item);
        }
        #endregion
        #region SupervisorOverride
        /// <summary>
        /// Adds the supervisor override.
        /// </summary>
        /// <param name="supervisor">The supervisor.</param>
        /// <param name="employee">The employee.</param>
        /// <returns>returns the override ID if successful; 0 otherwise</returns>
        public int AddSupervisorOverride(IEmployee supervisor, IEmployee employee)
        {
            return AddSupervisorOverride(supervisor, employee, true);
        }

        /// <summary>
        /// Adds the supervisor override.
        /// </summary>
        /// <returns>returns the override ID if successful; 0 otherwise</returns>
        public int AddSupervisorOverride(IEmployee supervisor, IEmployee employee, bool overrideNextPunch)
        {
            int result = 0;

            // The local store returns the new override ID, or 0 on failure. Only a non-zero ID
            // with overrideNextPunch flags the employee and saves through UpdateEmployee. In
            // LiveSync that save goes to the remote store and waits for the local refresh because
            // the flag is set. The UpdateEmployee result is not reported.
            result = m_localStore.AddSupervisorOverride(supervisor, employee);

            if (result != 0)
            {
                if (overrideNextPunch)
                {
                    // ok, we've added a record to allow an override - need to indicate the employee
                    // is allowed to punch out of schedule
                    employee.OverrideNextPunch = true;
                    this.UpdateEmployee(employee);
                }
            }

            return result;
        }
            #endregion

        #region SupervisorOverrideCode
            /// <summary>
            /// Adds a SupervisorOverrideCode row
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            public bool AddSupervisorOverrideCode(ISupervisorOverrideCode item)
            {
                return m_localStore.AddSupervisorOverrideCode(item);
            }
            #endregion
        #endregion

        #region CustomMessage
            /// <summary>
            /// Adds a record for a custom message to the Message table
            /// </summary>
            /// <param name="customMessage"></param>
            public bool AddOrUpdateCustomMessage(ICustomMessage customMessage)
            {
                return m_localStore.AddOrUpdateCustomMessage(customMessage);
            }
            #endregion

        #region department
            public bool AddDepartment(IDepartment record)
            {
                return m_localStore.AddDepartment(record);
            }
            #endregion 

        #region transaction type
            public bool AddTransactionType(ITransactionType record)
            {
                return m_localStore.AddTransactionType(record);
            }
            #endregion

        #region benefit
            /// <summary>
            /// Adds a record for a new benefit to the Benefit table
            /// </summary>
            public bool AddBenefit(IBenefit benefit)
            {
                return m_localStore.AddBenefit(benefit);
            }
            #endregion

        #region Audio Cue
            public bool AddAudioCue(IAudioCue cue)
            {
                return m_localStore.AddAudioCue(cue);
            }
            #endregion

        #region Pay Class
            public bool AddPayClass(IPayClass record)
            {
                return m_localStore.AddPayClass(record);
            }
            #endregion

        #region Day Of Week
            public bool AddDayOfWeek(IDayOfWeek dayOfWeek)
            {
                return m_localStore.AddDayOfWeek(dayOfWeek);
            }
            #endregion

        #region Message
            public bool AddMessage(IMessage msg)
            {
                return m_localStore.AddMessage(msg);
            }
            #endregion

        #region Message Range
            public bool AddMessageRange(IMessageRange item)
            {
                return m_localStore.AddMessageRange(item);
            }
            #endregion

        #region Environment    
            /// <summary>
            /// Adds a record for a new environment to the Environment table
            /// </summary>
            public bool AddEnvironment(IEnvironment environment)
            {
                return m_localStore.AddEnvironment(environment);
            }
            #endregion

        #region Employee Class
            public bool AddEmployeeClass(IEmployeeClass employeeClass)
            {
                return m_localStore.AddEmployeeClass(employeeClass);
            }
            #endregion

        #region Lockout
            /// <summary>
            /// Adds a record for a new lockout to the Lockout table
            /// </summary>
            public bool AddLockout(ILockout lockout)
            {
                return m_localStore.AddLockout(lockout);
            }
            #endregion

        #region EmployeeAllowedDepartment
            public bool AddEmployeeAllowedDepartment(IEmployeeAllowedDepartment item)
            {
                return m_localStore.AddEmployeeAllowedDepartment(item);
            }
            #endregion

        #region Company
            public bool AddCompany(ICompany company)
            {
                return m_localStore.AddCompany(company);
            }
            #endregion

        #region WorkedHours
            public bool AddWorkedHour(IWorkedHours item)
            {           
                // AsOf is stamped with the time service's current time before the row is stored.
                item.AsOf = TimeService.CurrentTime;
                return m_localStore.AddWorkedHour(item);
            }
            #endregion

        #region CustomMessage
            /// <summary>
            /// Adds a record to the CustomMessage table
            /// </summary>
            public bool AddCustomMessage(ICustomMessage message)
            {
                return m_localStore.AddCustomMessage(message);
            }
            #endregion

        #region EnvironmentMessageRange
            public bool AddEnvironmentMessageRange(IEnvironmentMessageRange environmentMsgRange)
            {
                return m_localStore.AddEnvironmentMessageRange(environmentMsgRange);
            }
            #endregion
        #endregion

        #region delete

        #region Punch Delete
        public bool DeletePunch(IPunch punch)
        {
            bool retVal = false;
            // In LiveSync after a successful probe, the remote delete runs under RemoteTimeout,
            // the local delete follows in the background, and the remote result is returned. On
            // timeout or a lost connection, the state drops to Idle and both deletes are retried
            // synchronously, returning the local result. Outside LiveSync both stores are also
            // called, remote first.
            if (ConnectionMode == ConnectionMode.LiveSync && WCFCanConnect())
            {
                AutoResetEvent are = new AutoResetEvent(false);

                // try the remote store
                new Thread(() =>
                {
                    try
                    {
                        retVal = m_remoteStore.DeletePunch(punch);
                    }
                    catch (Exception ex)
                    {
                        LogService.Log(LogZone.WCF, ex.Message);
                    }
                    are.Set();
                }) { IsBackground = true }.Start();

                if (are.WaitOne(RemoteTimeout, false) && ConnectionState == ConnectionState.Connected)
                {
                    // our remote update succeeded - go async for the local update
                    new Thread(() =>
                    {
                        m_localStore.DeletePunch(punch);
                    }) {IsBackground = true}.Start();
                    return retVal;
                }

                // we failed to contact remote WCF
                ConnectionState = ConnectionState.Idle;
                // attempt again on both sides
                m_remoteStore.DeletePunch(punch);
                // The remote call has no try block here, so an exception from it reaches the
                // caller before the local delete runs.
                return retVal = m_localStore.DeletePunch(punch);
            }
            else
            {
                // ok, we need to delete this punch on both sides
                m_remoteStore.DeletePunch(punch);
                return retVal = m_localStore.DeletePunch(punch);
            }

            return retVal;
        }
        #endregion

        #region Clear Cache
        /// <summary>
        /// Every cache operation in this region acts on the local store only.
        /// </summary>
        public void RebuildAllCaches()
        {
            m_localStore.RebuildAllCaches();
        }

        public void ClearAllCaches()
        {
            m_localStore.ClearAllCaches();
        }

        public void ClearAudioCuesCache()
        {
            m_localStore.ClearAudioCuesCache();
        }

        public void ClearBenefitCache()
        {
            m_localStore.ClearBenefitCache();
        }

        public void ClearCompanyCache()
        {
            m_localStore.ClearCompanyCache();
        }

        public void ClearDayOfWeekCache()
        {
            m_localStore.ClearDayOfWeekCache();
        }

        public void ClearDepartmentCache()
        {
            m_localStore.ClearDepartmentCache();
        }

        public void ClearEmployeeClassCache()
        {
            m_localStore.ClearEmployeeClassCache();
        }

        public void ClearEmployeeTypeCache()
        {
            m_localStore.ClearEmployeeTypeCache();
        }

        public void ClearEnvironmentsCache()
        {
            m_localStore.ClearEnvironmentsCache();
        }

        public void ClearMessagesCache()
        {
            m_localStore.ClearMessagesCache();
        }

        public void ClearMessageRangesCache()
        {
            m_localStore.ClearMessageRangesCache();
        }

        public void ClearPayClassesCache()
        {
            m_localStore.ClearPayClassesCache();
        }

        public void ClearPunchesCache()
        {
            m_localStore.ClearPunchesCache();
        }

        public void ClearTransactionTypesCache()
        {
            m_localStore.ClearTransactionTypesCache();
        }

        #region SupervisedEmployees
        public void ClearSupervisedEmployeesCache()
        {
            m_localStore.ClearSupervisedEmployeesCache();
        }

        public void ClearSupervisorOverrideCodesCache()
        {
            m_localStore.ClearSupervisorOverrideCodesCache();
        }
        #endregion

        public void ClearSystemInfoCache()
        {
            m_localStore.ClearSystemInfoCache();
        }

        public void ClearEmployeeAllowedDepartmentsCache()
        {
            m_localStore.ClearEmployeeAllowedDepartmentsCache();
        }

        public void ClearCustomMessagesCache()
        {
            m_localStore.ClearCustomMessagesCache();
        }

        public void ClearEmployeeBenefitsCache()
        {
            m_localStore.ClearEmployeeBenefitsCache();
        }

        public void ClearEmployeesCache()
        {
            m_localStore.ClearEmployeesCache();
        }

        public void ClearEnvironmentMessageRangesCache()
        {
            m_localStore.ClearEnvironmentMessageRangesCache();
        }

        public void ClearLockoutsCache()
        {
            m_localStore.ClearLockoutsCache();
        }

        public void ClearWorkedHoursCache()
        {
            m_localStore.ClearWorkedHoursCache();
        }
        #endregion

        public bool DeleteTip(EntityIdentifier employeeid)
        {
            return m_localStore.DeleteTip(employeeid);
        }

        public bool DeleteEmployee(EntityIdentifier id)
        {
            return m_localStore.DeleteEmployee(id);
        }

        public bool DeletePayClass(int payClassId)
        {
            return m_localStore.DeletePayClass(payClassId);
        }

        public bool DeleteDayOfWeek(int id)
        {
            return m_localStore.DeleteDayOfWeek(id);
        }

        public bool DeleteEmployeeClass(EmployeeClassification employeeClassId)
        {
            return m_localStore.DeleteEmployeeClass(employeeClassId);
        }

        public bool DeleteEmployeeAllowedDepartment(int employeeId, int departmentId)
        {
            return m_localStore.DeleteEmployeeAllowedDepartment(employeeId, departmentId);
        }

        public bool DeleteEnvironment(int environmentId)
        {
            return m_localStore.DeleteEnvironment(environmentId);
        }
        public bool DeleteCustomMessage(EntityIdentifier id)
        {
            return m_localStore.DeleteCustomMessage(id);
        }

        public bool DeleteMessage(int id)
        {
            return m_localStore.DeleteMessage(id);
        }

        public bool DeleteEmployeeType(int id)
        {
            return m_localStore.DeleteEmployeeType(id);
        }

        public bool DeleteDepartment(int departmentId)
        {
            return m_localStore.DeleteDepartment(departmentId);
        }

        public bool DeleteAudioCue(int id)
        {
            return m_localStore.DeleteAudioCue(id);
        }

        public bool DeleteTransactionType(int transactionTypeId)
        {
            return m_localStore.DeleteTransactionType(transactionTypeId);
        }

        public bool DeleteBenefit(int benefitID)
        {
            return m_localStore.DeleteBenefit(benefitID);
        }
        #endregion

        #region external punch validation
        /// <summary>
        /// Validates that the employee is allowed to punch at the current time
        /// based on the settings for lockouts and the overridenexpunch flag
        /// </summary>
        public bool EmployeeCanPunch(IEmployee employee)
        {
            // Returns true when the employee may punch now. With OverrideNextPunch set, the punch
            // is allowed once and the flag is cleared and saved. Otherwise today's lockouts are
            // checked: a punch before a leading Start, after a trailing End, or in a gap between
            // an End and the next Start is refused. Example with Start 08:00, End 12:00, Start
            // 13:00, End 17:00: 07:30, 12:30 and 17:30 are refused, while 10:00 is allowed. With
            // no lockouts today the punch is allowed.
            bool retVal = false;

            // shortcut - check the override flag first
            if (employee.OverrideNextPunch == false)
            {
                // Captured once so every comparison below uses the same instant; the lockout query
                // reads the time service again for the date.
                DateTime currentPunchTime = TimeService.CurrentTime;
                var allLockouts = GetLockoutsByIDAndDay(employee.GetID(), TimeService.CurrentTime.Date, false);
                // The query is narrowed to lockouts dated today and ordered by time, so the first
                // element is the earliest and the last is the latest.
                ILockout[] lockouts = allLockouts.Where(n => n.LockoutDate == currentPunchTime.Date).OrderBy(n => n.LockoutTime).ToArray();

                // now parse the startTime and endTime into dateTimes so we can compare
                if (lockouts != null && lockouts.Length > 0)
                {
                    // need to grab the start/stop times
                    var end = lockouts[lockouts.Length - 1].LockoutType == LockoutType.End ? lockouts[lockouts.Length - 1] : null;
                    // start and end are set only when the earliest lockout is a Start and the
                    // latest an End; otherwise the matching check is skipped.
                    var start = lockouts[0].LockoutType == LockoutType.Start ? lockouts[0] : null;

                    // do our basic start/end check
                    if (end != null)
                    {
                        // Both boundary checks are strict, so a punch exactly at the trailing End
                        // or leading Start time is not refused by them.
                        if (currentPunchTime.TimeOfDay > end.LockoutTime.TimeOfDay)
                        {
                            return false;
                        }
                    }
                    if (start != null) 
                    {
                        if (currentPunchTime.TimeOfDay < start.LockoutTime.TimeOfDay)
                        {
                            return false;
                        }
                    }


                    // The latest End before now, and the first Start after that End.
                    var prevEnd = lockouts
                        .Where(n => n.LockoutType == LockoutType.End && n.LockoutTime.TimeOfDay < currentPunchTime.TimeOfDay)
                        .OrderBy(n => n.LockoutTime)
                        .LastOrDefault();
                    
                    // With no End before now, the filter rejects every Start, so nextStart is null
                    // and this part does not refuse the punch.
                    var nextStart = lockouts
                        .Where(n => n.LockoutType == LockoutType.Start && prevEnd != null && n.LockoutTime.TimeOfDay > prevEnd.LockoutTime.TimeOfDay)
                        .OrderBy(n => n.LockoutTime)
                        .FirstOrDefault();


                    // retVal becomes true only when now lies between that End and that Start, so no
                    // Start has opened the day again since the End. After the final inversion, that
                    // case returns false.
                    if (prevEnd != null && nextStart != null)
                    {
                        // ensure our times are _after_ our start time and _before_ our end time
                        if (currentPunchTime.TimeOfDay > prevEnd.LockoutTime.TimeOfDay)
                        {
                            // Strict on both sides: a punch exactly at the End time or the next
                            // Start time is outside the gap.
                            if (currentPunchTime.TimeOfDay < nextStart.LockoutTime.TimeOfDay)
                            {
                                // we are inside the window                            
                                retVal = true;
                            }
                        }
                    }
                }
                else
                {
                    // No lockouts dated today means nothing restricts the punch.
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
                // The override is used once: clearing and saving it here means the following punch
                // goes through the lockout checks again.
                employee.OverrideNextPunch = false;
                this.UpdateEmployee(employee);
            }

            return !retVal;
        }
        #endregion

        #region total value methods
        /// <summary>
        /// Gets the total hours worked by this user
        /// </summary>
        public string BenefitsTotalHoursForUser(EntityIdentifier ID)
        {
            return m_localStore.BenefitsTotalHoursForUser(ID);
        }
        public string BenefitsTotalHoursForUser(EntityIdentifier ID, RealtimeEmployeeInquiry realTimeInfo)
        {
            decimal toReturn = 0;
            // The inquiry is used only when its ID is non-zero and its last punch was not denied;
            // then the benefit balances are summed and formatted with two decimals, so 12.5 and
            // 3.25 give "15.75". Otherwise the local store's total is returned.
            if (realTimeInfo.ID.ID != 0 && realTimeInfo.LastPunchType != PunchStatus.Deny)
            {
                foreach (var item in realTimeInfo.EmployeeBenefits)
                {
                    toReturn += item.Balance;
                }
                return toReturn.ToString("0.00");
            }
            else
            {
                // we're not using the array of hours user for anything else
                return this.BenefitsTotalHoursForUser(ID);
            }
        }

        /// <summary>
        /// Gets the last punch for an employee
        /// </summary>
        public DateTime LastPunchForUser(EntityIdentifier ID, out PunchStatus punchDirection, RealtimeEmployeeInquiry realTimeInfo)
        {
            // the local db will be the source of record for punch in history
            DateTime retVal = DateTime.MinValue;
            // set the direction initially to what we know - this can be overridden 
            // by the find in the db
            punchDirection = PunchStatus.Deny;

            // Both the direction and the time come from a fresh inquiry fetched without the cache,
            // which in LiveSync while Connected may reach the remote store under RemoteTimeout;
            // the Deny default set above is replaced by its value.
            realTimeInfo = this.GetRealtimeEmployeeDetails(ID, true);
            punchDirection = realTimeInfo.LastPunchType;
            retVal = realTimeInfo.LastPunchTime;
            return retVal;
        }

        /// <summary>
        /// A fresh inquiry is fetched only when the given one has a non-zero ID and a non-Deny last
        /// punch; otherwise the local store's last punch time is returned and the direction stays
        /// Deny.
        /// </summary>
        public DateTime LastPunchForUser_old(EntityIdentifier ID, out PunchStatus punchDirection, RealtimeEmployeeInquiry realTimeInfo)
        {
            // the local db will be the source of record for punch in history
            DateTime retVal = DateTime.MinValue;
            // set the direction initially to what we know - this can be overridden 
            // by the find in the db
            punchDirection = PunchStatus.Deny;

            if (realTimeInfo.ID.ID != 0 && realTimeInfo.LastPunchType != PunchStatus.Deny)
            {
                realTimeInfo = this.GetRealtimeEmployeeDetails(ID, true);
                punchDirection = realTimeInfo.LastPunchType;
                retVal = realTimeInfo.LastPunchTime;
                return retVal;
            }
            else
            {
                return this.m_localStore.LastPunchForUser(ID);
            } 
        }

        /// <summary>
        /// Gets the total hours worked by this user
        /// </summary>
        public decimal WorkedHoursForUser(EntityIdentifier ID)
        {
            return m_localStore.WorkedHoursForUser(ID);
        }
        public decimal WorkedHoursForUser(EntityIdentifier ID, RealtimeEmployeeInquiry realTimeInfo)
        {
            decimal toReturn = 0;
            // Same test as BenefitsTotalHoursForUser; an inquiry that passes but carries no worked
            // hours gives 0, and otherwise HoursThisPeriod is returned.
            if (realTimeInfo.ID.ID != 0 && realTimeInfo.LastPunchType != PunchStatus.Deny)
            {
                var whours = realTimeInfo.WorkedHours;
                if (whours != null)
                {
                    toReturn = whours.HoursThisPeriod;
                }
                return toReturn;
            }
            else
            {
                return this.WorkedHoursForUser(ID);
            }
        }

        /// <summary>
        /// Gets the total of all tips given to the employee
        /// </summary>
        public string TipsForUser(EntityIdentifier id)
        {
            // Tip totals come from the local store only.
            return m_localStore.TipsForUser(id);
        }
        #endregion

        #region individual list item refreshing
        /// <summary>
        /// Replaces the employee benefits with the list supplied
        /// </summary>
        public bool ReplaceEmployeeBenefitsForUser(EntityIdentifier ID, IEmployeeBenefit[] benefits)
        {
            // Both replace methods write only the local store; GetRealtimeEmployeeDetails calls
            // the local store's versions directly after a remote lookup.
            return this.m_localStore.ReplaceEmployeeBenefitsForUser(ID, benefits);
        }

        /// <summary>
        /// Replaces all the work hours with the object supplied
        /// </summary>
        public bool ReplaceWorkedHoursForUser(EntityIdentifier ID, IWorkedHours workedHours)
        {
            return this.m_localStore.ReplaceWorkedHoursForUser(ID, workedHours);
        }
        #endregion
        #endregion

        #region u default values
        public int GetNextFingerprintID()
        {
            // New fingerprint and employee IDs are issued by the local store.
            return m_localStore.GetNextFingerprintID();
        }

        public int GetNextEmployeeID()
        {
            return m_localStore.GetNextEmployeeID();
        }
        #endregion

        #region registration support
        /// <summary>
        /// Creates a registration for the specified employee type
        /// </summary>
        public IPunch CreateRegistrationForEmployee(IEmployee employee, DateTime recordedOn, int supervisorOverrideID,TransactionTypes regType)
        {
            // Registration punches and tips are built by the local store and not sent anywhere by
            // these methods.
            return m_localStore.CreateRegistrationForEmployee(employee, recordedOn, supervisorOverrideID,regType);
        }

        /// <summary>
        /// Creates a tip local object ready for insertion into a tip table or WCF call
        /// </summary>
        public ITip CreateTip(EntityIdentifier employeeID, decimal amount)
        {
            return m_localStore.CreateTip(employeeID, amount);
        }
        #endregion

        #region default sample values
        /// <summary>
        /// After the sample rows are loaded, the change event carries the new system info and, when
        /// there are subscribers, resets ConnectionMode from it.
        /// </summary>
        public void PopulateSampleData()
        {
            m_localStore.PopulateSampleData();
            RaiseSystemInfoChanged(m_localStore.GetSystemInfo());
        }
        #endregion

        #region host methods

        #region logging related
        /// <summary>
        /// Remote store only, on the caller's thread and with no timeout.
        /// </summary>
        public bool LogMetrics(int networkDisconnections, bool usingWifi, int uiTransitions)
        {
            return m_remoteStore.LogMetrics(networkDisconnections, usingWifi, uiTransitions);
        }
        #endregion

        #region database related
        /// <summary>
        /// Checks for updated version in the host
        /// </summary>
        public bool UpdateRequired(out bool terminalExists)
        {
            bool retVal = false;
            terminalExists = false;
            // Outside LiveSync both results are false and the host is not contacted. In LiveSync
            // the remote check runs under RemoteTimeout, and a remote exception leaves both values
            // false. After a failed wait, the method returns whatever retVal and tExists hold at
            // that moment, which stay false unless the remote call has just finished.
            if (ConnectionMode == ConnectionMode.LiveSync)
            {
                AutoResetEvent are = new AutoResetEvent(false);
                bool tExists = false;
                // try the remote store
                new Thread(() =>
                {
                    try
                    {
                        retVal = m_remoteStore.UpdateRequired(out tExists);
                    }
                    catch (Exception ex)
                    {
                        LogService.Log(LogZone.WCF, ex.Message);
                    }

                    are.Set();
                }) { IsBackground = true }.Start();

                if (are.WaitOne(RemoteTimeout, false) && ConnectionState == ConnectionState.Connected)
                {
                    terminalExists = tExists;
                    return retVal;
                }
                // tExists is also copied out on the fallback path after a failed wait or lost
                // connection.
                terminalExists = tExists;
            }
            return retVal;
        }
        #endregion 
        #endregion

        #region WCF methods
        //Make sure data will not be corupted
        public bool WCFCanConnect() 
        {
            return WCFCanConnect(true);
        }

        public bool WCFCanConnect(bool CheckLiveSyncMode)
        {
            ISystemInfo systemInfo = m_localStore.GetSystemInfo();
            bool WCFCanConnect = false;
            bool checkConnection = systemInfo.IsHostedMode ||
                                   systemInfo.HostIPAddress != "localhost";

            if (CheckLiveSyncMode)
            {
                if (ConnectionMode == ConnectionMode.LiveSync && m_remoteStore != null)
                {
                    if (checkConnection)
                    {
                        WCFCanConnect = m_remoteStore.WCFCanConnect();
                    }
                }
            }
            else
            {
                if (m_remoteStore != null)
                {
                    //check if forced to hosted mode
                    if (checkConnection)
                    {
                        WCFCanConnect = m_remoteStore.WCFCanConnect();
                    }
                }
            }
            return WCFCanConnect;
        }
                
        /// <summary>
        /// Reads the flag from the local system info on each access.
        /// </summary>
        public bool IsHostedMode
        {
            get 
            {
                return GetSystemInfo().IsHostedMode; 
            }
        }

        /// <summary>
        /// The result comes from the remote store's own test, called on this thread with no
        /// timeout.
        /// </summary>
        public bool TestHostedMode()
        {
            m_localStore.GetSystemInfo();
            bool Success=false;

            Success =m_remoteStore.TestHostedMode();
            
            return Success;
        }
        #endregion
        
        #region tricorder support

        public bool IsValidIPv4(string IP)
        {
            bool valid = false;

            if (string.IsNullOrEmpty(IP))
            {
                valid = false;
            }
            else
            {
                // Built from IPv4PATTERN on each call; the ^ and $ anchors require the whole
                // string to match, so trailing text such as a port number fails.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(IPv4PATTERN);
                valid = regex.IsMatch(IP);
            }

            return valid;
        }

        private const string IPv4PATTERN = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";

        /// <summary>
        /// The three members below are not served by the mux and throw NotSupportedException on
        /// every call.
        /// </summary>
        public IWorkedHours[] GetWorkedHours()
        {
            throw new NotSupportedException();
        }

        public IEmployeeBenefit[] GetEmployeeBenefitsByID(EntityIdentifier id)
        {
            throw new NotSupportedException();
        }

        public DateTime LastPunchForUser(EntityIdentifier ID)
        {
            throw new NotSupportedException();
        }

        #endregion

        /////////////////////////////////////////////////////////

        #region one time initialization routine for DataMux

        private void CheckRemoteStore()
        {
            // The lookup is repeated only while the field is null, so once found the remote store
            // is kept. A missing item, or one that is not an IDataService, leaves the field null
            // for the next call to retry.
            if (m_remoteStore == null)
            {
                m_remoteStore = RootWorkItem.Items.Get("item:REMOTE_DATA_STORE") as IDataService;
            }
        }

        #endregion

        /// <summary>
        /// Asked of the remote store only, on the caller's thread.
        /// </summary>
        public bool DoesTerminalExist()
        {
            return m_remoteStore.DoesTerminalExist();
        }

        /// <summary>
        /// Opens the key under HKEY_LOCAL_MACHINE, creating it if missing, and parses the named
        /// value with DateTime.Parse under the current culture; a missing value, a non-string value
        /// or unparsable text gives null.
        /// </summary>
        private DateTime? GetRegistryDate(string keyName)
        {
            using(var key = Registry.LocalMachine.CreateSubKey(@"Software\Ralnenex\PC600"))
            {
                var raw = key.GetValue(keyName, null) as string;
                if(raw == null) return null;
                
                try
                {
                    var date = DateTime.Parse(raw);
                    return date;
                }
                catch
                {
                    return null;
                }
                
            }
        }

        public DateTime? LastRESTUpdate
        {
            get { return GetRegistryDate("LastRESTUpdate"); }
            // A date is written as a string in MM/dd/yyyy HH:mm:ss form, creating the key if it
            // does not exist; null deletes the stored value when the key exists and otherwise does
            // nothing.
            set
            {
                using(var key = Registry.LocalMachine.OpenSubKey(@"Software\Ralnenex\PC600", true))
                {
                    if(value == null || !value.HasValue)
                    {
                        if (key == null) return;
                        key.DeleteValue("LastRESTUpdate");
                    }
                    else
                    {
                        if(key == null)
                        {
                            using(var newKey = Registry.LocalMachine.CreateSubKey(@"Software\Ralnenex\PC600"))
                            {
                                newKey.SetValue("LastRESTUpdate", value.Value.ToString("MM/dd/yyyy HH:mm:ss"), RegistryValueKind.String);
                            }
                        }
                        else
                        {
                            key.SetValue("LastRESTUpdate", value.Value.ToString("MM/dd/yyyy HH:mm:ss"), RegistryValueKind.String);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the same LastRESTUpdate registry value as the LastRESTUpdate property,
        /// so the two properties share one stored date.
        /// </summary>
        public DateTime? LastWCFUpdate
        {
            get { return GetRegistryDate("LastRESTUpdate"); }
            set
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"Software\Ralnenex\PC600", true))
                {
                    if (value == null || !value.HasValue)
                    {
                        if (key == null) return;
                        key.DeleteValue("LastRESTUpdate");
                    }
                    else
                    {
                        if (key == null)
                        {
                            using (var newKey = Registry.LocalMachine.CreateSubKey(@"Software\Ralnenex\PC600"))
                            {
                                newKey.SetValue("LastRESTUpdate", value.Value.ToString("MM/dd/yyyy HH:mm:ss"), RegistryValueKind.String);
                            }
                        }
                        else
                        {
                            key.SetValue("LastRESTUpdate", value.Value.ToString("MM/dd/yyyy HH:mm:ss"), RegistryValueKind.String);
                        }
                    }
                }
            }
        }

        public void RevertDatabaseToFactoryState()
        {
            m_localStore.RevertDatabaseToFactoryState();
        }

        #region scheduled events
        /// <summary>
        /// Sets the complete set of scheduled events
        /// </summary>
        /// <param name="events">An array of scheduled events</param>
        /// <returns>true, if successful, false otherwise</returns>
        public bool SetSchedule(RecurringEvent[] events)
        {
            // Schedule calls in this region pass to the local store unchanged.
            return m_localStore.SetSchedule(events);
        }

        /// <summary>
        /// Add a single scheduled event to the existing event collection
        /// </summary>
        /// <param name="event">A scheduled event</param>
        /// <returns>true, if successful, false otherwise</returns>
        public bool AddScheduleEvent(RecurringEvent @event)
        {
            return m_localStore.AddScheduleEvent(@event);
        }

        /// <summary>
        /// Gets the full set of scheduled events
        /// </summary>
        /// <returns>An array of scheduled events</returns>
        public RecurringEvent[] GetSchedule()
        {
            return m_localStore.GetSchedule();
        }

        /// <summary>
        /// Removes an event based on its unique ID
        /// </summary>
        /// <param name="eventID">The unique ID to search for</param>
        /// <returns>true, if successful, false otherwise</returns>
        public bool DeleteScheduleEvent(Guid eventID)
        {
            return m_localStore.DeleteScheduleEvent(eventID);
        }

        /// <summary>
        /// Sets the event callback duration in milliseconds
        /// </summary>
        /// <param name="durationMs">the duration in milliseconds of the wake period between scheduler checks</param>
        /// <returns>true, if successful, false otherwise</returns>
        public bool SetScheduleDuration(int durationMs)
        {
            return m_localStore.SetScheduleDuration(durationMs);
        }
        #endregion

        #region employee department

        /// <summary>
        /// Matches allowed-department rows to the employee by EmployeeID, looks up each department
        /// by its ID, and adds the first row found. With no matching rows the result is an empty
        /// array. Example: rows for departments 3 and 5 give a two-element array in row order.
        /// </summary>
        public IDepartment[] GetDepartmentsForEmployee(IEmployee employee)
        {
            var allowedDepartmentsForEmployee = this.GetEmployeeAllowedDepartments()
                                                    .Where(n => n.EmployeeID == employee.EmployeeID)
                                                    .ToArray();
            
            IDepartment[] departments = null;

            if (allowedDepartmentsForEmployee == null 
                || allowedDepartmentsForEmployee.Length == 0)
            {
                departments = new IDepartment[] { };
            }
            else
            {
                var retList = allowedDepartmentsForEmployee != null ?
                    new List<IDepartment>(allowedDepartmentsForEmployee.Length) : null;

                foreach (IEmployeeAllowedDepartment department in allowedDepartmentsForEmployee)
                {
                    var lookup = GetDepartmentsByID(department.DepartmentID);
                    if (lookup != null)
                    {
                        retList.Add(lookup.FirstOrDefault());
                    }
                }

                departments = retList != null ? retList.ToArray() : null;
            }


            return departments;
        }

#endregion

        /// <summary>
        /// In LiveSync, sets the state from the remote store's probe: Connected on success and Idle
        /// otherwise, with the usual event and cache clear on a real change. The probe is called
        /// directly, so the localhost and hosted-mode test in WCFCanConnect is not applied. Other
        /// modes leave the state as it is.
        /// </summary>
        public void RefreshConnectionState()
        {
            if (ConnectionMode == ConnectionMode.LiveSync)
            {
                if(m_remoteStore.WCFCanConnect())
                {
                    ConnectionState = ConnectionState.Connected;
                }
                else
                {
                    ConnectionState = ConnectionState.Idle;
                }
            }
        }

        /// <summary>
        /// Return all the fingerprints from the server
        /// </summary>
        public IFingerprintFMD[] FetchServerFingerPrintFMDs(bool IncludeAllTemplates)
        {
            // Fingerprint fetch, fingerprint upload and sync completion go to the remote store
            // only, on the caller's thread and with no timeout.
            return m_remoteStore.FetchServerFingerPrintFMDs(IncludeAllTemplates);
        }

        /// <summary>
        /// Update the fingerprints on the server
        /// </summary>
        public bool UpdateServerFingerPrintFMDs(DateTime SyncTime, IFingerprintFMD[] Fingers)
        {
            return m_remoteStore.UpdateServerFingerPrintFMDs(SyncTime, Fingers);
        }

        /// <summary>
        /// Complete the sync operation by updating sync dates on the terminal and server
        /// </summary>
        public void CompleteSyncOperation(DateTime UpdateTime, DateTime LastSync)
        {
            m_remoteStore.CompleteSyncOperation(UpdateTime, LastSync);
        }

        /// <summary>
        /// Update punch sent date
        /// </summary>
        public bool UpdatePunchSentDate(Guid PunchGuid, DateTime SentDateTime)
        {
            // The sent date is recorded in the local store only.
            return m_localStore.UpdatePunchSentDate(PunchGuid, SentDateTime);
        }

        public string GetWebServiceAddress()
        {
            return m_remoteStore.GetWebServiceAddress();
        }
    }
}

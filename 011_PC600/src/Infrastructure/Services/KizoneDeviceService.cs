/*
 * Drives the terminal's hardware and network state on Windows CE through OpenNETCF. The
 * constructor opens the KizoneIO wrapper, turns the backlight on, loads the interface list and
 * hooks power notifications. Once a WiFiService is assigned and reports initialization, a
 * background thread polls the current NIC every ten seconds. When the address or mask differs from
 * the last one seen, it raises IPAddressChanged or SubnetChanged on the thread pool. Network
 * settings are read and written both through the interface objects and directly under the TCP/IP
 * registry keys in NICKeys, followed by a rebind. Dispose sets m_shutdown, which ends the polling
 * thread within half a second.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.Win32;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Net;
using OpenNETCF.Net.NetworkInformation;
using OpenNETCF.Windows.Forms;
using OpenNETCF.WindowsCE;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using ResetCommon;

namespace PC600.Infrastructure.Services
{
    public class KizoneDeviceService : IDeviceService, IDisposable
    {
        private const int LEDTimeout = 750;

        /// <summary>
        /// Milliseconds the buzzer stays on in PlayBadgeBuzzer.
        /// </summary>
        private const int BadgeBeepTime = 150;

        /// <summary>
        /// Returned by MACAddress when no NIC is known or reading its physical address throws, and
        /// then cached like a real address.
        /// </summary>
        const string EMULATOR = "EMULATOR";

        private MemoryMonitor m_memoryMonitor;

        private NetworkInterfaceWatcher m_nicWatcher;

        /// <summary>
        /// Set by Dispose; the polling thread checks it every 500 ms and exits when it is true.
        /// </summary>
        bool m_shutdown;
        /// <summary>
        /// Cache for MACAddress; once set, including to EMULATOR, it is never recomputed.
        /// </summary>
        string m_serialNumber;

        // track the active NIC
        INetworkInterface m_nic;

        /// <summary>
        /// Hardware wrapper, also used as the lock object for relay and battery calls so they do
        /// not overlap.
        /// </summary>
        KizoneIO m_io;

        /// <summary>
        /// Last IP and subnet seen by the polling thread; an event fires only when a new reading
        /// differs from these.
        /// </summary>
        IPAddress m_oldip;
        IPAddress m_oldSubnet;

        /// <summary>
        /// One-shot timer reused by ActivateRelay, so repeated activations push back the switch-off
        /// time instead of creating more timers.
        /// </summary>
        Timer m_relayTimer;
        [EventPublication("event:IPAddressChanged")]
        public event EventHandler<GenericEventArgs<IPAddress>> IPAddressChanged;

        [EventPublication("event:SubnetChanged")]
        public event EventHandler<GenericEventArgs<IPAddress>> SubnetChanged;

        [EventPublication("event:PowerStatusChanged")]
        public event EventHandler<EventArgs> PowerStatusChanged;

        /// <summary>
        /// Snapshot taken by LoadInterfaceList; GetCurrentNIC searches only this array, so an
        /// interface that appears later is not seen until the list is reloaded.
        /// </summary>
        public INetworkInterface[] NetworkInterfaceList { get; private set; }

        /// <summary>
        /// Guards the m_nic update made from the WiFiEnabledChanged handler.
        /// </summary>
        object m_nicSyncRoot = new object();

        /// <summary>
        /// Unknown means the status has not been read yet; the getter then queries the OS.
        /// </summary>
        PowerLineStatus m_powerLineStatus = PowerLineStatus.Unknown;

        IWiFiService m_wifi;

        /// <summary>
        /// Order matters: KizoneIO must exist before SetBacklightState, and the interface list is
        /// loaded before the watcher or any NIC lookup uses it. The active NIC is not chosen here;
        /// that waits until WiFiService is assigned.
        /// </summary>
        public KizoneDeviceService()
        {
            // initialzie I/O and make sure the backlight is on (maybe it was in the resume process)
            m_io = new KizoneIO();
            m_shutdown = false;
            SetBacklightState(true);

            Common.UpdateDhcpOptionForAdapters();

            LoadInterfaceList();

            m_nicWatcher = new NetworkInterfaceWatcher();
            m_nicWatcher.InterfaceStatusChange += new InterfaceStatusDelegate(m_nicWatcher_InterfaceStatusChange);

            PowerManagement.PowerStateChange += new DeviceNotification(PowerManagement_PowerStateChange);
        }

        /// <summary>
        /// Called on an OS power notification; rereads the line status and leaves it to the
        /// PowerLineStatus setter to decide whether PowerStatusChanged is raised.
        /// </summary>
        void PowerManagement_PowerStateChange()
        {
            PowerStatus powerStatus = SystemInformation2.PowerStatus;
            PowerLineStatus = powerStatus.PowerLineStatus;
        }

        public PowerLineStatus PowerLineStatus
        {
            get
            {
                // Lazy first read; after that the cached value changes only through power
                // notifications.
                if (m_powerLineStatus == PowerLineStatus.Unknown)
                {
                    PowerStatus powerStatus = SystemInformation2.PowerStatus;
                    m_powerLineStatus = powerStatus.PowerLineStatus;
                }

                return m_powerLineStatus;
            }

            private set
            {
                // Raises PowerStatusChanged only on a real change, e.g. Offline to Online, not
                // when a notification repeats the same status.
                if (value != m_powerLineStatus)
                {
                    m_powerLineStatus = value;
                    PowerStatusChanged.Fire(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Read from the OS on every access, with no caching, unlike PowerLineStatus.
        /// </summary>
        public int BatteryPercent
        {
            get
            {
                PowerStatus powerStatus = SystemInformation2.PowerStatus;
                return powerStatus.BatteryLifePercent;
            }
        }

        public IWiFiService WiFiService
        {
            get { return m_wifi; }
            // Subscribes to the service's events and, if it has already finished initializing,
            // runs the initialization handler at once so the polling thread still starts.
            set
            {
                m_wifi = value;
                m_wifi.InitializationComplete += WiFiService_InitializationComplete;
                // When Wi-Fi is switched on or off, the active NIC is chosen again so m_nic
                // follows the Wi-Fi or Ethernet choice made in GetCurrentNIC.
                m_wifi.WiFiEnabledChanged += ((sender, e) =>
                                              {
                                                  lock (m_nicSyncRoot)
                                                  {
                                                      m_nic = GetCurrentNIC();
                                                  }
                                              });

                if (m_wifi.Initialized)
                {
                    WiFiService_InitializationComplete(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Picks the active NIC, refreshes its data, then starts the polling thread; each call
        /// starts a new thread.
        /// </summary>
        void WiFiService_InitializationComplete(object sender, EventArgs e)
        {
            m_nic = GetCurrentNIC();

            if (m_nic != null)
            {
                m_nic.Refresh();
            }

            // we need to start the thread that monitors the IP address 
            var workerThread = new OpenNETCF.Threading.Thread2(NICWatcherThreadProc)
            {
                IsBackground = true
            };
            // A background thread does not keep the process alive; it also ends on its own once
            // m_shutdown is set.
            workerThread.Start();
        }

        void m_nicWatcher_InterfaceStatusChange(string interfaceName, InterfaceStatus newStatus)
        {
        }

        /// <summary>
        /// Runs Dispose if the object was never disposed explicitly; Dispose itself suppresses this
        /// finalizer.
        /// </summary>
        ~KizoneDeviceService()
        {
            this.Dispose();
        }

        /// <summary>
        /// Resolved from the IoC root container on each access rather than stored.
        /// </summary>
        public IConfigurationService ConfigurationService
        {
            get { return RootWorkItem.Services.Get<IConfigurationService>(); }
        }

        public ILogService LogService
        {
            get 
            { 
                return RootWorkItem.Services.Get<ILogService>(); 
            }
        }

        private void NICWatcherThreadProc()
        {
            var nid = GetNetworkInfoByNIC(GetCurrentNIC());

            var currentNic = GetCurrentNIC();
            // If this first reading fails, the old values stay null, so the first successful
            // reading counts as a change and raises both events.
            if (nid != null)
            {
                m_oldip = nid.ip;
                m_oldSubnet = nid.subnet;
            }

            while (true)
            {
                // ten second wait
                for (int i = 0; i < 20; i++)
                {
                    // Checked every half second so Dispose stops the thread within about 500 ms.
                    if (m_shutdown)
                    {
                        return;
                    }
                    System.Threading.Thread.Sleep(500);
                }

                // Any exception in a pass is swallowed so the thread keeps polling on the next
                // cycle.
                try
                {
                    var nic = GetCurrentNIC();
                    if ((nic != null) && (currentNic != nic))
                    {
                        currentNic = nic;
                    }

                    // GetNetworkInfoByNIC returns null for a null NIC or when its IP properties
                    // cannot be read; the pass is then skipped.
                    nid = GetNetworkInfoByNIC(nic);
                    if (nid != null)
                    {
                        // check3 for IP change
                        var newip = nid.ip;
                        if (!newip.Equals(m_oldip))
                        {
                            WaitCallback IP_callback = null;
                            {
                                // tell the NIC to refresh its settings
                                if (m_nic != null)
                                {
                                    m_nic.Refresh();
                                }

                                // The handler is copied to a local so an unsubscribe on another
                                // thread cannot null it between the check and the call. The call
                                // runs on a pool thread so a slow subscriber does not delay
                                // polling.
                                var handler = IPAddressChanged;

                                if (handler != null)
                                {
                                    if (IP_callback == null)
                                    {
                                        IP_callback =
                                            a =>
                                            handler(this,
                                                    new GenericEventArgs<IPAddress>(newip));
                                    }

                                    ThreadPool.QueueUserWorkItem(IP_callback);
                                }
                            }


                            // Updated even when nobody is subscribed, so a later subscriber hears
                            // only about further changes.
                            m_oldip = newip;
                        }

                        // check for Subnet change
                        var newSubnet = nid.subnet;
                        if (!newSubnet.Equals(m_oldSubnet))
                        {
                            WaitCallback subnet_callback = null;
                            {
                                var handler = SubnetChanged;

                                if (handler != null)
                                {
                                    if (subnet_callback == null)
                                    {
                                        subnet_callback =
                                            a =>
                                            handler(this,
                                                    new GenericEventArgs<IPAddress>
                                                        (newSubnet)
                                                );
                                    }

                                    ThreadPool.QueueUserWorkItem(subnet_callback);
                                }
                            }

                            m_oldSubnet = newSubnet;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Creates an OpenNETCF memory monitor with a threshold given as a percentage of program
        /// memory; Dispose releases it.
        /// </summary>
        public void StartMemoryCheck(int percentThreshold)
        {
            m_memoryMonitor = MemoryMonitor.CreatePercentageProgramMemoryMonitor(percentThreshold);
        }

        /// <summary>
        /// m_shutdown is set first to end the polling thread. Each member is nulled after disposal,
        /// so a second call, e.g. Shutdown after Dispose, skips them.
        /// </summary>
        public void Dispose()
        {
            m_shutdown = true;
            GC.SuppressFinalize(this);

            if (m_memoryMonitor != null)
            {
                m_memoryMonitor.Dispose();
                m_memoryMonitor = null;
            }

            if (m_nicWatcher != null)
            {
                m_nicWatcher.Dispose();
                m_nicWatcher = null;
            }
        }

        public void Shutdown()
        {
            this.Dispose();
        }

        public void SoftReset()
        {
            // With a debugger attached, execution breaks first so the session can be inspected
            // before the device reboots.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
            
            PowerManagement.SoftReset();
        }

        /// <summary>
        /// Case-insensitive substring match: an adapter named "rt28701" matches
        /// comm\RT28701\Parms\Tcpip. Returns the first match in NICKeys order, or null.
        /// </summary>
        private string GetNICRegKeyByAdapter(string adapterName)
        {
            foreach (var key in NICKeys)
            {
                if (key.IndexOf(adapterName, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return key;
                }
            }

            return null;
        }

        private string NICRegKey
        {
            get
            {
                // The Wi-Fi adapter's key is used only when Wi-Fi is supported, not disabled by
                // the user, and a key matches its name; otherwise the first entry is used.
                if (m_wifi.WiFiSupported && !m_wifi.WiFiUserDisabled)
                {
                    var key = GetNICRegKeyByAdapter(m_wifi.AdapterName);
                    if (key != null)
                    {
                        return key;
                    }
                }

                // if that fails try....
                return NICKeys[0];
            }
        }

        /// <summary>
        /// TCP/IP parameter key paths under HKEY_LOCAL_MACHINE, one per adapter type; the order
        /// matters for the NICRegKey fallback.
        /// </summary>
        string[] NICKeys = new string[]
                           {
                               @"comm\DM9CE1\Parms\Tcpip",
                               @"comm\RT28701\Parms\Tcpip"
                           };

        /// <summary>
        /// Clears the static IP, mask, DNS and gateway and sets EnableDHCP to 1 for every key in
        /// NICKeys that exists. A failure on one key is logged and the next key is still tried. The
        /// final rebind applies the change to m_nic only.
        /// </summary>
        public void SetFactoryNetworkSettings()
        {
            for (var i = 0; i < NICKeys.Length; i++)
            {
                try
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(NICKeys[i], true))
                    {
                        if (key != null)
                        {
                            // clear user overrides in the static settings
                            key.DeleteValue("IpAddress", false);
                            key.DeleteValue("Subnetmask", false);
                            key.DeleteValue("DNS", false);
                            key.DeleteValue("DefaultGateway", false);

                            // enable DHCP
                            key.SetValue("EnableDHCP", 1, RegistryValueKind.DWord);

                            // Flush writes the values to the persistent registry before the device
                            // may be reset.
                            key.Flush();
                            key.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogService.Log(LogZone.Error, ex);

                    // this may fail on certain OS's where Parms or Tcpip are restricted or do not conform
                }
            }

            // call the network manager to apply the new settings
            RebindCurrentNIC();
        }

        /// <summary>
        /// Flags the reset request in the application's registry key and forces IdleScreenEnabled
        /// to 1 only if that value already exists. It restores DHCP defaults unless a debugger is
        /// attached, then waits 500 ms and soft-resets.
        /// </summary>
        public void HardReset()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Ralnenex\PC600"))
            {
                key.SetValue("ResetRequested", 1, RegistryValueKind.DWord);
                var refreshIdleScreenEnabled = key.GetValue("IdleScreenEnabled");
                if (refreshIdleScreenEnabled != null)
                {
                    key.SetValue("IdleScreenEnabled", 1, RegistryValueKind.DWord);
                }
                key.Flush();
            }

            // Skipped under a debugger, so the device's network settings stay unchanged while
            // debugging.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                // reset the network settings to factory state
                SetFactoryNetworkSettings();
            }

            // gives the registry changes time to flush before the unit is rebooted
            Thread.Sleep(500);
            SoftReset();
        }

        /// <summary>
        /// Returns the first WirelessZeroConfig interface when Wi-Fi is supported and not disabled
        /// by the user, else the first Ethernet interface. Returns null if none matches or anything
        /// throws, e.g. while WiFiService is still unset.
        /// </summary>
        public INetworkInterface GetCurrentNIC()
        {
            try
            {
                if (WiFiService.WiFiSupported && !WiFiService.WiFiUserDisabled)
                {
                    var wNic =
                        NetworkInterfaceList.Where(ni => ni is WirelessZeroConfigNetworkInterface).FirstOrDefault();
                    return wNic;
                }

                // Also reached when the user disables Wi-Fi, so the device falls back to Ethernet.
                var eNic = NetworkInterfaceList.Where(ni => ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet).
                    FirstOrDefault();

                return eNic;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a NetworkInformation snapshot: the DHCP flag, the current IP and mask after a
        /// refresh, and the gateway read from the registry. A null NIC throws inside the first try
        /// and returns null, as does any failure to read the IPv4 properties.
        /// </summary>
        public NetworkInformation GetNetworkInfoByNIC(INetworkInterface nic)
        {
            var nid = new NetworkInformation();

            try
            {
                nid.bDHCP = nic.GetIPProperties().GetIPv4Properties().IsDhcpEnabled;
            }
            catch (System.Exception)
            {
                return null;
            }

            if (nic == null)
            {
                return null;
            }
            // refresh current NIC info
            nic.Refresh();

            // Read after Refresh so the values reflect the adapter's current state.
            nid.ip = nic.CurrentIpAddress;
            nid.subnet = nic.CurrentSubnetMask;

            // gateway is not set when DHCP is enabled, we have to convert the nic name to the NIC key for the registry
            var regKey = GetNICRegKeyByAdapter(nic.Name);
            // Gateway_get returns IPAddress.Any whenever it cannot read a gateway, including when
            // no registry key matches the adapter name.
            nid.gateway = Gateway_get(regKey, nid.bDHCP);

            return nid;
        }


        /// <summary>
        /// used for Wi-Fi config only
        /// </summary>
        public bool SetNetworkInfoByNIC(INetworkInterface nic, NetworkInformation ni)
        {
            // Reading the IP properties, reading the IPv4 properties and setting the DHCP switch
            // each get one retry after 100 ms. A second failure is logged and returns false before
            // any address or DNS is changed.
            var regKey = GetNICRegKeyByAdapter(nic.Name);

            var nicProps = nic.GetIPProperties();
            if (nicProps == null)
            {
                // wait a little and try again
                System.Threading.Thread.Sleep(100);
                nicProps = nic.GetIPProperties();
                if (nicProps == null)
                {
                    LogService.Log(LogZone.Error, "Unable to query IPProperties for setting DHCP");
                    return false;
                }
            }

            var nicIPv4Properties = nicProps.GetIPv4Properties();
            if (nicIPv4Properties == null)
            {
                // wait a little and try again
                System.Threading.Thread.Sleep(100);
                nicIPv4Properties = nicProps.GetIPv4Properties();

                if (nicIPv4Properties == null)
                {
                    LogService.Log(LogZone.Error, "Unable to query IPv4Properties for setting DHCP");
                    return false;
                }
            }

            try
            {
                nicIPv4Properties.IsDhcpEnabled = ni.bDHCP;
            }
            catch (System.Exception)
            {
                // wait a little and try again
                System.Threading.Thread.Sleep(100);
                try
                {
                    nicIPv4Properties.IsDhcpEnabled = ni.bDHCP;
                }
                catch (System.Exception ex)
                {
                    LogService.Log(LogZone.Error, "Unable to set DHCP: " + ex.Message);
                    return false;
                }
            }

            // In static mode only non-null fields are applied, so a null IP keeps the adapter's
            // current address. The gateway replaces the first list entry, or is added if the list
            // is empty.
            if (!ni.bDHCP)
            {
                // set static IP address
                if (ni.ip != null)
                {
                    nic.CurrentIpAddress = ni.ip;
                }

                if (ni.subnet != null)
                {
                    nic.CurrentSubnetMask = ni.subnet;
                }

                if (ni.gateway != null)
                {
                    var nicP = nic.GetIPProperties();
                    var gatewayAddresses = nicP.GatewayAddresses;
                    if (gatewayAddresses.Count == 0)
                    {
                        gatewayAddresses.Add(ni.gateway);
                    }
                    else
                    {
                        gatewayAddresses[0].Address = ni.gateway;
                    }
                }

                // set static DNS
                var dns = ConfigurationService.GetEnvironmentConfiguration().StaticDNS;
                // The static DNS comes from the environment configuration, not from ni.
                SetDNS(regKey, dns);
            }
            else
            {
                // With DHCP on, DNS is written as a single empty string.
                SetDNS(regKey, null);
            }

            try
            {
                // Rebind applies the DHCP, address and registry DNS changes; true is returned only
                // if it succeeds.
                nic.Rebind();
            }
            catch (System.Exception ex)
            {
                LogService.Log(LogZone.Error, "Unable to set Rebind after setting DHCP: "+ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Computed once from m_nic's physical address with colons removed, e.g. 00:11:22:AA:BB:CC
        /// becomes 001122AABBCC. If m_nic is still null at the first read, EMULATOR is cached and
        /// returned from then on.
        /// </summary>
        public string MACAddress
        {
            get
            {
                if (m_serialNumber == null)
                {
                    try
                    {
                        // NIC exists, return its serial
                        if (m_nic != null)
                        {
                            m_serialNumber = m_nic.GetPhysicalAddress().ToString();
                            m_serialNumber = m_serialNumber.Replace(":", string.Empty);
                        }
                        else
                        {
                            m_serialNumber = EMULATOR;
                        }
                    }
                    catch
                    {
                        m_serialNumber = EMULATOR;
                    }
                }

                return m_serialNumber;
            }
        }

        /// <summary>
        /// Reads DhcpDefaultGateway when DHCP is on and DefaultGateway when it is off, each as a
        /// multi-string whose first entry is parsed. A missing key or value, an empty list or an
        /// unparsable entry gives IPAddress.Any. Example: DHCP on with only DefaultGateway present
        /// also returns IPAddress.Any. The key is closed in finally on every path.
        /// </summary>
        protected IPAddress Gateway_get(string regKey, bool bDHCP)
        {
            RegistryKey key = null;
            try
            {
                key = Registry.LocalMachine.OpenSubKey(regKey, false);
                if (key == null)
                {
                    LogService.Log(LogZone.Warning, "NIC registry key does not exist");
                    return IPAddress.Any;
                }

                string[] names = key.GetValueNames();
                string[] def_gw = null;

                if (names.Contains("DhcpDefaultGateway") && (bDHCP != false))
                {
                    // "DhcpDefaultGateway" default gateway
                    def_gw = (string[])key.GetValue("DhcpDefaultGateway", new string[] { "0.0.0.0" });
                }
                else if (names.Contains("DefaultGateway") && (bDHCP == false))
                {
                    // "DefaultGateway" default gateway
                    def_gw = (string[])key.GetValue("DefaultGateway", new string[] { "0.0.0.0" });
                }
                else
                {
                    return IPAddress.Any;
                }

                if (def_gw == null || def_gw.Length == 0)
                {
                    LogService.Log(LogZone.Debug, "Gateway registry value is empty");
                    return IPAddress.Any;
                }

                try
                {
                    var address = IPAddress.Parse(def_gw[0]);
                    if (address.ToString() == "Unknown")
                    {
                        address = IPAddress.Any;
                    }
                    return address;
                }
                catch (Exception ex)
                {
                    LogService.Log(LogZone.Warning, string.Format("Cannot parse gateway address '{0}': {1}", def_gw[0], ex.Message));
                    return IPAddress.Any;
                }
            }
            catch (Exception)
            {
                LogService.Log(LogZone.Error, "Error loading the gateway address.");
                return IPAddress.Any;
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Rebinds only m_nic. It does nothing until WiFiService initialization has chosen a NIC,
        /// and it logs rebind failures without throwing.
        /// </summary>
        protected void RebindCurrentNIC()
        {
            if (m_nic == null)
            {
                return;
            }

            try
            {
                m_nic.Rebind(); 
            }
            catch(Exception ex)
            {
                LogService.Log(LogZone.Error, "Error rebinding NIC: "+ex.Message);
            }
        }

        /// <summary>
        /// Writes DNS as a one-entry multi-string: the address text, or an empty string for null. A
        /// missing key is ignored, and the key is disposed in finally even if SetValue throws.
        /// </summary>
        private void SetDNS(string regName, IPAddress address)
        {
            var dns = new string[] { (address == null) ? string.Empty : address.ToString() };

            RegistryKey key = Registry.LocalMachine.OpenSubKey(regName, true);
            try
            {
                if (key != null)
                {
                    key.SetValue("DNS", dns, RegistryValueKind.MultiString);
                    key.Flush();
                    key.Close();

                    // give it a chance to flush those dns changes to the registry (that CF writes in a different thread?)
                    System.Threading.Thread.Sleep(10);
                }
            }
            finally
            {
                if (key != null)
                {
                    ((IDisposable)key).Dispose();
                }
            }
        }

        public void PlayBadgeBuzzer()
        {
            // Runs on a pool thread so the caller is not blocked for the 150 ms beep.
            ThreadPool.QueueUserWorkItem(a =>
            {
                m_io.Buzzer(true);

                System.Threading.Thread.Sleep(BadgeBeepTime);

                m_io.Buzzer(false);                
            });
        }

        public void SetBacklightState(bool on)
        {
            m_io.SetBacklightState(on);
        }

        /// <summary>
        /// Turns the relay on and schedules it off after durationSeconds. A call while it is on
        /// restarts the countdown: 5 s, then 3 s two seconds later, keeps it on until 5 s after the
        /// first call.
        /// </summary>
        public void ActivateRelay(int durationSeconds)
        {
            lock (m_io)
            {
                m_io.SetRelayState(true);

                if (m_relayTimer == null)
                {
                    m_relayTimer = new Timer(RelayDeactivate, null, durationSeconds * 1000, Timeout.Infinite);
                }
                else
                {
                    m_relayTimer.Change(durationSeconds * 1000, Timeout.Infinite);
                }
            }
        }

        /// <summary>
        /// Timer callback; takes the same lock as ActivateRelay so the two cannot interleave.
        /// </summary>
        void RelayDeactivate(object state)
        {
            lock (m_io)
            {
                m_io.SetRelayState(false);
            }
        }

        /// <summary>
        /// ThreadOption.Caller means the LEDs change on the publisher's thread.
        /// </summary>
        [EventSubscription("event:ChangeIndicatorStatus", ThreadOption.Caller)]
        public void OnChangeIndicatorStatus(object o, GenericEventArgs<ClockIndicatorStatus> status)
        {
            SetIndicatorStatus(status.Value);
        }

        public void SetIndicatorStatus(ClockIndicatorStatus status)
        {
            // Each state sets all three LEDs, so at most one color stays lit; a status not listed
            // leaves the LEDs as they were.
            switch (status)
            {
                case ClockIndicatorStatus.OFF:
                    m_io.GreenLED(false);
                    m_io.RedLED(false);
                    m_io.BlueLED(false);
                    break;

                case ClockIndicatorStatus.PUNCH:
                    m_io.GreenLED(false);
                    m_io.RedLED(false);
                    m_io.BlueLED(true);
                    break;

                case ClockIndicatorStatus.SUCCESS:
                    m_io.GreenLED(true);
                    m_io.RedLED(false);
                    m_io.BlueLED(false);
                    break;

                case ClockIndicatorStatus.REJECT:
                    m_io.GreenLED(false);
                    m_io.RedLED(true);
                    m_io.BlueLED(false);
                    break;
            }
        }

        /// <summary>
        /// Re-enumerates all interfaces; existing references such as m_nic are not replaced by this
        /// call.
        /// </summary>
        public void LoadInterfaceList()
        {
            NetworkInterfaceList = null;
            // force reset of all network interface info, which reloads all interfaces
            NetworkInterfaceList = NetworkInterface.GetAllNetworkInterfaces();
        }

        /// <summary>
        /// Returns volts, or -1 if the hardware reading is unavailable or fails.
        /// </summary>
        public double GetBatteryVoltage()
        {
            lock (m_io)
            {
                return m_io.GetBatteryVoltage();
            }
        }
    }
}

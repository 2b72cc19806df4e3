/*
 * Reads and changes the IP settings of two network adapters: a wired one matched by a fixed name,
 * and a wireless one found by name prefix or from the registry. It also answers questions about
 * the local host. A host address list is fetched once at construction and then refreshed by a
 * 30-second timer, and IsLocalAddress reads that list. Each adapter operation enumerates the
 * OpenNETCF interfaces and acts on the one whose name matches. Most setters then refresh or rebind
 * that adapter and flush HKEY_LOCAL_MACHINE. A single lock object serialises these operations and
 * the cache refresh, so a slow call such as a ping holds off all the others.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Linq;

using System.Runtime.InteropServices;   // for registry flushing

using Microsoft.Win32;
using OpenNETCF.Net.NetworkInformation;

namespace PC600.Infrastructure
{
    public class NetworkService : DisposableBase, INetworkService
    {
        /// <summary>
        /// Flushes pending writes under the given registry key handle; SaveRegsitry passes the
        /// predefined HKEY_LOCAL_MACHINE handle declared below.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern int RegFlushKey(uint hKey);

        // special winCE registry keys
        private const uint HKEY_LOCAL_MACHINE = 0x80000002;


        /// <summary>
        /// Lets only the first lookup of WiFiAdapterName that finds nothing spend up to 20 seconds
        /// polling; it is set false just before that wait starts and is never set back.
        /// </summary>
        private static Boolean WAIT_ON_WIFICARD_NAME = true;
        /// <summary>
        /// Static cache of the wireless adapter name, shared by every instance. Null means no
        /// lookup has run yet, and a value starting with "NONE" means the last lookup found
        /// nothing; both cause a fresh scan on the next read.
        /// </summary>
        private static String _WiFiAdapterName = null;

        // adapter cache members
        private IPAddress[] m_addressList;

        /// <summary>
        /// Guards m_addressList and every adapter query or change, so timer refreshes, pings and
        /// setters never run at the same time.
        /// </summary>
        private Object m_syncRoot = new Object();
        /// <summary>
        /// Drives AdapterRefreshProc; ReleaseManagedResources disposes it, which stops further
        /// callbacks.
        /// </summary>
        private Timer m_timer;

        /// <summary>
        /// Fills the address cache synchronously, so IsLocalAddress has data before the first timer
        /// tick arrives.
        /// </summary>
        public NetworkService()
        {
            lock (m_syncRoot)
            {
                m_addressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            }
            // The first callback comes 30 seconds after construction, and the callbacks repeat
            // every 30 seconds after that.
            m_timer = new Timer(AdapterRefreshProc, null, 30000, 30000);
        }

        protected override void ReleaseManagedResources()
        {
            m_timer.Dispose();
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread. The cache is replaced only when the fresh
        /// list differs, either by length or by holding an address missing from the old list.
        /// Example: cached {A, B} and fresh {A, C} have equal length, but C is not in the cache, so
        /// the fresh list is taken. Fresh {B, A} leaves the cache untouched, since order is not
        /// compared.
        /// </summary>
        private void AdapterRefreshProc(Object o)
        {
            IPAddress[] addressList;
            lock (m_syncRoot)
            {
                addressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                if (addressList.Length != m_addressList.Length)
                {
                    m_addressList = addressList;
                    return;
                }
                else
                {
                    foreach (IPAddress address in addressList)
                    {
                        if (!m_addressList.Contains(address))
                        {
                            m_addressList = addressList;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the cached list rather than querying DNS, so an address added since the last
        /// refresh can read as not local for up to 30 seconds.
        /// </summary>
        public Boolean IsLocalAddress(IPAddress address)
        {
            Boolean result;
            lock (m_syncRoot)
            {
                result = m_addressList.Contains(address);
            }
            return result;
        }

        public PhysicalAddress GetLocalMacAddress()
        {
            PhysicalAddress result;

            lock (m_syncRoot)
            {
                // Takes the first interface the OpenNETCF enumeration returns, whichever adapter
                // that happens to be.
                var adapter = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault();

                // With no interfaces at all, the broadcast value ff:ff:ff:ff:ff:ff is returned
                // instead of null.
                if (adapter == null)
                    result = PhysicalAddress.Parse("ff:ff:ff:ff:ff:ff");
                else
                    result = adapter.GetPhysicalAddress();
            }

            return result;
        }

        /// <summary>
        /// Sends one echo with a 10-second timeout while holding the lock, so other calls wait for
        /// it. On success, status reads like "Reply in 12ms" and true is returned. Any other reply
        /// status is returned by its name, and a thrown exception's message becomes the status;
        /// both cases return false.
        /// </summary>
        public Boolean PingAddress(String address, out String status)
        {
            Boolean result;
            lock (m_syncRoot)
            {
                OpenNETCF.Net.NetworkInformation.Ping netPing = new OpenNETCF.Net.NetworkInformation.Ping();
                result = false;
                try
                {
                    OpenNETCF.Net.NetworkInformation.PingReply pr = netPing.Send(address, 10000);
                    switch (pr.Status)
                    {
                        case OpenNETCF.Net.NetworkInformation.IPStatus.Success:
                            status = String.Format("Reply in {0}ms", pr.RoundTripTime);
                            result = true;
                            break;
                        default:
                            status = pr.Status.ToString();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    status = ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Fixed name that every LAN method matches adapters against.
        /// </summary>
        private String LANAdapterName
        {
            get { return "DM9CE1"; }
        }

        /// <summary>
        /// Builds a new list of the current interface names on each read, so every read rescans the
        /// adapters.
        /// </summary>
        private static List<String> AllNetworkAdapterNames
        {
            get
            {
                List<String> result = new List<String>();
                foreach (var adapter in
                    OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    result.Add(adapter.Name);
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the first value name under Comm\NdisPower whose value is the integer 4, or null
        /// if there is none. CreateSubKey creates the key if it is absent, and an empty key then
        /// yields no names. A non-integer value fails the cast, and the catch also returns null.
        /// </summary>
        private static String GetDisabledAdapterFromRegistry()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Comm\NdisPower"))
                {
                    String[] valueNames = key.GetValueNames();
                    if (valueNames != null)
                    {
                        foreach (String valueName in valueNames)
                        {
                            Object rootVal = key.GetValue(valueName);
                            if (rootVal != null && (int)rootVal == 4)
                            {
                                return valueName;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Resolves the wireless adapter name in three steps: first a live adapter whose name
        /// starts with one of two prefixes, else a name from GetDisabledAdapterFromRegistry, else
        /// "NONE". Example: on the first call with no match anywhere, the name is set to "NONE" and
        /// the adapters are polled once a second for 20 seconds. A later call that still finds no
        /// match skips that wait and returns "NONE" at once. Every WLAN method reads this property,
        /// so the first of them may block for that long.
        /// </summary>
        public static String WiFiAdapterName
        {
            get
            {
                // A found name is reused without rescanning. "NONE" is not reused, so a card that
                // appears later can still be picked up.
                if (_WiFiAdapterName != null && !_WiFiAdapterName.StartsWith("NONE")) return _WiFiAdapterName;

                List<String> allNetAdapterNames = AllNetworkAdapterNames;
                foreach (String adapterName in allNetAdapterNames)
                {
                    if (adapterName.StartsWith("RT2870") ||
                        adapterName.StartsWith("NETRTWLANU"))
                    {
                        _WiFiAdapterName = adapterName;
                        return adapterName;
                    }
                }

                /* If we couldn't find the wifi card it might be disabled */
                String driverName = GetDisabledAdapterFromRegistry();
                if (driverName != null)
                {
                    _WiFiAdapterName = driverName;
                    return driverName;
                }

                _WiFiAdapterName = "NONE"; // This instance found no WiFi adapter

                /* Only run this one time, since it might take some time.
                this will poll all net adapters for 20 seconds looking
                for the wifi card.  We only do this once so that if the
                wifi card isn't plugged in the performance does not
                suffer on the first time we search.*/
                if (WAIT_ON_WIFICARD_NAME)
                {
                    // Cleared before polling starts, so only one call ever waits, even when that
                    // wait also finds nothing.
                    WAIT_ON_WIFICARD_NAME = false;
                    // Up to 20 rescans, one second apart; the first matching name ends the wait
                    // and is cached.
                    for (int i = 0; i < 20; i++)
                    {
                        Thread.Sleep(1000);
                        allNetAdapterNames = AllNetworkAdapterNames;

                        foreach (String adapterName in allNetAdapterNames)
                        {
                            if (adapterName.StartsWith("RT2870") ||
                                adapterName.StartsWith("NETRTWLANU"))
                            {
                                _WiFiAdapterName = adapterName;
                                return adapterName;
                            }
                        }
                    }
                }

                // Reached with "NONE" when the wait is skipped or ends without a match.
                return _WiFiAdapterName;
            }
        }

        public IPAddress GetLANAddress()
        {
            return GetAdapterAddress(LANAdapterName);
        }

        /// <summary>
        /// Returns the current IPv4 address of the named adapter, or IPAddress.None when no adapter
        /// has that name. A failed read is tried once more, and a second failure also gives
        /// IPAddress.None.
        /// </summary>
        private IPAddress GetAdapterAddress(String adapterName)
        {
            IPAddress result;
            lock (m_syncRoot)
            {
                foreach (INetworkInterface adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Name == adapterName)
                    {

                        try
                        {
                            result = adapter.CurrentIpAddress;
                        }
                        catch
                        {
                            try
                            {
                                result = adapter.CurrentIpAddress;
                            }
                            catch
                            {
                                result = IPAddress.None;
                            }
                        }
                        return result;
                    }
                }
            }
            return IPAddress.None;
        }

        public void SetLANAddress(IPAddress address)
        {
            SetAdapterAddress(LANAdapterName, address);
        }

        /// <summary>
        /// Ignores IPAddress.None. For the first adapter with the given name, it turns DHCP off,
        /// sets the static address, refreshes the adapter and flushes the registry, then returns at
        /// once.
        /// </summary>
        private void SetAdapterAddress(String adapterName, IPAddress address)
        {
            lock (m_syncRoot)
            {
                if (address == IPAddress.None)
                    return;

                foreach (INetworkInterface adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Name == adapterName)
                    {
                        IPInterfaceProperties linfo = adapter.GetIPProperties();
                        IPv4InterfaceProperties info = linfo.GetIPv4Properties();
                        if (info.IsDhcpEnabled) info.IsDhcpEnabled = false;
                        adapter.CurrentIpAddress = address;
                        adapter.Refresh();
                        SaveRegsitry();
                        return;
                    }
                }

                // update address list
                m_addressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            }
        }

        public IPAddress GetLANSubnet()
        {
            return GetAdapterSubnet(LANAdapterName);
        }

        /// <summary>
        /// Unlike the address lookup, this loop does not stop at a match, so if two adapters share
        /// the name, the last one's mask is returned. It returns IPAddress.None when no adapter
        /// matches or when both reads fail.
        /// </summary>
        public IPAddress GetAdapterSubnet(String adapterName)
        {
            IPAddress result;
            lock (m_syncRoot)
            {
                IPAddress subnet = IPAddress.None;
                foreach (INetworkInterface adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Name == adapterName)
                    {
                        try
                        {
                            subnet = adapter.CurrentSubnetMask;
                        }
                        catch
                        {
                            try
                            {
                                subnet = adapter.CurrentSubnetMask;
                            }
                            catch
                            {
                                subnet = IPAddress.None;
                            }
                        }
                    }

                }
                result = subnet;
            }
            return result;
        }

        public void SetLANSubnet(IPAddress netmask)
        {
            SetAdapterSubnet(LANAdapterName, netmask);
        }

        /// <summary>
        /// Follows the same order as SetAdapterAddress but adds a Rebind after the Refresh. An
        /// unknown name changes nothing.
        /// </summary>
        private void SetAdapterSubnet(String adaptername, IPAddress netmask)
        {
            lock (m_syncRoot)
            {
                foreach (INetworkInterface adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Name == adaptername)
                    {
                        IPInterfaceProperties linfo = adapter.GetIPProperties();
                        IPv4InterfaceProperties info = linfo.GetIPv4Properties();
                        if (info.IsDhcpEnabled) info.IsDhcpEnabled = false;
                        adapter.CurrentSubnetMask = netmask;
                        adapter.Refresh();
                        adapter.Rebind();
                        SaveRegsitry();
                        return;
                    }
                }
            }
        }

        public void SetLANGateway(IPAddress address)
        {
            SetAdapterGateway(LANAdapterName, address);
        }

        public IPAddress GetLANGateway()
        {
            return GetAdapterGateway(LANAdapterName);
        }

        /// <summary>
        /// Returns the first gateway the adapter reports. When the adapter is missing, reports no
        /// gateway, or the query throws, the gateway is read from the registry instead.
        /// </summary>
        private IPAddress GetAdapterGateway(String adapterName)
        {
            try
            {
                lock (m_syncRoot)
                {
                    foreach (INetworkInterface adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (adapter.Name == adapterName)
                        {
                            GatewayIPAddressInformationCollection addr = adapter.GetIPProperties().GatewayAddresses;
                            if (addr != null && addr.Count > 0)
                                return addr[0].Address;
                            else
                                break;
                        }
                    }
                }
            }
            catch
            {
            }

            // Worst case try and get the gateway from the registry
            IPAddress gw = GetGatewayFromRegistry(adapterName);
            return gw;
        }

        /// <summary>
        /// Reads the gateway from the adapter's Tcpip registry key and picks the value that matches
        /// the adapter's DHCP state: DhcpDefaultGateway when DHCP is on, DefaultGateway when it is
        /// off. Example: DHCP off with only DhcpDefaultGateway present gives IPAddress.None. Only
        /// the first string of the chosen multi-string value is parsed.
        /// </summary>
        private IPAddress GetGatewayFromRegistry(String adapterName)
        {
            // Read before taking the lock, since GetAdapterDHCP takes the lock itself; it reports
            // true for an unknown adapter, which selects the DHCP value below.
            Boolean dhcp = GetAdapterDHCP(adapterName);
            try
            {
                lock (m_syncRoot)
                {
                    String path = String.Format(@"comm\{0}\Parms\Tcpip", adapterName);
                    // OpenSubKey returns null for a missing key. The call on that null key below
                    // then throws, and the outer catch returns IPAddress.Any.
                    var key = Registry.LocalMachine.OpenSubKey(path, false);
                    try
                    {
                        String[] valueNames = key.GetValueNames();

                        String[] gateways = null;
                        if (valueNames.Contains("DhcpDefaultGateway") && dhcp != false)
                            gateways = (String[])key.GetValue("DhcpDefaultGateway", new String[] { "0.0.0.0" });
                        else if (valueNames.Contains("DefaultGateway") && !dhcp)
                            gateways = (String[])key.GetValue("DefaultGateway", new String[] { "0.0.0.0" });
                        else
                            return IPAddress.None;

                        // An empty array returned for the value also gives IPAddress.None.
                        if (gateways == null || gateways.Length == 0) return IPAddress.None;  // unspecified

                        // An unparsable string gives IPAddress.None, and a parsed address whose
                        // text is "Unknown" is mapped to IPAddress.Any.
                        try { IPAddress ip = IPAddress.Parse(gateways[0]); return (ip.ToString() == "Unknown" ? IPAddress.Any : ip); }
                        catch (Exception ex) { return IPAddress.None; }
                    }
                    finally
                    {
                        if (key != null) key.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                return IPAddress.Any;
            }
        }

        /// <summary>
        /// Deletes the static DefaultGateway value of the wired adapter and then rebinds that
        /// adapter. Any failure, such as a missing key or value, is ignored, and the remaining
        /// steps are skipped.
        /// </summary>
        public void ClearLANGateways()
        {
            lock (m_syncRoot)
            {
                String path = String.Format(@"comm\{0}\Parms\Tcpip", LANAdapterName);
                var key = Registry.LocalMachine.OpenSubKey(path, true);
                try
                {
                    key.DeleteValue("DefaultGateway");
                    key.Close();

                    var lanAdapter = OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(
                        a => (a.Name == LANAdapterName));

                    if (lanAdapter != null)
                        lanAdapter.Rebind();
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Adds the address to the adapter's gateway collection without clearing the existing
        /// entries, then refreshes, rebinds and flushes the registry. ClearLANGateways removes the
        /// wired adapter's static gateway value.
        /// </summary>
        private void SetAdapterGateway(String adapterName, IPAddress address)
        {
            lock (m_syncRoot)
            {
                foreach (INetworkInterface adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Name == adapterName)
                    {
                        IPInterfaceProperties info = adapter.GetIPProperties();
                        info.GatewayAddresses.Add(address);
                        adapter.Refresh();
                        adapter.Rebind();
                        SaveRegsitry();
                        break;
                    }
                }
            }
        }

        public void SetWLANGateway(IPAddress address)
        {
            SetAdapterGateway(WiFiAdapterName, address);
        }

        /// <summary>
        /// Flushes all of HKEY_LOCAL_MACHINE, so registry settings written by the adapter calls
        /// reach the registry's backing store.
        /// </summary>
        private void SaveRegsitry()
        {
            RegFlushKey(HKEY_LOCAL_MACHINE);
        }

        public IPAddress GetWLANAddress()
        {
            return GetAdapterAddress(WiFiAdapterName);
        }

        public IPAddress GetWLANSubnet()
        {
            return GetAdapterSubnet(WiFiAdapterName);
        }

        public IPAddress GetWLANGateway()
        {
            return GetAdapterGateway(WiFiAdapterName);
        }

        public void SetWLANAddress(IPAddress address)
        {
            SetAdapterAddress(WiFiAdapterName, address);
        }

        public void SetWLANSubnet(IPAddress subnet)
        {
            SetAdapterSubnet(WiFiAdapterName, subnet);
        }

        /// <summary>
        /// Reports the named adapter's IPv4 DHCP flag, or true when no adapter has that name.
        /// </summary>
        private Boolean GetAdapterDHCP(String adapterName)
        {
            lock (m_syncRoot)
            {
                foreach (INetworkInterface adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Name == adapterName)
                    {
                        return adapter.GetIPProperties().GetIPv4Properties().IsDhcpEnabled;
                    }
                }
            }
            return true;
        }

        public Boolean GetWLANDHCP()
        {
            return GetAdapterDHCP(WiFiAdapterName);
        }

        public Boolean GetLANDHCP()
        {
            return GetAdapterDHCP(LANAdapterName);
        }

        /// <summary>
        /// Returns the binding text of the wireless adapter, or null when no adapter matches.
        /// WiFiAdapterName is read again on each pass of the loop.
        /// </summary>
        public String GetWLANAdapterBindings()
        {
            lock (m_syncRoot)
            {
                foreach (var adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Name == WiFiAdapterName)
                    {
                        return adapter.GetAdapterBindings();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the DHCP flag on the first adapter with the given name. When turning DHCP off, it
        /// also adds two fixed DNS servers to the adapter's list, then refreshes and rebinds the
        /// adapter.
        /// </summary>
        private void SetAdapterDHCP(String adapterName, Boolean enabled)
        {
            lock (m_syncRoot)
            {
                foreach (INetworkInterface adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Name == adapterName)
                    {
                        var interfaceProperties = adapter.GetIPProperties();

                        interfaceProperties.GetIPv4Properties().IsDhcpEnabled = enabled;

                        if (!enabled)
                        {
                            // The two servers are added every time DHCP is turned off, next to
                            // whatever entries the list already holds.
                            interfaceProperties.DnsAddresses.Add(IPAddress.Parse("8.8.8.8"));
                            interfaceProperties.DnsAddresses.Add(IPAddress.Parse("8.8.4.4"));
                        }

                        adapter.Refresh();
                        adapter.Rebind();

                        return;
                    }
                }
            }
        }

        public void SetWLANDHCP(Boolean enabled)
        {
            SetAdapterDHCP(WiFiAdapterName, enabled);
        }

        public void SetLANDHCP(Boolean enabled)
        {
            SetAdapterDHCP(LANAdapterName, enabled);
        }

        /// <summary>
        /// Asks the wireless adapter to renew its DHCP lease. Only the first matching adapter is
        /// renewed, and any failure is ignored.
        /// </summary>
        public void WLANDHCPRenew()
        {
            lock (m_syncRoot)
            {
                foreach (INetworkInterface adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Name == WiFiAdapterName)
                    {
                        try { adapter.DhcpRenew(); }
                        catch { }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same as WLANDHCPRenew, but for the adapter named by LANAdapterName.
        /// </summary>
        public void LANDHCPRenew()
        {
            lock (m_syncRoot)
            {
                foreach (INetworkInterface adapter in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Name == LANAdapterName)
                    {
                        try { adapter.DhcpRenew(); }
                        catch { }
                        return;
                    }
                }
            }
        }
    }
}

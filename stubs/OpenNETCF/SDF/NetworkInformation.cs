// Stand-in for OpenNETCF.Net.NetworkInformation (adapter settings, Wi-Fi types, ping), written from the callers in
// this tree. The device's adapters are this machine's interfaces: the wired one is named DM9CE1 and a wireless one
// RT28701, as on the terminal (the board has one: without a wireless interface here it runs over the wired one's link). What the code sets is kept, as on the device, in the registry key
// HKLM\Comm\<adapter>\Parms\Tcpip (EnableDHCP, IpAddress, Subnetmask, DefaultGateway, DNS) and read back from there;
// an adapter's bindings are the protocol keys under its Parms key. The TCP/IP stack's own key HKLM\Comm\Tcpip is there too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.Win32;
using Sys = System.Net.NetworkInformation;

namespace OpenNETCF.Net.NetworkInformation
{
    public enum StrengthType { NotAWirelessAdapter = 0, NoSignal, VeryLow, Low, Good, VeryGood, Excellent }

    public enum AuthenticationMode { Open = 0, Shared, AutoSwitch, WPA, WPAPSK, WPANone, WPA2, WPA2PSK }

    public enum WEPStatus { WEPEnabled = 0, WEPNotAvailable, WEPDisabled, WEPKeyAbsent, TKIPEnabled, AESEnabled }

    public enum InfrastructureMode { AdHoc = 0, Infrastructure, AutoUnknown }

    public enum NetworkInterfaceType { Unknown = 1, Ethernet = 6, Loopback = 24, Wireless80211 = 71 }

    public enum IPStatus { Success = 0, DestinationUnreachable = 11003, TimedOut = 11010, Unknown = -1 }

    public enum InterfaceStatus { MediaConnect, MediaDisconnect }

    public delegate void InterfaceStatusDelegate(string interfaceName, InterfaceStatus newStatus);

    public class SignalStrength
    {
        public SignalStrength(int decibels)
        {
            Decibels = decibels;
        }

        public int Decibels { get; private set; }

        public StrengthType Strength
        {
            get
            {
                if (Decibels > -57) return StrengthType.Excellent;
                if (Decibels > -68) return StrengthType.VeryGood;
                if (Decibels > -72) return StrengthType.Good;
                if (Decibels > -80) return StrengthType.Low;
                if (Decibels > -90) return StrengthType.VeryLow;
                return StrengthType.NoSignal;
            }
        }
    }

    public interface IAccessPoint
    {
        AuthenticationMode AuthenticationMode { get; }
        InfrastructureMode InfrastructureMode { get; }
        string Name { get; }
        WEPStatus Privacy { get; }
        SignalStrength SignalStrength { get; }
    }

    public class AccessPoint : IAccessPoint
    {
        public AuthenticationMode AuthenticationMode { get; internal set; }
        public InfrastructureMode InfrastructureMode { get; internal set; }
        public string Name { get; internal set; }
        public WEPStatus Privacy { get; internal set; }
        public SignalStrength SignalStrength { get; internal set; }
    }

    public class AccessPointCollection : List<AccessPoint> { }

    public class PhysicalAddress
    {
        private readonly byte[] m_bytes;

        public PhysicalAddress(byte[] address)
        {
            m_bytes = address;
        }

        public static PhysicalAddress Parse(string address)
        {
            string hex = new string(address.Where(Uri.IsHexDigit).ToArray());
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return new PhysicalAddress(bytes);
        }

        public byte[] GetAddressBytes()
        {
            return (byte[])m_bytes.Clone();
        }

        public override string ToString()
        {
            return string.Join(":", m_bytes.Select(b => b.ToString("X2")).ToArray());
        }
    }

    // the adapter's TCP/IP settings in the registry
    internal class TcpipKey
    {
        private readonly string m_path;

        static TcpipKey()
        {
            Registry.LocalMachine.CreateSubKey(@"Comm\Tcpip").Close(); // the TCP/IP stack's key is there on the device
        }

        internal TcpipKey(string adapterName)
        {
            m_path = @"Comm\" + adapterName + @"\Parms\Tcpip";
            Registry.LocalMachine.CreateSubKey(m_path).Close(); // and so is the adapter's
        }

        // the protocols bound to the adapter: the keys under its Parms key
        internal string Bindings()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(m_path.Substring(0, m_path.LastIndexOf('\\')), false))
            {
                return key == null ? null : string.Join(",", key.GetSubKeyNames()).ToUpperInvariant();
            }
        }

        internal object Get(string name)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(m_path, false))
            {
                return key == null ? null : key.GetValue(name);
            }
        }

        internal void Set(string name, object value, RegistryValueKind kind)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(m_path))
            {
                key.SetValue(name, value, kind);
            }
        }

        internal List<IPAddress> GetAddresses(string name)
        {
            var values = Get(name) as string[] ?? (Get(name) is string ? new[] { (string)Get(name) } : new string[0]);
            var result = new List<IPAddress>();
            foreach (var v in values)
            {
                IPAddress ip;
                if (IPAddress.TryParse(v, out ip)) result.Add(ip);
            }
            return result;
        }

        internal void SetAddresses(string name, IEnumerable<IPAddress> addresses)
        {
            Set(name, addresses.Select(a => a.ToString()).ToArray(), RegistryValueKind.MultiString);
        }
    }

    public interface INetworkInterface
    {
        string Name { get; }
        NetworkInterfaceType NetworkInterfaceType { get; }
        IPAddress CurrentIpAddress { get; set; }
        IPAddress CurrentSubnetMask { get; set; }
        IPInterfaceProperties GetIPProperties();
        PhysicalAddress GetPhysicalAddress();
        string GetAdapterBindings();
        void Rebind();
        void Refresh();
        void DhcpRenew();
    }

    public class NetworkInterface : INetworkInterface
    {
        internal const string LanName = "DM9CE1";
        internal const string WirelessName = "RT28701";

        private Sys.NetworkInterface m_nic;
        internal readonly TcpipKey Key;

        internal NetworkInterface(string name, Sys.NetworkInterface nic)
        {
            Name = name;
            m_nic = nic;
            Key = new TcpipKey(name);
        }

        public static INetworkInterface[] GetAllNetworkInterfaces()
        {
            var all = Sys.NetworkInterface.GetAllNetworkInterfaces();
            var result = new List<INetworkInterface>();
            var lan = all.Where(n => n.NetworkInterfaceType != Sys.NetworkInterfaceType.Loopback
                                     && n.NetworkInterfaceType != Sys.NetworkInterfaceType.Wireless80211)
                         .OrderByDescending(n => n.OperationalStatus == Sys.OperationalStatus.Up && Live(n, true) != null)
                         .FirstOrDefault()
                      ?? all.FirstOrDefault(n => n.NetworkInterfaceType == Sys.NetworkInterfaceType.Loopback);
            result.Add(new NetworkInterface(LanName, lan));
            var wlan = all.FirstOrDefault(n => n.NetworkInterfaceType == Sys.NetworkInterfaceType.Wireless80211) ?? lan;
            result.Add(new WirelessZeroConfigNetworkInterface(WirelessName, wlan));
            return result.ToArray();
        }

        public string Name { get; private set; }

        public virtual NetworkInterfaceType NetworkInterfaceType
        {
            get { return NetworkInterfaceType.Ethernet; }
        }

        internal bool DhcpEnabled
        {
            get
            {
                object v = Key.Get("EnableDHCP");
                return v == null || Convert.ToInt32(v) != 0;
            }
            set { Key.Set("EnableDHCP", value ? 1 : 0, RegistryValueKind.DWord); }
        }

        // the first IPv4 address (or its mask) the machine's interface has
        private static IPAddress Live(Sys.NetworkInterface nic, bool address)
        {
            if (nic == null) return null;
            var u = nic.GetIPProperties().UnicastAddresses
                       .FirstOrDefault(a => a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
            return u == null ? null : (address ? u.Address : u.IPv4Mask);
        }

        private IPAddress Setting(string staticName, bool address)
        {
            if (!DhcpEnabled)
            {
                var set = Key.GetAddresses(staticName);
                if (set.Count > 0) return set[0];
            }
            return Live(m_nic, address) ?? IPAddress.Any;
        }

        public IPAddress CurrentIpAddress
        {
            get { return Setting("IpAddress", true); }
            set { Key.SetAddresses("IpAddress", new[] { value }); }
        }

        public IPAddress CurrentSubnetMask
        {
            get { return Setting("Subnetmask", false); }
            set { Key.SetAddresses("Subnetmask", new[] { value }); }
        }

        internal List<IPAddress> LiveGateways()
        {
            return m_nic == null ? new List<IPAddress>()
                : m_nic.GetIPProperties().GatewayAddresses.Select(g => g.Address).ToList();
        }

        internal List<IPAddress> LiveDns()
        {
            return m_nic == null ? new List<IPAddress>() : m_nic.GetIPProperties().DnsAddresses.ToList();
        }

        public IPInterfaceProperties GetIPProperties()
        {
            return new IPInterfaceProperties(this);
        }

        public PhysicalAddress GetPhysicalAddress()
        {
            return new PhysicalAddress(m_nic == null ? new byte[6] : m_nic.GetPhysicalAddress().GetAddressBytes());
        }

        public string GetAdapterBindings()
        {
            return Key.Bindings();
        }

        // the settings the code wrote take effect; with DHCP on, the lease is what the machine's interface has
        public void Rebind()
        {
            Refresh();
            if (DhcpEnabled) DhcpRenew();
        }

        public void Refresh()
        {
            var fresh = Sys.NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => m_nic != null && n.Id == m_nic.Id);
            if (fresh != null) m_nic = fresh;
        }

        /// <summary>
        /// The real method asks the adapter to renew its DHCP lease. This stub requests no lease:
        /// it re-reads this machine's interface and copies that interface's first IPv4 address, its
        /// mask and its gateways into DhcpIPAddress, DhcpSubnetmask and DhcpDefaultGateway. It
        /// writes IPAddress.Any when no IPv4 address is found.
        /// </summary>
        public void DhcpRenew()
        {
            Refresh();
            Key.SetAddresses("DhcpIPAddress", new[] { Live(m_nic, true) ?? IPAddress.Any });
            Key.SetAddresses("DhcpSubnetmask", new[] { Live(m_nic, false) ?? IPAddress.Any });
            Key.SetAddresses("DhcpDefaultGateway", LiveGateways());
        }
    }

    public class WirelessZeroConfigNetworkInterface : NetworkInterface
    {
        private readonly AccessPointCollection m_preferred = new AccessPointCollection();

        internal WirelessZeroConfigNetworkInterface(string name, Sys.NetworkInterface nic) : base(name, nic) { }

        public override NetworkInterfaceType NetworkInterfaceType
        {
            get { return NetworkInterfaceType.Wireless80211; }
        }

        /// <summary>
        /// Nothing in this stub ever adds to m_preferred, so this list is always empty and
        /// RemovePreferredNetwork always returns false. On the device, the real class reports the
        /// preferred networks that Wireless Zero Config holds for the adapter.
        /// </summary>
        public AccessPointCollection PreferredAccessPoints
        {
            get
            {
                var copy = new AccessPointCollection();
                copy.AddRange(m_preferred);
                return copy;
            }
        }

        public bool RemovePreferredNetwork(AccessPoint ap)
        {
            return m_preferred.RemoveAll(p => p.Name == ap.Name) > 0;
        }
    }

    public class IPInterfaceProperties
    {
        private readonly NetworkInterface m_nic;

        internal IPInterfaceProperties(NetworkInterface nic)
        {
            m_nic = nic;
        }

        public IPv4InterfaceProperties GetIPv4Properties()
        {
            return new IPv4InterfaceProperties(m_nic);
        }

        public GatewayIPAddressInformationCollection GatewayAddresses
        {
            get
            {
                var set = m_nic.Key.GetAddresses("DefaultGateway");
                return new GatewayIPAddressInformationCollection(m_nic.Key, m_nic.DhcpEnabled ? m_nic.LiveGateways() : set);
            }
        }

        public IPAddressCollection DnsAddresses
        {
            get
            {
                var set = m_nic.Key.GetAddresses("DNS");
                return new IPAddressCollection(m_nic.Key, set.Count == 0 ? m_nic.LiveDns() : set);
            }
        }
    }

    public class IPv4InterfaceProperties
    {
        private readonly NetworkInterface m_nic;

        internal IPv4InterfaceProperties(NetworkInterface nic)
        {
            m_nic = nic;
        }

        public bool IsDhcpEnabled
        {
            get { return m_nic.DhcpEnabled; }
            set { m_nic.DhcpEnabled = value; }
        }
    }

    public class IPAddressCollection : List<IPAddress>
    {
        private readonly TcpipKey m_key;

        internal IPAddressCollection(TcpipKey key, IEnumerable<IPAddress> addresses) : base(addresses)
        {
            m_key = key;
        }

        public new void Add(IPAddress address)
        {
            base.Add(address);
            m_key.SetAddresses("DNS", this);
        }
    }

    public class GatewayIPAddressInformation
    {
        private readonly GatewayIPAddressInformationCollection m_owner;
        private IPAddress m_address;

        internal GatewayIPAddressInformation(GatewayIPAddressInformationCollection owner, IPAddress address)
        {
            m_owner = owner;
            m_address = address;
        }

        public IPAddress Address
        {
            get { return m_address; }
            set
            {
                m_address = value;
                m_owner.Save();
            }
        }
    }

    public class GatewayIPAddressInformationCollection : List<GatewayIPAddressInformation>
    {
        private readonly TcpipKey m_key;

        internal GatewayIPAddressInformationCollection(TcpipKey key, IEnumerable<IPAddress> addresses)
        {
            m_key = key;
            foreach (var a in addresses) base.Add(new GatewayIPAddressInformation(this, a));
        }

        public void Add(IPAddress address)
        {
            base.Add(new GatewayIPAddressInformation(this, address));
            Save();
        }

        internal void Save()
        {
            m_key.SetAddresses("DefaultGateway", this.Select(g => g.Address));
        }
    }

    public class PingReply
    {
        internal PingReply(IPStatus status, long roundTripTime)
        {
            Status = status;
            RoundTripTime = roundTripTime;
        }

        public IPStatus Status { get; private set; }
        public long RoundTripTime { get; private set; }
    }

    public class Ping
    {
        public PingReply Send(string hostNameOrAddress, int timeout)
        {
            using (var ping = new Sys.Ping())
            {
                var reply = ping.Send(hostNameOrAddress, timeout);
                var status = Enum.IsDefined(typeof(IPStatus), (int)reply.Status) ? (IPStatus)(int)reply.Status : IPStatus.Unknown;
                return new PingReply(status, reply.RoundtripTime);
            }
        }
    }

    // raises InterfaceStatusChange when an adapter's link goes up or down
    public class NetworkInterfaceWatcher : IDisposable
    {
        private readonly Timer m_timer;
        private readonly Dictionary<string, bool> m_up = new Dictionary<string, bool>();

        public event InterfaceStatusDelegate InterfaceStatusChange;

        /// <summary>
        /// The real watcher is told of link changes by the device. This stub instead polls every 5
        /// seconds, so a link that drops and returns between two polls raises no event. The first
        /// poll only records each state, so no event is raised for how things stand at
        /// construction.
        /// </summary>
        public NetworkInterfaceWatcher()
        {
            Poll(null);
            m_timer = new Timer(Poll, null, 5000, 5000);
        }

        private void Poll(object state)
        {
            // Names here are this machine's interface names, not DM9CE1 or RT28701 as on the
            // device, so a handler that matches those adapter names will not see them from this
            // stub.
            foreach (var nic in Sys.NetworkInterface.GetAllNetworkInterfaces())
            {
                bool up = nic.OperationalStatus == Sys.OperationalStatus.Up;
                bool was;
                bool known = m_up.TryGetValue(nic.Name, out was);
                m_up[nic.Name] = up;
                var handler = InterfaceStatusChange;
                if (known && was != up && handler != null)
                {
                    handler(nic.Name, up ? InterfaceStatus.MediaConnect : InterfaceStatus.MediaDisconnect);
                }
            }
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }
}

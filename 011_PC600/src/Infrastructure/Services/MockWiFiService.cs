/*
 * Simulates a wireless adapter: every connect call succeeds without touching any hardware, a
 * background scan thread invents access points with random security and signal values, and a timer
 * publishes random signal strength levels. The constructor sets WiFiSupported and starts the
 * signal timer, then marks the service initialized and raises InitializationComplete.
 * StartScanning runs ScanThreadProc on its own thread, which holds m_syncRoot for the whole scan,
 * adds one invented access point per pass to m_knownAPs and raises ScanComplete. StopScanning
 * signals m_stopScanEvent to end that loop. The scan thread and the timer thread both draw from
 * the shared m_rand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OpenNETCF.Net;
using OpenNETCF.Net.NetworkInformation;
using System.Threading;
using OpenNETCF;
using OpenNETCF.IoC;

namespace PC600.Infrastructure.Services
{
    internal class MockWiFiService : IWiFiService, INotifyPropertyChanged
    {
        private const int SSIDScanPeriod = 5000; // period between scans to update/expire SSID list
        public bool WiFiSupported { get; private set; }
        /// <summary>
        /// Always reports true, whatever WiFiUserDisabled holds.
        /// </summary>
        public bool WiFiEnabled { get { return true; } }
        public bool WiFiUserDisabled { get; set; }

        public event EventHandler InitializationComplete;
        public event ScanCompleteDelegate ScanComplete;
        public event EventHandler WiFiEnabledChanged;
        /// <summary>
        /// The OpenNETCF.IoC attribute publishes SignalChanged under this topic string, so
        /// subscribers to the topic receive the signal strength changes.
        /// </summary>
        [EventPublication("event:WiFiSignalChanged")]
        public event EventHandler<GenericEventArgs<StrengthType>> SignalChanged;

        /// <summary>
        /// Gets and sets the delay in milliseconds between wireless network scanning.
        /// </summary>
        public int ScanPeriod { get; set; }
        public bool Scanning { get; private set; }
        public string AssociatedAP { get; private set; }
        public bool Initialized { get; private set; }
        public StrengthType CurrentSignalStrength { 
            get { return m_strength; }
            private set
            {
                // Repeated random draws of the same level therefore raise no event; only real
                // changes reach SignalChanged.
                if (value == m_strength) return;
                m_strength = value;
                // Runs on the timer's thread, not the thread that created the service.
                SignalChanged.Fire(this, new GenericEventArgs<StrengthType>(m_strength));
            }
        }

        /// <summary>
        /// Written by the scan thread and handed out by KnownAPs as a live reference, or through
        /// the explicit interface property as an array copy.
        /// </summary>
        private List<IAccessPoint> m_knownAPs = new List<IAccessPoint>();
        private object m_syncRoot = new object();
        /// <summary>
        /// An auto-reset event releases one wait and then resets itself, so each StopScanning call
        /// ends one pass of the scan loop.
        /// </summary>
        private AutoResetEvent m_stopScanEvent = new AutoResetEvent(false);
        private System.Threading.Timer m_signalTimer;
        private int SignalScanPeriod = 3000; // period between signal strength checks
        private int SignalScanStartupDelay = 1000;  // delay before the first signal strength scan
        private StrengthType m_strength;
        /// <summary>
        /// The loop test is loops++ &gt; m_maxNetworks. With 10, passes run while loops is 0
        /// through 10, so a scan that is not stopped makes 11 access points.
        /// </summary>
        private int m_maxNetworks = 10;
        private Random m_rand;
        /// <summary>
        /// Never reset, so names keep counting across scans. If the first scan made OPENNETCF-1 to
        /// OPENNETCF-11, the next one starts at OPENNETCF-12.
        /// </summary>
        private int m_createCount = 0;

        #region public APIs
        /// <summary>
        /// Constructs a MockWiFiService instance.  
        /// </summary>
        public MockWiFiService()
        {
            WiFiSupported = true; 
            // Seeding from the tick count gives a different sequence of networks and signal levels
            // on each run.
            m_rand = new Random(Environment.TickCount);

            if (WiFiSupported)
            {
                // The first callback comes after 1000 ms and then every 3000 ms, on a thread-pool
                // thread.
                m_signalTimer = new Timer(SignalWatcherProc, null, SignalScanStartupDelay, SignalScanPeriod);
            }

            Initialized = true;
            // Raised inside the constructor, so only handlers reachable at that moment can react.
            InitializationComplete.Fire(this, EventArgs.Empty);
        }

        /// <summary>
        /// Finalizes the MockWiFiService instance.  
        /// </summary>
        ~MockWiFiService()
        {
            // Ends any running scan loop and releases the timer when the object is collected.
            StopScanning();
            m_knownAPs.Clear();
            if(m_signalTimer != null) m_signalTimer.Dispose();
        }

        /// <summary>
        /// Starts the wireless network scanner.  
        /// </summary>
        public void StartScanning()
        {
            // Returns early while a scan thread has set Scanning. The flag is set only after the
            // new thread takes the lock.
            if (Scanning) return;
            if (!WiFiSupported) return;
            // A background thread does not keep the process alive at exit.
            new Thread(new ThreadStart(ScanThreadProc)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stops the wireless network scanning.
        /// </summary>
        public void StopScanning()
        {
            if (!Scanning) return;

            // Wakes the WaitOne in ScanThreadProc, which exits the loop and clears Scanning.
            m_stopScanEvent.Set();
            m_knownAPs.Clear();
        }

        public bool ConnectToOpenNetwork(string ssid)
        {
            if (!WiFiSupported) throw new NotSupportedException("No WZC WiFi Adapter detected on this device");
            return ConnectToNetwork(ssid, null, false, AuthenticationMode.Open, WEPStatus.WEPDisabled);
        }

        public bool ConnectToOpenNetwork(IAccessPoint accessPoint)
        {
            if (!WiFiSupported) throw new NotSupportedException("No WZC WiFi Adapter detected on this device");
            // Reports success at once, without routing through ConnectToNetwork.
            return true;
        }

        public bool ConnectToWEPNetwork(string ssid, string wepKey)
        {
            if (!WiFiSupported) throw new NotSupportedException("No WZC WiFi Adapter detected on this device");
            return ConnectToNetwork(ssid, wepKey, false, AuthenticationMode.Open, WEPStatus.WEPEnabled);
        }

        public bool ConnectToWEPNetwork(IAccessPoint accessPoint, string wepKey)
        {
            if (!WiFiSupported) throw new NotSupportedException("No WZC WiFi Adapter detected on this device");
            // Uses only the access point's Name and falls through to the ssid overload.
            return ConnectToWEPNetwork(accessPoint.Name, wepKey);
        }

        public bool ConnectToWPANetwork(string ssid, string passphrase)
        {
            if (!WiFiSupported) throw new NotSupportedException("No WZC WiFi Adapter detected on this device");
            return ConnectToNetwork(ssid, passphrase, false, AuthenticationMode.WPAPSK, WEPStatus.TKIPEnabled);
        }

        /// <summary>
        /// Connects to a WPA2-enabled wireless network.
        /// </summary>
        /// <param name="ssid">The name of the network to connect to.</param>
        /// <param name="passphrase">A WPA2 passphrase for the network.</param>
        /// <returns></returns>
        public bool ConnectToWPA2Network(string ssid, string passphrase)
        {
            if (!WiFiSupported) throw new NotSupportedException("No WZC WiFi Adapter detected on this device");
            return ConnectToNetwork(ssid, passphrase, false, AuthenticationMode.WPA2PSK, WEPStatus.AESEnabled);
        }

        /// <summary>
        /// Connects to a WPA-enabled wireless network.
        /// </summary>
        /// <param name="accessPoint">The wireless network to connect to.</param>
        /// <param name="passphrase">A WPA passphrase for the network.</param>
        /// <returns></returns>
        public bool ConnectToWPANetwork(IAccessPoint accessPoint, string passphrase)
        {
            if (!WiFiSupported) throw new NotSupportedException("No WZC WiFi Adapter detected on this device");
            // Accepts all four WPA and WPA2 modes, enterprise or pre-shared key.
            bool usesWPA = accessPoint.AuthenticationMode == AuthenticationMode.WPA ||
                            accessPoint.AuthenticationMode == AuthenticationMode.WPAPSK ||
                            accessPoint.AuthenticationMode == AuthenticationMode.WPA2 ||
                            accessPoint.AuthenticationMode == AuthenticationMode.WPA2PSK;
            // Open and WEP-only access points are rejected before any connect attempt.
            if (!usesWPA) throw new InvalidOperationException("The provided AP is not set up for WPA");

            // Passes the access point's own mode and privacy on, so a WPA2 access point is not
            // forced to TKIP.
            return ConnectToNetwork(accessPoint.Name, passphrase, false, accessPoint.AuthenticationMode, accessPoint.Privacy);
        }
        #endregion


        private void ScanThreadProc()
        {
            int loops = 0;
            // Clears results left over from an earlier scan before any new access points are
            // added.
            m_knownAPs.Clear();
            lock (m_syncRoot)
            {
                Scanning = true;
                do
                {
                    // generate random networks
                    if (loops++ > m_maxNetworks) break;
                    var ap = CreateNewAccessPoint();
                    // The first argument holds only the new access point, the second is null, and
                    // the third is a snapshot taken before the new one is added.
                    if (ScanComplete != null) ScanComplete(new IAccessPoint[] { ap }, null, m_knownAPs.ToArray());
                    m_knownAPs.Add(ap);

                    // Random.Next(4) returns 0 to 3, so each pass has a one-in-four chance of
                    // choosing this access point while none is associated. Once set, AssociatedAP
                    // is never cleared here.
                    if (string.IsNullOrEmpty(AssociatedAP) && m_rand.Next(4) == 1)
                    {
                        AssociatedAP = ap.Name;
                    }
                } while (!m_stopScanEvent.WaitOne(ScanPeriod, false));
                Scanning = false;
            }
        }

        private MockAccessPoint CreateNewAccessPoint()
        {
            m_createCount++;
            // Next(50, 100) returns 50 to 99, so after the sign flip the value lies between -99
            // and -50.
            int weakestSignal = m_rand.Next(50, 100) * -1;
            var result = new MockAccessPoint("OPENNETCF-" + m_createCount.ToString())
            {
                AuthenticationMode = AuthenticationMode.Open,
                Privacy = WEPStatus.WEPDisabled,
                InfrastructureMode = InfrastructureMode.Infrastructure,
                SignalStrength = new SignalStrength(weakestSignal)
            };
            // An even draw, about half the time, turns the access point into WPA with WEPEnabled
            // privacy. Otherwise it stays open.
            if (m_rand.Next(0, 100) % 2 == 0)
            {
                result.Privacy = WEPStatus.WEPEnabled;
                result.AuthenticationMode = AuthenticationMode.WPA;
            }

            return result;
        }

        private bool ConnectToNetwork(string ssid, string passphrase, bool adhoc, AuthenticationMode mode, WEPStatus encryption)
        {
            // Ignores all its arguments, so every public connect overload that routes here reports
            // success.
            return true; 
        }

        #region IWiFiService
        public string AdapterName
        {
            get { return "MockAdapter"; }
        }

        /// <summary>
        /// Returns the live list, so callers see access points added by a scan that is still
        /// running.
        /// </summary>
        public IEnumerable<IAccessPoint> KnownAPs
        {
            get { return m_knownAPs; }
        }

        IAccessPoint[] IWiFiService.KnownAPs
        {
            get { return m_knownAPs.ToArray(); }
        }

        /// <summary>
        /// These interface overloads, adhoc ones included, return true without doing any work.
        /// </summary>
        public bool ConnectToNetwork(IAccessPoint ap, string passcode)
        {
            return true;
        }

        public bool ConnectToOpenNetwork(IAccessPoint accessPoint, bool adhoc)
        {
            return true;
        }

        public bool ConnectToOpenNetwork(string ssid, bool adhoc)
        {
            return true;
        }

        public bool ConnectToWEPNetwork(string ssid, string wepKey, bool adhoc)
        {
            return true;
        }

        public bool ConnectToWEPNetwork(IAccessPoint accessPoint, string wepKey, bool adhoc)
        {
            return true;
        }

        public bool ConnectToWPANetwork(string ssid, string passphrase, bool adhoc)
        {
            return true;
        }

        public bool ConnectToWPA2Network(string ssid, string passphrase, bool adhoc)
        {
            return true;
        }

        public bool ConnectToWPANetwork(IAccessPoint accessPoint, string passphrase, bool adhoc)
        {
            return true;
        }

        #endregion

        private void SignalWatcherProc(object o)
        {
            // Next(1, 7) yields 1 to 6, which is cast directly to StrengthType. The setter raises
            // SignalChanged only when the level differs from the last one.
            CurrentSignalStrength = (StrengthType)m_rand.Next(1, 7);
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

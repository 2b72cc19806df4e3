namespace PC600.Infrastructure.Services
{
    using System.Collections.Generic;

    using OpenNETCF.Net.NetworkInformation;
    using OpenNETCF;

    // Called when a scan for wireless access points completes
    public delegate void ScanCompleteDelegate(
        IAccessPoint[] newNetworks,
        IAccessPoint[] lostNetworks,
        IAccessPoint[] stillAvailableNetworks);

    /// <summary>
    /// A service for WiFi connections.
    /// </summary>
    public interface IWiFiService : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs of initialize is complete.
        /// </summary>
        event System.EventHandler InitializationComplete;

        /// <summary>
        /// Occurs when WiFi enable state changes.
        /// </summary>
        event System.EventHandler WiFiEnabledChanged;

        /// <summary>
        /// Event handler for scanning for new access points.
        /// </summary>
        event ScanCompleteDelegate ScanComplete;

        /// <summary>
        /// Event handler for signal strength.
        /// </summary>
        event System.EventHandler<GenericEventArgs<StrengthType>> SignalChanged;

        /// <summary>
        /// Gets a value indicating whether WiFi has been initialized.
        /// </summary>
        bool Initialized { get; }

        /// <summary>
        /// Gets a value indicating whether WiFi is supported.
        /// </summary>
        bool WiFiSupported { get; }

        /// <summary>
        /// Indicates whether wifi powered up. This does not indicate assocition and does not stop scanning
        /// </summary>
        bool WiFiEnabled { get; }

        bool WiFiUserDisabled { get; set; }

        /// <summary>
        /// Gets the current signal strength.
        /// </summary>
        StrengthType CurrentSignalStrength { get; }

        /// <summary>
        /// Gets information for the connected adapter.
        /// </summary>
        string AdapterName { get; }

        /// <summary>
        /// Gets a list of known access points.
        /// </summary>
        IAccessPoint[] KnownAPs { get; }

        /// <summary>
        /// Gets the name of the associated Access Point.
        /// </summary>
        string AssociatedAP { get; }

        /// <summary>
        /// Attempt to connect to an open network
        /// </summary>
        /// <param name="ssid">The SSID</param>
        bool ConnectToOpenNetwork(string ssid);

        /// <summary>
        /// Attempt to connect to a network using WEP
        /// </summary>
        /// <param name="ssid">the SSID</param>
        /// <param name="wepKey">WEP key</param>
        bool ConnectToWEPNetwork(string ssid, string wepKey);

        /// <summary>
        /// Attempt to connect to a network using WEP
        /// </summary>
        /// <param name="accessPoint">the access point</param>
        /// <param name="wepKey">WEP key</param>
        bool ConnectToWEPNetwork(IAccessPoint accessPoint, string wepKey);

        /// <summary>
        /// Attempt to connect to a network using WPA
        /// </summary>
        /// <param name="ssid">The SSID</param>
        /// <param name="passphrase">pass phrase</param>
        bool ConnectToWPANetwork(string ssid, string passphrase);

        /// <summary>
        /// Attempt to connect to a network using WPA2
        /// </summary>
        /// <param name="ssid">The SSID</param>
        /// <param name="passphrase">pass phrase</param>
        bool ConnectToWPA2Network(string ssid, string passphrase);

        /// <summary>
        /// Attempt to connect to a network using WPA
        /// </summary>
        /// <param name="accessPoint">The access point</param>
        /// <param name="passphrase">pass phrase</param>
        bool ConnectToWPANetwork(IAccessPoint accessPoint, string passphrase);

        /// <summary>
        /// Start scanning for neighboring access points.
        /// </summary>
        void StartScanning();

        /// <summary>
        /// Stop scanning for neighboring access points.
        /// </summary>
        void StopScanning();

        bool ConnectToNetwork(IAccessPoint ap, string passcode);
        bool ConnectToOpenNetwork(IAccessPoint accessPoint);
        bool ConnectToOpenNetwork(IAccessPoint accessPoint, bool adhoc);
        bool ConnectToOpenNetwork(string ssid, bool adhoc);
        bool ConnectToWEPNetwork(string ssid, string wepKey, bool adhoc);
        bool ConnectToWEPNetwork(IAccessPoint accessPoint, string wepKey, bool adhoc);
        bool ConnectToWPANetwork(string ssid, string passphrase, bool adhoc);
        bool ConnectToWPA2Network(string ssid, string passphrase, bool adhoc);
        bool ConnectToWPANetwork(IAccessPoint accessPoint, string passphrase, bool adhoc);

  }
}

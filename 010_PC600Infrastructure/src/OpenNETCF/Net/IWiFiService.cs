/*
 * Declares the contract for a Wi-Fi adapter service. It covers initialization and enable-state
 * events, scan results, signal-strength changes and property-change notification through
 * INotifyPropertyChanged. Connections are offered through overloads for each security type: open,
 * WEP, WPA and WPA2. Each takes an SSID string or an IAccessPoint, some also take an ad hoc flag,
 * and every one reports its result as a bool.
 */
using System;
using System.ComponentModel;

namespace OpenNETCF.Net
{
    /// <summary>
    /// Subscribers receive three access-point arrays at once, named for new, lost and
    /// still-available networks.
    /// </summary>
    public delegate void ScanCompleteDelegate(NetworkInformation.IAccessPoint[] newNetworks, NetworkInformation.IAccessPoint[] lostNetworks, NetworkInformation.IAccessPoint[] stillAvailableNetworks);

    /// <summary>
    /// Because it extends INotifyPropertyChanged, every implementer must also provide the
    /// PropertyChanged event.
    /// </summary>
    public interface IWiFiService : INotifyPropertyChanged
    {
        #region Events
        event EventHandler InitializationComplete;
        event EventHandler WiFiEnabledChanged;
        event ScanCompleteDelegate ScanComplete;
        event EventHandler<GenericEventArgs<NetworkInformation.StrengthType>> SignalChanged;
        #endregion

        #region Properties
        bool Initialized { get; }
        bool WiFiSupported { get; }
        bool WiFiEnabled { get; }
        /// <summary>
        /// This is the only property with a setter; every other property here is read-only to
        /// callers.
        /// </summary>
        bool WiFiUserDisabled { get; set; }
        NetworkInformation.StrengthType CurrentSignalStrength { get; }
        string AdapterName { get; }
        NetworkInformation.IAccessPoint[] KnownAPs { get; }
        string AssociatedAP { get; }
        #endregion

        #region Connections
        // single methods
        bool ConnectToNetwork(NetworkInformation.IAccessPoint ap, string passcode);
        // passcode is optional
        bool ConnectToOpenNetwork(NetworkInformation.IAccessPoint accessPoint);
        /// <summary>
        /// The adhoc flag distinguishes this overload from the single-argument form above; the same
        /// pattern repeats for each security type.
        /// </summary>
        bool ConnectToOpenNetwork(NetworkInformation.IAccessPoint accessPoint, bool adhoc);
        bool ConnectToOpenNetwork(string ssid);
        bool ConnectToOpenNetwork(string ssid, bool adhoc);
        // passcode is required for WEP-encrypted networks
        bool ConnectToWEPNetwork(string ssid, string wepKey);
        bool ConnectToWEPNetwork(NetworkInformation.IAccessPoint accessPoint, string wepKey);
        bool ConnectToWEPNetwork(string ssid, string wepKey, bool adhoc);
        bool ConnectToWEPNetwork(NetworkInformation.IAccessPoint accessPoint, string wepKey, bool adhoc);
        // passphrase is required for WPA and WPA2-encrypted networks
        bool ConnectToWPANetwork(string ssid, string passphrase);
        bool ConnectToWPANetwork(string ssid, string passphrase, bool adhoc);
        /// <summary>
        /// WPA2 connections accept only an SSID string, whereas WPA also accepts an IAccessPoint.
        /// </summary>
        bool ConnectToWPA2Network(string ssid, string passphrase);
        bool ConnectToWPA2Network(string ssid, string passphrase, bool adhoc);

        bool ConnectToWPANetwork(NetworkInformation.IAccessPoint accessPoint, string passphrase);
        bool ConnectToWPANetwork(NetworkInformation.IAccessPoint accessPoint, string passphrase, bool adhoc);
        #endregion

        #region Scanning
        /// <summary>
        /// StartScanning and StopScanning take no arguments and return nothing, so scan results
        /// reach callers only through the ScanComplete event.
        /// </summary>
        void StartScanning();
        void StopScanning();
        #endregion
    }
}

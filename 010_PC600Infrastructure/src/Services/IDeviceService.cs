/*
 * Controls terminal hardware: resets and shutdown, buzzer, backlight, indicator and relay, power
 * and battery readings, and network interface settings, including Wi-Fi through WiFiService.
 */
using OpenNETCF.Net;
using OpenNETCF.Windows.Forms;
using PC600.Infrastructure.Constants;
using OpenNETCF.Net.NetworkInformation;

namespace PC600.Infrastructure.Services
{
    public interface IDeviceService
    {
        IWiFiService WiFiService { get; set; }
        void SoftReset();
        void HardReset();
        /// <summary>
        /// percent is an int passed to the memory check.
        /// </summary>
        void StartMemoryCheck(int percent);
        void Shutdown();
        void PlayBadgeBuzzer();
        string MACAddress { get; }
        INetworkInterface GetCurrentNIC();
        PowerLineStatus PowerLineStatus { get; }
        int BatteryPercent { get; }
        /// <summary>
        /// Get and Set form a pair over the same NetworkInformation type for a chosen interface;
        /// Set returns a bool.
        /// </summary>
        NetworkInformation GetNetworkInfoByNIC(INetworkInterface nic);
        bool SetNetworkInfoByNIC(INetworkInterface nic, NetworkInformation ni);
        void SetBacklightState(bool on);        
        void SetIndicatorStatus(ClockIndicatorStatus status);
        void SetFactoryNetworkSettings();
        /// <summary>
        /// The relay duration is given in seconds.
        /// </summary>
        void ActivateRelay(int durationSeconds);
        void LoadInterfaceList();
        double GetBatteryVoltage();
    }
}

/*
 * Declares network control for two interfaces, WLAN and LAN. Each has get and set calls for
 * address, subnet, gateway and DHCP flag, plus a DHCP renew call, and all addresses are passed as
 * System.Net.IPAddress values.
 */
using System.Net;

namespace PC600.Infrastructure
{
    /// <summary>
    /// Interface definition for the Network Service class
    /// </summary>
    public interface INetworkService
    {
        IPAddress GetWLANAddress();
        IPAddress GetWLANSubnet();
        IPAddress GetWLANGateway();
        void SetWLANAddress(IPAddress address);
        void SetWLANSubnet(IPAddress subnet);
        void SetWLANGateway(IPAddress address);
        bool GetWLANDHCP();
    	void SetWLANDHCP(bool enabled);
        void WLANDHCPRenew();
        IPAddress GetLANAddress();
        void SetLANAddress(IPAddress address);
        IPAddress GetLANSubnet();
        void SetLANSubnet(IPAddress subnet);
        IPAddress GetLANGateway();
        void SetLANGateway(IPAddress address);
        bool GetLANDHCP();
    	void SetLANDHCP(bool enabled);
        void LANDHCPRenew();
    }
}

/*
 * Groups a bDHCP flag with IP, subnet and gateway addresses as public fields.
 */
using System.Net;

namespace PC600.Infrastructure.Services 
{
    public class NetworkInformation
    {
        public bool bDHCP;
        public IPAddress ip;
        public IPAddress subnet;
        public IPAddress gateway;
    }
}

// CommunicationMode under the two other names the callers use (one enum under three names).
namespace PC600.Infrastructure.Constants
{
    public static class ConfigurationModeEnum
    {
        public const int Hosted = CommunicationMode.Hosted;
    }
}

namespace PC600.Infrastructure.Events
{
    public static class AppCommunicationMode
    {
        public const int Webservice = Constants.CommunicationMode.Webservice;
    }
}

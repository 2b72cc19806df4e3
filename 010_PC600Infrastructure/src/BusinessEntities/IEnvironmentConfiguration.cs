/*
 * Declares environment settings in which every member is get-only, including StaticDNS as an
 * IPAddress. Unlike the entity interfaces, it does not extend IEntity.
 */
using System.Net;

namespace PC600.Infrastructure.BusinessEntities
{
    public interface IEnvironmentConfiguration
    {
        bool ShowDataSyncStatus { get; }
        IPAddress StaticDNS { get; }
        bool AllowDiscovery { get; }
    	string TerminalWebServer { get; }
    	bool RestrictHostedModeOptions { get; }
    	int MemUsageWarning { get; }
    	int MemUsageError { get; }
    	bool FireHostUpdateFailures { get; }
    }
}

/*
 * Supplies four configuration objects: device, graphics, proximity reader and environment, each
 * fetched through its own getter.
 */
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.Services
{
    public interface IConfigurationService
    {
        IDeviceConfiguration GetCurrentConfiguration();
        IGraphicsConfiguration GetGraphicsConfiguration();
        IProxReaderConfiguration GetProxReaderConfiguration();
        IEnvironmentConfiguration GetEnvironmentConfiguration();
    }
}

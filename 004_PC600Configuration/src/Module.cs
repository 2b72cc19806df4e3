/*
 * Registers ConfigurationService as the container's IConfigurationService; Load does nothing.
 */
using OpenNETCF;
using PC600.Configuration.Services;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.Configuration
{
	public class Module : ModuleInit
	{
		public override void Load()
		{
		}

		public override void AddServices()
		{
            RootWorkItem.Services.AddNew<ConfigurationService, IConfigurationService>();
		}
	}
}

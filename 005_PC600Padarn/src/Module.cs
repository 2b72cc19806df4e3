/*
 * Registers WebDataService as the IWebDataService in the root services; Load does nothing.
 */
using OpenNETCF.IoC;
using PC600.Infrastructure.Services;
using PC600.Padarn.Services;

namespace PC600.Padarn
{
    public class Module : ModuleInit {
		public override void Load() {
		}

		public override void AddServices() {
            RootWorkItem.Services.AddNew<WebDataService, IWebDataService>();
		}
	}
}

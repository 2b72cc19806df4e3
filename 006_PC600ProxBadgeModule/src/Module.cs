/*
 * Registers and creates the badge service as IProxBadgeService in the root work item's services.
 */
using OpenNETCF.IoC;
using Services = PC600.ProxBadge.Module.Services;

namespace PC600.ProxBadge.Module
{
    public class Module : ModuleInit
    {
        public override void AddServices()
        {
            RootWorkItem.Services.AddNew<Services.ProxBadgeService, PC600.Infrastructure.Services.IProxBadgeService>();
        }
    }
}

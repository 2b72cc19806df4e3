/*
 * AddServices fills the root work item's container. Each Services.AddNew creates the concrete
 * class, registers it under the interface given second and returns the new instance. The two
 * Items.AddNew entries are stored under string keys rather than by interface, so they are found by
 * those names.
 */
using OpenNETCF.IoC;
using PC600.Infrastructure.Services;

namespace PC600.Infrastructure
{
    /// <summary>
    /// Registers the core services of this assembly (and 001's StringService); listed in
    /// ProfileCatalog.xml before PC600.DAL, whose AddServices gets them.
    /// </summary>
    public class Module : ModuleInit
    {
        public override void AddServices()
        {
            RootWorkItem.Services.AddNew<PC600.Globalization.StringService, IStringService>();
            RootWorkItem.Services.AddNew<EntityService, IEntityService>();
            RootWorkItem.Services.AddNew<DatabaseLogService, ILogService>();
            RootWorkItem.Services.AddNew<TimeService, ITimeService>();
            RootWorkItem.Services.AddNew<AudioService, IAudioService>();
            // The WiFi service is registered and then also set on the device service's WiFiService
            // property, so both refer to the same instance.
            RootWorkItem.Services.AddNew<KizoneDeviceService, IDeviceService>().WiFiService = RootWorkItem.Services.AddNew<MockWiFiService, IWiFiService>();
            RootWorkItem.Services.AddNew<StateService, IStateService>();
            RootWorkItem.Services.AddNew<UpdateService, IUpdateService>();
            // Items entries are looked up by this exact key string, so renaming the key changes
            // how callers find the object.
            RootWorkItem.Items.AddNew<HostUpdateSync>("item:HostUpdateSync");
            RootWorkItem.Items.AddNew<RelayService>("item:RelayService");
            RootWorkItem.Services.AddNew<NetworkService, INetworkService>();
        }
    }
}

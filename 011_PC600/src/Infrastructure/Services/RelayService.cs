/*
 * Activates a relay through the device service whenever the schedule service reports that a
 * scheduled event has started. OnScheduleServiceReady must run first: it stores the schedule
 * service, seeds the cached system info from the data service and attaches the start handler.
 * OnSystemInfoChanged keeps that cache current afterwards. The relay duration comes from the
 * event, but the cached SignalDuration replaces it whenever system info has been cached.
 */
using System;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.WindowsCE;
using PC600.Infrastructure.BusinessEntities;
using System.Security;
using OpenNETCF.Schedule;



namespace PC600.Infrastructure.Services
{
    internal class RelayService
    {
        private IDeviceService m_deviceService;


        private OpenNETCF.Schedule.IScheduleService ScheduleService { get; set; }


        public RelayService()
        {
        }

        #region Support Properties
        /// <summary>
        /// Resolved from the root work item on first use and then kept; while the lookup returns
        /// null, it is retried on every read.
        /// </summary>
        internal IDeviceService DeviceService
        {
            get 
            {
                if (m_deviceService == null)
                {
                    m_deviceService = RootWorkItem.Services.Get<IDeviceService>();
                }

                return m_deviceService;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Ignores null values, so an event without a payload keeps the previously cached info.
        /// </summary>
        [OpenNETCF.IoC.EventSubscription("event:SystemInfoChanged", ThreadOption.UserInterface)]
        public void OnSystemInfoChanged(Object sender, GenericEventArgs<Infrastructure.BusinessEntities.ISystemInfo> sysInfo)
        {
            // cache the system info
            if (sysInfo.Value != null)
            {
                cachedSystemInfo = sysInfo.Value;
            }
        }

        private PC600.Infrastructure.BusinessEntities.ISystemInfo cachedSystemInfo;

        [OpenNETCF.IoC.EventSubscription("evt:ScheduleServiceReady", ThreadOption.Caller)]
        public void OnScheduleServiceReady(Object sender, EventArgs args)
        {
            ScheduleService = sender as OpenNETCF.Schedule.IScheduleService;

            if (ScheduleService == null && System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();

            
            // cache the system info
            IDataService dSvc = RootWorkItem.Services.Get<IDataService>();
            if (dSvc != null)
            {
                cachedSystemInfo = dSvc.GetSystemInfo();
            }

            ScheduleService.ScheduleEventStart += new EventHandler<GenericEventArgs<ScheduleEventInfo>>(scheduleService_ScheduleEventStart);
        }

        /// <summary>
        /// Example: an event Duration of 5000 is divided by 1000 to give 5. With cached system
        /// info, the value becomes its SignalDuration instead, whatever the event says. Nothing
        /// happens when no device service is registered.
        /// </summary>
        private void scheduleService_ScheduleEventStart(object sender, GenericEventArgs<ScheduleEventInfo> e)
        {
            if (DeviceService == null) return;

            int duration = (Int32)(e.Value.Duration) / 1000;

            if (cachedSystemInfo != null)
            {
                duration = cachedSystemInfo.SignalDuration;
            }

            DeviceService.ActivateRelay(duration);
        }
        #endregion
    }
}

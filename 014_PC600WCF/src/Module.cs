/*
 * Builds the remote data store and the four upload queues when the module loads, then re-queues
 * punches still pending locally. It first reads the device serial and terminal server from the
 * data and configuration services, falling back to built-in defaults. It registers a
 * WCFDataService under "item:REMOTE_DATA_STORE", then creates the punch, delete-punch, system-info
 * and tip queues from the serial and availability timeout. Each queue is registered by its own
 * key. A background thread then feeds pending local punches into the punch queue.
 */
using OpenNETCF.IoC;
using System.Threading;
using System.Linq;
using PC600.WCF.Entities;
using PC600.WCF.Services;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.BusinessEntities;
using System;

namespace PC600.WCF
{
    public class Module : ModuleInit
    {
        public override void Load()
        {
            //Initialize items
            ISystemInfo sysInfo = null;
            string serial = "RalnenexDevice";
            string TerminalWebServer = "terminal.timeclock.example";

            // If a lookup throws, each value keeps whatever it held at that point. For example, if
            // only the configuration lookup fails, serial comes from sysInfo but TerminalWebServer
            // stays the default.
            try
            {
                //Get everything from the data service
                sysInfo = RootWorkItem.Services.Get<IDataService>().GetSystemInfo();
                serial = sysInfo.DeviceSerialNumber;
                var envConfig = RootWorkItem.Services.Get<IConfigurationService>().GetEnvironmentConfiguration();
                TerminalWebServer = envConfig.TerminalWebServer;
            }
            catch (Exception ex)
            {
                string e = ex.ToString();
            }

            // Create a remote data store for the system components
            var wsService = new WCFDataService(
                            serial,
                            TerminalWebServer,
                            RootWorkItem.Services.Get<IDataService>().GetSystemInfo());

            //Register the remote data store
            RootWorkItem.Items.Add(wsService, "item:REMOTE_DATA_STORE");

            // The WCFQueue base constructor fetches "item:REMOTE_DATA_STORE" from
            // RootWorkItem.Items, so the queues must be built after the remote store is added.
            var wcfPunchQueue = new WCFPunchQueue(sysInfo.DeviceSerialNumber, sysInfo.IsAvailableTimeout);
            RootWorkItem.Items.Add(wcfPunchQueue, "item:PunchWCF");

            var wcfDeletePunchQueue = new WCFDeletePunchQueue(sysInfo.DeviceSerialNumber, sysInfo.IsAvailableTimeout);
            RootWorkItem.Items.Add(wcfDeletePunchQueue, "item:DeletePunchWCF");

            var wcfSystemInfoQueue = new WCFSystemInfoQueue(sysInfo.DeviceSerialNumber, sysInfo.IsAvailableTimeout);
            RootWorkItem.Items.Add(wcfSystemInfoQueue, "item:SystemInfoWCF");

            var wcfTipQueue = new WCFTipQueue(sysInfo.DeviceSerialNumber, sysInfo.IsAvailableTimeout);
            RootWorkItem.Items.Add(wcfTipQueue, "item:TipWCF");
            
            // Attempt to re-queue punches
            Thread queuePendingPunchesThread = new Thread(QueuePendingPunches);
            // As a background thread, it does not keep the process alive at exit.
            queuePendingPunchesThread.IsBackground = true;
            queuePendingPunchesThread.Start();

            base.Load();
        }

        /// <summary>
        /// Reads every pending punch from the local store and hands each to the punch queue, whose
        /// GUID comparer skips any punch already waiting. Any exception ends the pass silently, so
        /// punches after a failing one stay unqueued until something else queues them.
        /// </summary>
        private void QueuePendingPunches()
        {
            try
            {
                var localDateService = RootWorkItem.Items.Get<IDataService>("item:LOCAL_DATA_STORE");
                var wcfPunchQueue = RootWorkItem.Items.Get<WCFPunchQueue>("item:PunchWCF");

                // Without a registered local store, nothing is queued.
                if (localDateService != null)
                {
                    var punches = localDateService.GetPendingPunches();
                    foreach (var punch in punches)
                    {
                        wcfPunchQueue.QueuePunch(new QueuePunch { Punch = punch, SupervisorId = punch.SupervisorId });
                    }
                }
            }
            catch (Exception) { }
        }
    }
}

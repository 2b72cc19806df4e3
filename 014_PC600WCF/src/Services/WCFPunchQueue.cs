/*
 * Uploads queued punches in batches and records a local sent time for each punch the service
 * accepts. Punches enter through QueuePunch and are deduplicated by GUID. Each worker pass takes
 * up to 100 and sends them in one AddOfflinePunches call. Accepted punches get their sent date
 * written to the local store. Rejected ones go back to the queue tail, and so does the whole batch
 * when Success is false or the call throws. Shutdown, serial change and the Punches table being
 * marked sent are handled as in the other queues.
 */
using System;
using PC600.WCF.Entities;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF;
using System.Collections.Generic;
using System.Linq;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;
using PC600.Infrastructure.Constants;

namespace PC600.WCF.Services
{
    public class WCFPunchQueue : WCFQueue<QueuePunch>
    {
        ITimeService TimeService = RootWorkItem.Services.Get<ITimeService>();
        /// <summary>
        /// Resolved once, when the queue is built. The as cast yields null if the registered item
        /// is not an IDataService.
        /// </summary>
        IDataService LocalDataStore = RootWorkItem.Items.Get("item:LOCAL_DATA_STORE") as IDataService;

        //Constructor
        public WCFPunchQueue(string deviceSerial, int timeout)
            : base(deviceSerial, timeout, QueuePunchComparer.Instance)
        {
        }
    
        #region Overrides of base class


        [OpenNETCF.IoC.EventSubscription("event:Shutdown", ThreadOption = ThreadOption.UserInterface)]
        public void OnShutdown(object sender, EventArgs args)
        {
            OnShutdown();
        }

        [OpenNETCF.IoC.EventSubscription("event:SystemInfoChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
        {
            if (sysInfo.Value != null)
                OnSysInfoChanged(sysInfo.Value);
        }

        [EventSubscription("event:TableMarkedAsSent", ThreadOption = ThreadOption.Caller)]
        public void OnTableMarkedAsSent(object o, GenericEventArgs<string> tableName)
        {
            if (tableName.Value == "Punches")
            {
                ClearQueue();
            }
        }
        #endregion

        public void QueuePunch(QueuePunch Punch)
        {
            if (Punch != null)
            {
                QueueEntity(Punch);
            }
        }

        protected override void DoSpecificWork()
        {
            // Takes at most 100 items; fewer if the queue holds fewer.
            List<QueuePunch> entities = GetNextEntities(100);
            if (entities != null)
            {
                try
                {
                    var result = RemoteService.AddOfflinePunches(entities.Select(x => x.Punch).ToList());
                    // When Success is false, the whole batch is re-queued.
                    if (result.Success)
                    {
                        entities.ForEach(x =>
                        {
                            // A punch whose GUID is missing from the result map is neither marked
                            // sent nor re-queued. For example, a batch A, B, C with results {A:
                            // true, B: false} marks A sent, re-queues B and drops C from this
                            // queue.
                            if (result.Results.ContainsKey(x.Punch.GUID))
                            {
                                if (result.Results[x.Punch.GUID])
                                {
                                    UpdatePunchSentDate(x.Punch.GUID);
                                }
                                else
                                    QueueEntity(x);
                            }
                        });
                    }
                    else
                        entities.ForEach(x => { QueueEntity(x); });
                }
                catch (System.Exception)
                {
                    entities.ForEach(x => { QueueEntity(x); });
                }
            }
        }

        private bool SendPunch(QueuePunch punchToSend)
        {
            bool success = true;
            var model = RemoteService.AddOfflinePunch(punchToSend.Punch);

            if (model.ShouldQueue)
                success = false;

            return success;
        }

        /// <summary>
        /// A failure here is logged under DataExceptions and not retried, and the punch is not
        /// re-queued.
        /// </summary>
        private void UpdatePunchSentDate(Guid PunchGuid)
        {
            try
            {
                LocalDataStore.UpdatePunchSentDate(PunchGuid, TimeService.GetCurrentTime());
            }
            catch (Exception ex)
            {
                LogService.Log(LogZone.DataExceptions, "UpdatePunchSentDate " + ex.Message);
            }
        }
    }
}

/*
 * Queues punches for deletion on the remote service and handles one per worker pass. Items enter
 * through QueuePunch and are deduplicated by punch GUID in the base queue. DoSpecificWork dequeues
 * one item and calls DeleteOfflinePunch. When that call returns false or throws, the item goes
 * back to the tail of the queue. Shutdown disposes the queue, which stops the worker loop. A
 * system-info change updates the stored serial.
 */
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.WCF.Entities;
using OpenNETCF;
using System;

namespace PC600.WCF.Services
{
    public class WCFDeletePunchQueue : WCFQueue<QueuePunch>
    {
        //Constructor
        public WCFDeletePunchQueue(string deviceSerial, int timeout) : base(deviceSerial, timeout, QueuePunchComparer.Instance)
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
            // Only the Punches table name empties this queue; any other name is ignored.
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
            QueuePunch entity = GetNextEntity();
            if (entity != null)
            {
                try
                {
                    if (!RemoteService.DeleteOfflinePunch(entity.Punch))
                    {
                        QueueEntity(entity);
                    }
                }
                catch (System.Exception)
                {
                    QueueEntity(entity);
                }
            }
        }
    }
}

/*
 * Sends the device's system info to the remote service and keeps only the newest snapshot waiting.
 * QueueEntity is overridden to clear the queue before adding, so at most one item is pending; it
 * also records that item in m_lastQueued under m_queueLock. The worker sends the item with
 * UpdateSystemInfoNow and raises SystemInfoUpdateQueued on success. On failure or exception it
 * puts the item back only if nothing newer was queued in the meantime. An UpdateRequired event
 * carrying true, or the SystemInfo table being marked sent, empties the queue.
 */
using System;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF.IoC;
using OpenNETCF;

namespace PC600.WCF.Services
{
    /// <summary>
    /// The null comparer makes the base duplicate check use default equality. The clear in the
    /// override empties the queue before that check runs.
    /// </summary>
    public class WCFSystemInfoQueue : WCFQueue<ISystemInfo>
    {
        //Constructor
        public WCFSystemInfoQueue(string deviceSerial, int timeout)
            : base(deviceSerial, timeout, null)
        {
        }

        #region Events

        /// <summary>
        /// EventHandler for the SystemInfoUpdateQueued event
        /// </summary>
        [OpenNETCF.IoC.EventPublication("event:SystemInfoUpdateQueued")]
        public event EventHandler<GenericEventArgs<bool>> SystemInfoUpdateQueued;

        /// <summary>
        /// Serializes clear-add-record in QueueEntity with the check in RequeueIfLatest, so a
        /// failed older snapshot cannot be re-added after a newer one was queued.
        /// </summary>
        private readonly object m_queueLock = new object();
        private ISystemInfo m_lastQueued;

        public void QueueSystemInfo(ISystemInfo sysInfo)
        {
            QueueEntity(sysInfo);
        }


        [OpenNETCF.IoC.EventSubscription("event:UpdateRequired", ThreadOption = ThreadOption.UserInterface)]
        public void UpdateRequiredEndHandler(object sender, GenericEventArgs<bool> updateStarting)
        {
            // Only a true value empties the queue.
            if (updateStarting.Value)
            {
                ClearQueue();
            }
        }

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
            if (tableName.Value == "SystemInfo")
            {
                ClearQueue();
            }
        }

        #endregion

        protected override void DoSpecificWork()
        {
            ISystemInfo sysinfo = GetNextEntity();
            if (sysinfo != null)
            {
                try
                {
                    if (RemoteService.UpdateSystemInfoNow(sysinfo))
                    {
                        if (SystemInfoUpdateQueued != null)
                        {
                            SystemInfoUpdateQueued(this, new GenericEventArgs<bool>(false));
                        }
                    }
                    else
                    {
                        // Re-queued only when nothing newer was queued since dequeue, because
                        // QueueEntity clears first.
                        RequeueIfLatest(sysinfo);
                    }
                }
                catch (Exception)
                {
                    RequeueIfLatest(sysinfo);
                }
            }
        }
        /// <summary>
        /// Since Only want the latest SystemInfo object to be sent, we are clearing the queue.
        /// </summary>
        /// <param name="Entity"></param>
        protected override void QueueEntity(ISystemInfo Entity)
        {
            //Validate Entity is valid.
            if (Entity != null)
            {
                // For example, A is dequeued and in flight while B is queued: the queue is
                // cleared, B is added and m_lastQueued becomes B. When A then fails,
                // RequeueIfLatest(A) finds B recorded, and A is dropped.
                lock (m_queueLock)
                {
                    ClearQueue();
                    base.QueueEntity(Entity);
                    m_lastQueued = Entity;
                }
            }
        }

        private void RequeueIfLatest(ISystemInfo entity)
        {
            lock (m_queueLock)
            {
                // Compares references, not contents, so a new object with identical values still
                // counts as newer.
                if (ReferenceEquals(m_lastQueued, entity))
                {
                    // This re-enters m_queueLock through the override. C# locks are reentrant on
                    // the same thread, so this does not deadlock.
                    QueueEntity(entity);
                }
            }
        }

    }
}

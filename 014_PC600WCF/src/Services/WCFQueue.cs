using System;
using System.Collections.Generic;
using System.Threading;
using OpenNETCF.IoC;
using PC600.WCF.Entities;
using PC600.Infrastructure.Services;
using System.Linq;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.WCF.Services
{
    /// <summary>
    /// Base for a background upload queue: entities are deduplicated on enqueue, sent by
    /// DoSpecificWork while the remote service is reachable, and re-queued by subclasses on
    /// failure.
    /// </summary>
    public abstract class WCFQueue<T> : IDisposable where T : class
    {
        /// <summary>
        /// Static, so this lock is shared by every queue of the same T, not per instance.
        /// </summary>
        private static object SyncLock = new object();
        private Queue<T> EntityQueue = new Queue<T>();
        private bool IsShuttingDown = false;
        private string SerialNumber;
        private int Timeout;
        private IEqualityComparer<T> Comparer;

        protected WCFQueue(string deviceSerial, int timeout, IEqualityComparer<T> inComparer)
        {
            RemoteService = RootWorkItem.Items.Get<IDataService>("item:REMOTE_DATA_STORE") as WCFDataService; ;
            DataTransactionService = RootWorkItem.Services.Get<IDataTransactionService>();
            LogService = RootWorkItem.Services.Get<ILogService>();

            Timeout = timeout;
            SerialNumber = deviceSerial;
            this.Comparer = inComparer;
        }

        private Boolean Started { get; set; }
        /// <summary>
        /// Method that tells the EntityQueue to start
        /// </summary>
        protected void StartQueue()
        {
            lock (SyncLock)
            {
                // Only one processing thread runs per queue; Started is reset when that thread
                // drains the queue.
                if (Started == false)
                {
                    Thread queueThread = new Thread(ProcessQueue);
                    queueThread.IsBackground = true;
                    queueThread.Start();
                    Started = true;
                }
            }
        }

        protected ILogService LogService { get; set; }
        protected IDataTransactionService DataTransactionService { get; set; }
        internal WCFDataService RemoteService { get; set; }

        protected void OnShutdown()
        {
            // Only sets a flag; the worker stops after its current pass through ProcessEntities.
            Dispose();
        }

        protected void OnSysInfoChanged(ISystemInfo sysInfo)
        {
            // Event call from base. Base call processes event and calls in, then this method is called.
            if (sysInfo != null)
            {
                SerialNumber = sysInfo.DeviceSerialNumber;
            }
        }

        public void Dispose()
        {
            IsShuttingDown = true;
        }

        private void ProcessQueue()
        {
            // The thread ends once the queue is empty; the next QueueEntity starts a new one.
            while (!IsShuttingDown && EntityQueue.Count > 0)
            {
                //Attempt to send all the entities.
                ProcessEntities();
            }
            lock (SyncLock)
            {
                Started = false;
            }
        }

        /// <summary>
        /// Attempt to send the entities in queue as long as there are entities in queue and we are in sync.
        /// </summary>
        protected void ProcessEntities()
        {
            // Loops until the queue is empty regardless of shutdown, so an unreachable service
            // keeps this thread polling once a second.
            while (EntityQueue.Count > 0)
            {
                //check to see if data transaction service is in use.
                if (DataTransactionService.InProcess == false)
                {
                    if (RemoteService.WCFCanConnect())
                    {
                        DoSpecificWork();
                    }
                }

                //need to sleep so we are not using 25% of CPU
                Thread.Sleep(1000);
            }
        }

        protected abstract void DoSpecificWork();

        protected T GetNextEntity()
        {
            T entity = default(T);
            // Returns null when the queue is empty; callers must check for it.
            if (EntityQueue.Count > 0)
            {
                lock (EntityQueue)
                {
                    if (EntityQueue.Count > 0)
                        entity = EntityQueue.Dequeue();
                }
            }
            return entity;
        }

        /// <summary>
        /// Takes up to Count items in FIFO order; returns an empty list, never null, when nothing
        /// is queued.
        /// </summary>
        protected List<T> GetNextEntities(int Count)
        {
            List<T> entities = new List<T>();
            if (EntityQueue.Count > 0)
            {
                lock (EntityQueue)
                {
                    //Already locking the EntityQueue object, so no need to
                    // lock each GetNextEntity();
                    for (int i = 0; i < Count && EntityQueue.Count > 0; i++)
                    {
                        entities.Add(EntityQueue.Dequeue());
                    }
                }
            }
            return entities;
        }

        protected virtual void QueueEntity(T Entity)
        {
            bool Queued = false;
            //Validate Entity is valid.
            if (Entity != null && !DoesQueueContainEntity(Entity))
            {
                lock (EntityQueue)
                {
                    EntityQueue.Enqueue(Entity);
                    Queued = true;
                }
            }

            //Start Queue that pending items should start to be queued up.
            if (Queued)
            {
                // Read outside the lock; StartQueue checks Started again under the lock so only
                // one thread is started.
                if (Started == false)
                {
                    StartQueue();
                }
            }
        }

        private bool DoesQueueContainEntity(T Entity)
        {
            lock (EntityQueue)
            {
                if (Comparer == null)
                    return EntityQueue.Contains(Entity);
                else
                    return EntityQueue.Contains(Entity, Comparer);
            }
        }

        protected void ClearQueue()
        {
            if (EntityQueue.Count > 0)
            {
                lock (EntityQueue)
                {
                    EntityQueue.Clear();
                }
            }
        }
    }
}

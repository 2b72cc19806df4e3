/*
 * Sends queued tips to the remote service one per worker pass, with tips deduplicated by GUID
 * through TipComparer. DoSpecificWork dequeues the next tip and calls AddTipNow. If the call
 * returns false or throws, the tip goes back to the queue tail. Shutdown stops the worker, a
 * system-info change updates the serial, and marking the Tips table as sent empties the queue.
 */
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF;
using System;
using System.Collections.Generic;

namespace PC600.WCF.Services
{
    public class WCFTipQueue : WCFQueue<ITip>
    {
        public WCFTipQueue(string deviceSerial, int timeout)
            : base(deviceSerial, timeout, TipComparer.Instance)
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
            if (tableName.Value == "Tips")
            {
                ClearQueue();
            }
        }
        #endregion

        /// <summary>
        /// The base QueueEntity ignores a null tip and does not add a tip whose GUID is already
        /// waiting.
        /// </summary>
        public void QueueTip(ITip inTip)
        {
            QueueEntity(inTip);
        }

        protected override void DoSpecificWork()
        {
            ITip Tip = GetNextEntity();
            if (Tip != null)
            {
                try
                {
                    if (!RemoteService.AddTipNow(Tip))
                    {
                        QueueEntity(Tip);
                    }
                }
                catch
                {
                    QueueEntity(Tip);
                }
            }
        }
    }

    /// <summary>
    /// Two tips are equal when their GUIDs match. A null on either side, including two nulls,
    /// counts as unequal.
    /// </summary>
    class TipComparer : IEqualityComparer<ITip>
    {
        internal static TipComparer Instance = new TipComparer();

        public bool Equals(ITip x, ITip y)
        {
            bool result = false;
            if (x != null && y != null)
                result = x.GUID == y.GUID;
            return result;
        }

        public int GetHashCode(ITip obj)
        {
            // A null tip hashes to -1.
            if (obj == null)
                return -1;
            else
                return obj.GUID.GetHashCode();
        }
    }
}

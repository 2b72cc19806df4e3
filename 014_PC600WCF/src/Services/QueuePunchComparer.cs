/*
 * Defines equality for queued punches by the GUID of their Punch, so the base queue's duplicate
 * check treats two wrappers for one punch as the same item.
 */
using System.Collections.Generic;
using PC600.WCF.Entities;

namespace PC600.WCF.Services
{
    class QueuePunchComparer : IEqualityComparer<QueuePunch>
    {
        internal static QueuePunchComparer Instance = new QueuePunchComparer();

        public bool Equals(QueuePunch x, QueuePunch y)
        {
            bool result = false;
            if (x != null && y != null)
                result = x.Punch.GUID == y.Punch.GUID;
            return result;
        }

        public int GetHashCode(QueuePunch obj)
        {
            // A null entry or a null punch hashes to -1.
            int result = -1;
            if(obj != null && obj.Punch != null)
            {
                result = obj.Punch.GUID.GetHashCode();
            }
            return result;
        }
    }
}

/*
 * Treats two ISystemInfo objects as equal when their GUIDs match, for use in hashed collections
 * and LINQ; a shared static instance is provided.
 */
using System.Collections.Generic;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.WCF.Services
{
    internal class SystemInfoComparer:IEqualityComparer<ISystemInfo>
    {
        public bool Equals(ISystemInfo x, ISystemInfo y)
        {
            bool equals = false;
            // Any null argument gives false, even when both are null.
            if(x != null && y!=null )
            {
                equals = x.GUID== y.GUID;
            }
            return equals;
        }


        public int GetHashCode(ISystemInfo obj)
        {
            // Null gets the fixed hash -1.
            if (obj == null)
                return -1;
            return obj.GUID.GetHashCode();
        }

        internal static SystemInfoComparer Instance = new SystemInfoComparer();
    }
}

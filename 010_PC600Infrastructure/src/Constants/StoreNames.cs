/*
 * Const string keys, each prefixed "item:", for shared objects such as the local and remote data
 * stores and the WCF-related entries; lookups match by exact string.
 */
namespace PC600.Infrastructure.Constants
{
    public static class StoreNames
    {
        public const string LocalStore = @"item:LOCAL_DATA_STORE";
        public const string RemoteStore = @"item:REMOTE_DATA_STORE";
        public const string EmployeeWCF = @"item:EmployeeWCF";
        public const string PunchWCF = @"item:PunchWCF";
        public const string DeletePunchWCF = @"item:DeletePunchWCF";
        public const string TipWCF = @"item:TipWCF";
        public const string SystemInfoWCF = @"item:SystemInfoWCF";
        public const string HostUpdateSync = @"item:HostUpdateSync";
        public const string WCFServiceInstance = @"item:WCFServiceInstance";
    }
}

using OpenNETCF.IoC;
using PC600.Infrastructure.Services;

namespace PC600.Tests
{
    // Tables loaded as POST /Update Start, POST /{Table} ..., POST /Update Complete load them (IDataTransactionService):
    // inside one data transaction, whose Complete rebuilds the caches.
    static class HostTables
    {
        public static void Load(params string[] tables)
        {
            var entities = RootWorkItem.Services.Get<IEntityService>();
            var xact = RootWorkItem.Services.Get<IDataTransactionService>();
            xact.ProcessCommand(entities.CreateDataTransactionCommandFromXml("<update action=\"Start\" />"));
            foreach (string table in tables)
                xact.WriteTableData(table, new string[0], false);
            xact.ProcessCommand(entities.CreateDataTransactionCommandFromXml("<update action=\"Complete\" />"));
        }
    }
}

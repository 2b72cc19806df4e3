/*
 * Binds custom message records to BaseUnitOfWork. Its Commit writes queued inserts, then updates,
 * then deletes, each through one of these overrides and each in its own transaction.
 */
using PC600.DAL.Tables;
using System.Data.SqlServerCe;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    internal class CustomMessagesUnitOfWork : BaseUnitOfWork<ICustomMessage>
    {
        protected override void ValidateData(ICustomMessage item)
        {
            OpenNETCF.IoC.RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(ICustomMessage item, SqlCeConnection connection)
        {
            // The value returned by DataProvider passes back unchanged; only the last one Commit
            // runs decides whether Commit returns true.
            return DataProvider.InsertCustomMessageRow(item, connection);
        }

        protected override int PerformUpdate(ICustomMessage item, SqlCeConnection connection)
        {
            return DataProvider.UpdateCustomMessageRow(item, connection);
        }

        protected override int PerformDelete(ICustomMessage item, SqlCeConnection connection)
        {
            return DataProvider.DeleteCustomMessageRow(item, connection);
        }
    }
}

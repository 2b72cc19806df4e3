/*
 * Supplies transaction-type operations to the base unit of work. Each Perform hook calls the
 * transaction-type insert, update or delete method of the inherited DataProvider with the item and
 * the SqlCe connection it receives. It returns the provider's integer directly, so any row-count
 * meaning and any exception come from that provider.
 */
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class TransactionTypesUnitOfWork : BaseUnitOfWork<ITransactionType>
    {
        protected override void ValidateData(ITransactionType item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(ITransactionType item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.InsertTransactionTypeRow(item, connection);
        }

        protected override int PerformUpdate(ITransactionType item, SqlCeConnection connection)
        {
            return DataProvider.UpdateTransactionTypeRow(item, connection);
        }

        protected override int PerformDelete(ITransactionType item, SqlCeConnection connection)
        {
            return DataProvider.DeleteTransactionTypeRow(item, connection);
        }
    }
}

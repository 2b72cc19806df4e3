/*
 * Implements the pay-class hooks of the base unit of work. Each Perform method sends the item and
 * the supplied SqlCe connection to the DataProvider's pay-class insert, update or delete method.
 * The integer that method produces is returned as is.
 */
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class PayClassesUnitOfWork : BaseUnitOfWork<IPayClass>
    {
        protected override void ValidateData(IPayClass item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IPayClass item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.InsertPayClassRow(item, connection);
        }

        protected override int PerformUpdate(IPayClass item, SqlCeConnection connection)
        {
            return DataProvider.UpdatePayClassRow(item, connection);
        }

        protected override int PerformDelete(IPayClass item, SqlCeConnection connection)
        {
            return DataProvider.DeletePayClassRow(item, connection);
        }
    }
}

/*
 * Fills in the lockout hooks of the generic unit of work. Insert goes to
 * DataProvider.InsertLockout, while update and delete go to the lockout row methods. Every hook
 * passes the item and the given SqlCe connection, and returns the provider's integer unchanged.
 */
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class LockoutUnitOfWork : BaseUnitOfWork<ILockout>
    {
        protected override void ValidateData(ILockout item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(ILockout item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.InsertLockout(item, connection);
        }

        protected override int PerformUpdate(ILockout item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.UpdateLockoutRow(item, connection);
        }

        protected override int PerformDelete(ILockout item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.DeleteLockoutRow(item, connection);
        }
    }
}

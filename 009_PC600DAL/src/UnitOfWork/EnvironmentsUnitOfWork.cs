/*
 * Routes environment records through the base unit of work. Its three Perform hooks call the
 * environment insert, update and delete methods of the inherited DataProvider, passing the item
 * and the SqlCe connection they were handed. Each returns the provider's integer result directly,
 * so the provider alone determines what counts as success.
 */
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class EnvironmentsUnitOfWork : BaseUnitOfWork<IEnvironment>
    {
        protected override void ValidateData(IEnvironment item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IEnvironment item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.InsertEnvironmentRow(item, connection);
        }

        protected override int PerformUpdate(IEnvironment item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.UpdateEnvironmentRow(item, connection);

        }

        protected override int PerformDelete(IEnvironment item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.DeleteEnvironmentRow(item, connection);
        }
    }
}

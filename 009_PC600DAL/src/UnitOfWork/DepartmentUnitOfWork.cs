/*
 * Binds department records to the base unit of work's insert, update and delete hooks. Each hook
 * forwards the item and the supplied SqlCe connection to the department method of the inherited
 * DataProvider. The provider's integer result is returned as is, and exceptions from the provider
 * pass through untouched.
 */
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class DepartmentUnitOfWork : BaseUnitOfWork<IDepartment>
    {
        protected override void ValidateData(IDepartment item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IDepartment item, SqlCeConnection connection)
        {
            return DataProvider.InsertDepartmentRow(item, connection);
        }

        protected override int PerformUpdate(IDepartment item, SqlCeConnection connection)
        {
            return DataProvider.UpdateDepartmentRow(item, connection);
        }

        protected override int PerformDelete(IDepartment item, SqlCeConnection connection)
        {
            return DataProvider.DeleteDepartmentRow(item, connection);
        }

    }
}

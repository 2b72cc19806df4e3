/*
 * Connects employee-class records to the generic unit-of-work hooks. Insert, update and delete
 * each call the corresponding employee-class method on the inherited DataProvider with the item
 * and the connection they receive. Each hook returns the provider's integer as is, so the provider
 * decides what a zero or positive result means.
 */
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class EmployeeClassesUnitOfWork : BaseUnitOfWork<IEmployeeClass>
    {
        protected override void ValidateData(IEmployeeClass item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IEmployeeClass item, SqlCeConnection connection)
        {
            return DataProvider.InsertEmployeeClassRow(item, connection);
        }

        protected override int PerformUpdate(IEmployeeClass item, SqlCeConnection connection)
        {
            return DataProvider.UpdateEmployeeClassRow(item, connection);
        }

        protected override int PerformDelete(IEmployeeClass item, SqlCeConnection connection)
        {
            return DataProvider.DeleteEmployeeClassRow(item, connection);
        }
    }
}

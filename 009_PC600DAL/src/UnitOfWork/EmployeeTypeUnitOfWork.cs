/*
 * Provides the employee-type operations for the base unit of work. Each Perform hook passes its
 * item, together with the SqlCe connection supplied by the caller, to the employee-type insert,
 * update or delete method on DataProvider. It returns that integer without change, and any
 * exception from the provider propagates to the caller of the hook.
 */
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class EmployeeTypeUnitOfWork : BaseUnitOfWork<IEmployeeType>
    {
        protected override void ValidateData(IEmployeeType item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IEmployeeType item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.InsertEmployeeTypeRow(item, connection);
        }

        protected override int PerformUpdate(IEmployeeType item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.UpdateEmployeeTypeRow(item, connection);
        }

        protected override int PerformDelete(IEmployeeType item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
           return DataProvider.DeleteEmployeeTypeRow(item, connection);
        }
    }
}

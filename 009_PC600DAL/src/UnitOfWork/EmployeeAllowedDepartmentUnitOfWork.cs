/*
 * Maps employee-to-allowed-department records onto the base unit of work's hooks. Insert and
 * delete pass the item and the given SqlCe connection to the matching DataProvider call, and
 * return its integer result unchanged.
 */
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class EmployeeAllowedDepartmentUnitOfWork : BaseUnitOfWork<IEmployeeAllowedDepartment>
    {

        protected override void ValidateData(IEmployeeAllowedDepartment item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IEmployeeAllowedDepartment item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.InsertEmployeeAllowedDepartmentRow(item, connection);
        }

        /// <summary>
        /// Update makes no database call and reports 0 for any item.
        /// </summary>
        protected override int PerformUpdate(IEmployeeAllowedDepartment item, SqlCeConnection connection)
        {
            return 0;
        }

        protected override int PerformDelete(IEmployeeAllowedDepartment item, SqlCeConnection connection)
        {
            return DataProvider.DeleteEmployeeAllowedDepartmentRow(item, connection);
        }
    }
}

/*
 * Supplies the day-of-week hooks for the generic base unit of work. Each Perform method hands the
 * item and the SqlCe connection it is given to the matching DataProvider row method, and returns
 * that method's integer unchanged. Any row-count or failure meaning therefore comes from the
 * provider.
 */
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using OpenNETCF.IoC;
using PC600.Infrastructure.Services;


namespace PC600.DAL.UnitOfWork
{
    class DaysOfWeekUnitOfWork : BaseUnitOfWork<IDayOfWeek>
    {
        protected override void ValidateData(IDayOfWeek item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IDayOfWeek item, SqlCeConnection connection)
        {
            return DataProvider.InsertDayOfWeekRow(item, connection);
        }

        protected override int PerformUpdate(IDayOfWeek item, SqlCeConnection connection)
        {
            return DataProvider.UpdateDayOfWeekRow(item, connection);

        }

        protected override int PerformDelete(IDayOfWeek item, SqlCeConnection connection)
        {
            return DataProvider.DeleteDayOfWeekRow(item, connection);
        }



    }
}

/*
 * Connects punch records to the generic unit-of-work hooks. Insert, update and delete each call
 * the corresponding punch method on the inherited DataProvider with the item and the connection
 * passed in. The hooks return the provider's integer unchanged.
 */
using System.Data.SqlServerCe;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;


using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Exceptions;


namespace PC600.DAL.UnitOfWork
{
    class PunchesUnitOfWork : BaseUnitOfWork<IPunch>
    {

        protected override void ValidateData(IPunch item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IPunch item, SqlCeConnection connection)
        {
            return DataProvider.InsertPunchRow(item, connection);
        }

        protected override int PerformUpdate(IPunch item, SqlCeConnection connection)
        {
            return DataProvider.UpdatePunchRow(item, connection);
        }

        protected override int PerformDelete(IPunch item, SqlCeConnection connection)
        {
            return DataProvider.DeletePunchRow(item, connection);
        }



    }
}

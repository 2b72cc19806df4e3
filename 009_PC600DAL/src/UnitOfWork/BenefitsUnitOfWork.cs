/*
 * Binds benefit records to BaseUnitOfWork: for each queued item, Commit calls one of these
 * overrides, which forwards to the matching insert, update or delete row method on DataProvider.
 */
using PC600.DAL.Tables;
using System.Data.SqlServerCe;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    internal class BenefitsUnitOfWork : BaseUnitOfWork<IBenefit>
    {
        protected override void ValidateData(IBenefit item)
        {
            OpenNETCF.IoC.RootWorkItem.Services.Get<IStringService>();
        }

        protected override int PerformInsert(IBenefit item, SqlCeConnection connection)
        {
            // Commit sets DataProvider before any Perform call runs, so it is never null here.
            return DataProvider.InsertBenefitRow(item, connection);
        }

        protected override int PerformUpdate(IBenefit item, SqlCeConnection connection)
        {
            return DataProvider.UpdateBenefitRow(item, connection);
        }

        protected override int PerformDelete(IBenefit item, SqlCeConnection connection)
        {
            return DataProvider.DeleteBenefitRow(item, connection);
        }
    }
}

/*
 * Validates tip records and maps them onto the base unit of work's hooks. ValidateData rejects a
 * tip with an InvalidTipException before any database work is attempted in this class. The Perform
 * hooks pass the tip and the given SqlCe connection to DataProvider's tip methods and return their
 * integer results unchanged.
 */
using System;
using System.Text;
using PC600.Infrastructure.BusinessEntities;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using System.Data;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class TipUnitOfWork : BaseUnitOfWork<ITip>
    {
       

        /// <summary>
        /// Checks run in order, and the first failure throws with a localized message from a string
        /// service fetched once per call. For example, a tip with TransactionID 0 and a negative
        /// Amount reports only the transaction ID.
        /// </summary>
        protected override void ValidateData(ITip item)
        {
            IStringService stringService = RootWorkItem.Services.Get<IStringService>();
            if (item.TransactionID < 1)
            {
                throw new InvalidTipException(stringService.GetString("Error_InvalidTransactionID"));
            }

            if (item.EmployeeID.ID < 1)
            {
                throw new InvalidTipException(stringService.GetString("Error_InvalidEmployeeID"));
            }

            // Only DateTime.MinValue can satisfy this comparison, so it rejects the default value
            // of an unset DateTime.
            if (item.RecordedOn <= DateTime.MinValue)
            {
                throw new InvalidTipException(stringService.GetString("Error_InvalidRecordedOn"));
            }

            if (item.TipCode < 1)
            {
                throw new InvalidTipException(stringService.GetString("Error_InvalidTipCode"));
            }

            // Zero is accepted; only negative amounts are rejected.
            if (item.Amount < 0)
            {
                throw new InvalidTipException(stringService.GetString("Error_InvalidAmount"));
            }
        }

        protected override int PerformInsert(ITip item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.InsertTipRow(item, connection);
        }

        protected override int PerformUpdate(ITip item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.UpdateTipRow(item, connection);
        }

        protected override int PerformDelete(ITip item, System.Data.SqlServerCe.SqlCeConnection connection)
        {
            return DataProvider.DeleteTipRow(item, connection);
        }
    }
}

/*
 * Entity contract for a recorded tip: employee, record time, tip code, decimal amount and upload
 * time.
 */
using PC600.Infrastructure.Constants;
using System;

namespace PC600.Infrastructure.BusinessEntities
{
    public interface ITip : IEntity
    {
        int TransactionID { get; set; }
        EntityIdentifier EmployeeID { get; set; }
        DateTime RecordedOn { get; set; }
        int TipCode { get; set; }
        decimal Amount { get; set; }
        DateTime UploadedOn { get; set; }

        /// <summary>
        /// Returns an EntityIdentifier, distinct from the int TransactionID property.
        /// </summary>
        EntityIdentifier GetID();
    }
}

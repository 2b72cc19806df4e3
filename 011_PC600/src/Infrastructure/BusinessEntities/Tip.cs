using System;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
	/// <summary>
	/// GetID caches an identifier of TransactionID and GUID the first time GUID is non-empty; later
	/// changes to either are not reflected.
	/// </summary>
	public class Tip : EntityBase, ITip
	{
        private EntityIdentifier _recordID;

        /// <summary>
        /// Gets or sets the transaction id.
        /// </summary>
        /// <value>The transaction id.</value>
        public int TransactionID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the employee ID.
        /// </summary>
        /// <value>The employee ID.</value>
        public EntityIdentifier EmployeeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the recorded on.
        /// </summary>
        /// <value>The recorded on.</value>
        public DateTime RecordedOn
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tip code.
        /// </summary>
        /// <value>The tip code.</value>
        public int TipCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>The amount.</value>
        public decimal Amount
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the uploaded on date and time.
        /// </summary>
        /// <value>The uploaded on.</value>
        public DateTime UploadedOn
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the ID for this tip.
        /// </summary>
        /// <returns>EntityIdentifier.</returns>
        public new EntityIdentifier GetID()
        {
            // Rebuilds on every call while GUID is null or empty.
            if (String.IsNullOrEmpty(_recordID.GUID))
            {
                _recordID = new EntityIdentifier(this.TransactionID, this.GUID);
            }
            return _recordID;
        }

	}
}

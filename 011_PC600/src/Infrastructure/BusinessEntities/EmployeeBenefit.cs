using System;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Infrastructure.BusinessEntities
{
	/// <summary>
	/// Balance is stored, not computed from Allowed and Taken, so all three must be kept consistent
	/// by whoever fills them.
	/// </summary>
	class EmployeeBenefit : EntityBase, IEmployeeBenefit
	{
        /// <summary>
        /// Gets or sets the EmployeeID.
        /// </summary>
        /// <value>The employee ID.</value>
        public int EmployeeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the IBenefit.
        /// </summary>
        /// <value>The benefit.</value>
        public IBenefit Benefit
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the allowed amount of the benefit.
        /// </summary>
        /// <value>The allowed.</value>
        public decimal Allowed
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the taken amount of the benefit.
        /// </summary>
        /// <value>The taken.</value>
        public decimal Taken
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the balance of the benefit.
        /// </summary>
        /// <value>The balance.</value>
        public decimal Balance
        {
            // Not derived here; for example, Allowed 40 and Taken 12 would be expected to give 28
            // only if the loader sets it so.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the date the benefit information is good for.
        /// </summary>
        /// <remarks>
        /// This is the date when the allowed and taken fields were updated.
        /// </remarks>
        /// <value>
        /// As of.
        /// </value>
        public DateTime AsOf
        {
            get;
            set;
        }

	}
}

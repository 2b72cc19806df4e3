using System;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;


namespace PC600.Infrastructure.BusinessEntities
{
	/// <summary>
	/// Hours are stored snapshots as of AsOf, not totals computed from punches.
	/// </summary>
	class WorkedHours : EntityBase, IWorkedHours
	{
        /// <summary>
        /// Gets or sets the employee ID.
        /// </summary>
        /// <value>The employee ID.</value>
        public int EmployeeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the hours previously worked in last pay period.
        /// </summary>
        /// <value>The hours last period.</value>
        public decimal HoursLastPeriod
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the hours this pay period.
        /// </summary>
        /// <value>The hours this period.</value>
        public decimal HoursThisPeriod
        {
            // Decimal hours, so 7.5 means seven and a half hours.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the date the worked hours are good for.
        /// </summary>
        /// <remarks>
        /// This is the date when hours were calculated and saved.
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

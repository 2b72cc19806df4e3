/*
 * Declares a lockout entity tied to an employee by EntityIdentifier. It keeps lockout date,
 * lockout time and scheduled time as three separate DateTime values, together with a LockoutType.
 */
using System;

using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for ILockout objects.
    /// </summary>
    public interface ILockout : IEntity
    {
        int LockoutID { get; set; }
    	EntityIdentifier EmployeeID { get; set; }
        DateTime LockoutDate { get; set; }
		DateTime LockoutTime { get; set; }
		DateTime ScheduledTime { get; set; }
        LockoutType LockoutType { get; set; }
    }
}

namespace PC600.DAL.BusinessEntities
{
    using System;

    using PC600.Infrastructure.BusinessEntities;
    using PC600.Infrastructure.Constants;

    /// <summary>
    /// Concrete class representing an Employee Lockout
    /// </summary>
    /// <example>
    /// Typically an Employee Lockout will be used to prohibit an employee
    /// from punching in and/or out.  a few common scenarios are 
    /// 
    /// -HR Employee is terminated
    /// -Break Time managment
    /// -Scheduling control
    /// </example>
    public class Lockout : EntityBase, ILockout
    {
        #region Properties

        public int LockoutID { get; set; }
        /// <summary>
        /// Refers to the employee by entity identifier, not by a plain integer ID.
        /// </summary>
        public EntityIdentifier EmployeeID { get; set; }
        public DateTime LockoutDate { get; set; }
        /// <summary>
        /// Date and time are stored as separate values; which part of each is meaningful is up to
        /// the code that fills them.
        /// </summary>
        public DateTime LockoutTime { get; set; }
        public DateTime ScheduledTime { get; set; }
        public LockoutType LockoutType { get; set; }

        #endregion

    }
}

/*
 * Links a supervisor to an employee, both by GUID. GUID and SentToHost are redeclared with new, so
 * they are stored apart from EntityBase's copies and depend on the reference type used.
 */
namespace PC600.Infrastructure.BusinessEntities
{
    using System;
    
    /// <summary>
    /// Represents a supervisorid-employeeid link
    /// </summary>
    public class SupervisedEmployee : EntityBase, ISupervisedEmployee
    {
        #region ISupervisedEmployees Members
        public Guid SupervisorId { get; set; }
        public Guid EmployeeId { get; set; }
        #endregion

        #region IEntity Members
        public new Guid GUID { get; set; }
        public new DateTime SentToHost { get; set; }
        #endregion
    }
}

/*
 * Declares one employee's benefit record. It links an int EmployeeID to an IBenefit and carries
 * decimal Allowed, Taken and Balance values stamped with an AsOf date.
 */
using System;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IEmployeeBenefit objects.
    /// </summary>
    public interface IEmployeeBenefit : IEntity
    {
        int EmployeeID { get; set; }
        IBenefit Benefit { get; set; }
        decimal Allowed { get; set; }
        decimal Taken { get; set; }
        decimal Balance { get; set; }
        DateTime AsOf { get; set; }
    }
}

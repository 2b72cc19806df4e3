/*
 * Entity contract giving one employee's hours last period and this period, as of a timestamp.
 */
using System;

namespace PC600.Infrastructure.BusinessEntities
{
    public interface IWorkedHours : IEntity
    {
        int EmployeeID { get; set; }
        decimal HoursLastPeriod { get; set; }
        decimal HoursThisPeriod { get; set; }
        DateTime AsOf { get; set; }
    }
}

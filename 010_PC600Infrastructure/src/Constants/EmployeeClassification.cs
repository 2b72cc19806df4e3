/*
 * Classification codes Employee 1 and Supervisor 2, with None 0 and two aliases of Employee.
 */
namespace PC600.Infrastructure.Constants
{
    public enum EmployeeClassification
    {
        Employee = 0x01,
        Supervisor = 0x02,
        None = 0x00,
        Regular = Employee,
        RegularEmployee = Employee
    }
}

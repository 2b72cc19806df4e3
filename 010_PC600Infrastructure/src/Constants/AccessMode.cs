/*
 * Three access levels, 0 to 2, with aliases; None, Punch and UserAccess all equal Employee (0).
 */
namespace PC600.Infrastructure.Constants
{
    public enum AccessMode
    {
        Employee = 0,
        Supervisor,
        Administrator,
        None = Employee,
        Punch = Employee,
        UserAccess = Employee,
        ClientAdmin = Administrator
    }
}

/*
 * Link row stating that one employee, by ID, is allowed one department, by ID.
 */
namespace PC600.Infrastructure.BusinessEntities
{
    internal class EmployeeAllowedDepartment : EntityBase, IEmployeeAllowedDepartment
    {
        #region Properties

        public int EmployeeID { get; set; }
        public int DepartmentID { get; set; }
        #endregion
    }
}

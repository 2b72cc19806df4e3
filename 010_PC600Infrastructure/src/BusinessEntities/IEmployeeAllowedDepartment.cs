namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IEmployeeAllowedDepartment objects.
    /// </summary>
    public interface IEmployeeAllowedDepartment : IEntity
    {
        /// <summary>
        /// One row per employee and allowed department pair.
        /// </summary>
        int EmployeeID { get; set; }
        int DepartmentID { get; set; }
    }
}

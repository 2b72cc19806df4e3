namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IDepartment objects.
    /// </summary>
    public interface IDepartment : IEntity
    {
        /// <summary>
        /// Referenced by punches, employees and allowed-department rows.
        /// </summary>
        int DepartmentID { get; set; }
        string DepartmentName { get; set; }
    }
}

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IEmployeeType objects.
    /// </summary>
    public interface IEmployeeType : IEntity
    {
        /// <summary>
        /// Lookup key referenced from IEmployee.EmployeeType.
        /// </summary>
        int EmployeeTypeID { get; set; }
        string EmployeeTypeName { get; set; }
    }
}

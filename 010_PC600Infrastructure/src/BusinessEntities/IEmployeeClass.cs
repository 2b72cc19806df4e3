using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IEmployeeClass objects.
    /// </summary>
    public interface IEmployeeClass : IEntity
    {
        /// <summary>
        /// An enum, not an int, unlike the other lookup ids.
        /// </summary>
        EmployeeClassification EmployeeClassID { get; set; }
        string EmployeeClassName { get; set; }
    }
}

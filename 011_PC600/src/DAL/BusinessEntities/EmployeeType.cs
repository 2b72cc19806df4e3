using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.BusinessEntities
{
    /// <summary>
    /// Lookup entity pairing an employee type ID with its name.
    /// </summary>
    public class EmployeeType : EntityBase, IEmployeeType
    {
        /// <summary>
        /// Gets or sets the employee type ID.
        /// </summary>
        /// <value>The employee type ID.</value>
        public int EmployeeTypeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the employee type.
        /// </summary>
        /// <value>The employee type name.</value>
        public string EmployeeTypeName
        {
            get;
            set;
        }
    }
}

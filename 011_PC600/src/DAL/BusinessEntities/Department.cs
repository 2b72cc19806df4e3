using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.BusinessEntities
{
    /// <summary>
    /// Lookup entity pairing a department ID with its display name.
    /// </summary>
    public class Department : EntityBase, IDepartment
    {
        /// <summary>
        /// Gets or sets the department ID.
        /// </summary>
        /// <value>The department ID.</value>
        public int DepartmentID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the department.
        /// </summary>
        /// <value>The name.</value>
        public string DepartmentName
        {
            get;
            set;
        }

    }
}

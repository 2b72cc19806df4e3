using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;

namespace PC600.DAL.BusinessEntities
{
    /// <summary>
    /// The ID is the EmployeeClassification enum, so classes are fixed by that enum rather than
    /// free database keys.
    /// </summary>
    public class EmployeeClass : EntityBase, IEmployeeClass
    {
        /// <summary>
        /// Gets or sets the employee class ID.
        /// </summary>
        /// <value>The employee class ID.</value>
        public EmployeeClassification EmployeeClassID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the employee class.
        /// </summary>
        /// <value>The employee class name.</value>
        public string EmployeeClassName
        {
            get;
            set;
        }
    }
}

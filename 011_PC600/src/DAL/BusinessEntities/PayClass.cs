using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.BusinessEntities
{
    /// <summary>
    /// Lookup entity pairing a pay class ID with its name.
    /// </summary>
    public class PayClass : EntityBase, IPayClass
    {
        /// <summary>
        /// Gets or sets the pay class ID.
        /// </summary>
        /// <value>The pay class ID.</value>
        public int PayClassID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the pay class.
        /// </summary>
        /// <value>The pay class name.</value>
        public string PayClassName
        {
            get;
            set;
        }
    }
}

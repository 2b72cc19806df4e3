using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.BusinessEntities
{
    /// <summary>
    /// Join row pairing an environment with a message range by ID only; neither side is loaded
    /// here.
    /// </summary>
    public class EnvironmentMessageRange : EntityBase, IEnvironmentMessageRange
    {
        /// <summary>
        /// Gets or sets the environment ID to which the <see cref="EnvironmentMessageRange"/> applies.
        /// </summary>
        /// <value>The environment ID.</value>
        public int EnvironmentID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the database ID of the <see cref="IEnvironmentMessageRange"/>.
        /// </summary>
        /// <value>The message range ID.</value>
        public int MessageRangeID
        {
            get;
            set;
        }

    }
}

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IEnvironmentMessageRange objects.
    /// </summary>
    public interface IEnvironmentMessageRange :IEntity
    {
        /// <summary>
        /// Link row that joins an environment to a message range.
        /// </summary>
        int EnvironmentID { get; set; }
        int MessageRangeID { get; set; }
    }
}

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for IMessage objects.
    /// </summary>
    public interface IMessage : IEntity
    {
        /// <summary>
        /// Numeric key for entries in the message list.
        /// </summary>
        int MessageID { get; set; }
        string MessageText { get; set; }
    }
}

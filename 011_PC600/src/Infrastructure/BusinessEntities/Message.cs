/*
 * Lookup entity holding a message ID and its text. ToString returns the text, so the object shows
 * as its message wherever it is turned into a string.
 */
namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Represents a lookup Message
    /// </summary>
    internal class Message : EntityBase, IMessage
    {
        #region Properties

        public int MessageID { get; set; }
        public string MessageText { get; set; }
        #endregion

        #region Methods

        public override string ToString()
        {
            return this.MessageText;
        }
        #endregion
    }
}

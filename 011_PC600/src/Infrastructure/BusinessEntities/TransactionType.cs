/*
 * Lookup entity pairing a transaction type ID with its display text, plus the inherited sync
 * fields.
 */
namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Represents a lookup TransactionType
    /// </summary>
    internal class TransactionType : EntityBase, ITransactionType
    {
        #region Properties

        public int TransactionTypeID { get; set; }
        public string TransactionTypeDisplay { get; set; }
        #endregion

    }
}

/*
 * Entity contract pairing a transaction type ID with its display text.
 */
namespace PC600.Infrastructure.BusinessEntities
{
    public interface ITransactionType : IEntity
    {
        int TransactionTypeID { get; set; }
        string TransactionTypeDisplay { get; set; }
    }
}

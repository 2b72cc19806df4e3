/*
 * Supplies the TransactionTypes table's name, TransactionTypeID as the Int key, and the column
 * list to the Table base.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class TransactionTypesTable : Table
    {
        public override string Name
        {
            get { return "TransactionTypes"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo
                {
                    Name = "TransactionTypeID",
                    DataType = SqlDbType.Int
                };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // TransactionTypeID is the same column name that Punches stores as an Int; here the
            // key is followed by a 50-character display string and SentToHost.
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "TransactionTypeDisplay", DataType = SqlDbType.NVarChar, Size = 50},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
            };
        }
    }
}

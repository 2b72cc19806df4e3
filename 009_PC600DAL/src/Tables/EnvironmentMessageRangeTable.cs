/*
 * Schema of the EnvironmentMessageRange table for the Table base: an EnvironmentID and a
 * MessageRangeID, both Int, plus a SentToHost timestamp.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class EnvironmentMessageRangeTable : Table
    {
        public override string Name
        {
            get { return "EnvironmentMessageRange"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                // EnvironmentID is the declared key, so MessageRangeID is an ordinary column that
                // KeyField does not cover.
                return new ColumnInfo
                           {
                               Name = "EnvironmentID",
                               DataType = SqlDbType.Int
                           };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "MessageRangeID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
            };
        }
    }
}

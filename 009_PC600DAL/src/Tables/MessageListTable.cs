/*
 * Gives the Table base the MessageList table's name, MessageID as the Int key, a MessageText
 * column of up to 50 characters, and SentToHost.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class MessageListTable : Table
    {
        public override string Name
        {
            get { return "MessageList"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                // Returned fresh on every get and reused as the first entry of GetColumnInfo, so
                // both places report the same key.
                return new ColumnInfo
                           {
                               Name = "MessageID",
                               DataType = SqlDbType.Int
                           };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "MessageText", DataType = SqlDbType.NVarChar, Size = 50},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
            };
        }
    }
}

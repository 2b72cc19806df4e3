/*
 * Reports the PayClasses table's name, PayClassID as the Int key, and its ordered columns to the
 * Table base.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class PayClassesTable : Table
    {
        public override string Name
        {
            get { return "PayClasses"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo
                {
                    Name = "PayClassID",
                    DataType = SqlDbType.Int
                };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // The key comes first, then PayClassName as NVarChar limited to 50 characters, then
            // the SentToHost DateTime.
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "PayClassName", DataType = SqlDbType.NVarChar, Size = 50},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
            };
        }
    }
}

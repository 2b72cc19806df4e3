/*
 * Gives the Table base the schema of the DaysOfWeek table: its name, an Int key column
 * DayOfWeekID, and a column list that starts with that key and adds a 50-character display string
 * and a SentToHost timestamp.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class DaysOfWeekTable : Table
    {
        public override string Name
        {
            get { return "DaysOfWeek"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                // A fresh ColumnInfo is built on each read, so changing the returned object never
                // alters the key definition.
                return new ColumnInfo
                           {
                               Name = "DayOfWeekID",
                               DataType = SqlDbType.Int
                           };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "DayOfWeekDisplay", DataType = SqlDbType.NVarChar, Size = 50},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
            };
        }
    }
}

/*
 * Describes the Schedule table, keyed on a uniqueidentifier ScheduleID, with a Start time, a float
 * Duration and an int Days. Its CREATE TABLE text renders the key type as uniqueidentifier, the
 * lowercased enum name.
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class ScheduleTable : Table
    {
        public override string Name { get { return "Schedule"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "ScheduleID", DataType = SqlDbType.UniqueIdentifier }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "Start", DataType = SqlDbType.DateTime },
                new ColumnInfo { Name = "Duration", DataType = SqlDbType.Float },
                new ColumnInfo { Name = "Days", DataType = SqlDbType.Int }
            };
        }
    }
}

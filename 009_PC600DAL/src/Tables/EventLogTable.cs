/*
 * Describes the EventLog table: integer EventID key, integer EventType, EventTime and NText
 * EventDetail, with no SentToHost column. InsertEventLogRow fills these four columns in this order
 * after checking that the EventID is not present.
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class EventLogTable : Table
    {
        public override string Name { get { return "EventLog"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "EventID", DataType = SqlDbType.Int }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "EventType", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "EventTime", DataType = SqlDbType.DateTime },
                new ColumnInfo { Name = "EventDetail", DataType = SqlDbType.NText }
            };
        }
    }
}

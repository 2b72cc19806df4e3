/*
 * Schema of the MessageRanges table for the Table base, with MessageRangeID as the Int key and
 * columns for a start and stop time, a 50-character message, an audio cue ID and SentToHost.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class MessageRangesTable : Table
    {
        public override string Name
        {
            get { return "MessageRanges"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo
                {
                    Name = "MessageRangeID",
                    DataType = SqlDbType.Int,
                };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // These initializers omit the empty constructor parentheses, which in C# builds the
            // same ColumnInfo objects as the other files.
            return new[]
                     {
                         KeyField,
                         new ColumnInfo{Name = "StartTime", DataType = SqlDbType.DateTime},
                         new ColumnInfo{Name = "StopTime", DataType = SqlDbType.DateTime},
                         new ColumnInfo{Name = "Message", DataType = SqlDbType.NVarChar, Size = 50},
                         new ColumnInfo{Name = "AudioCueID", DataType = SqlDbType.Int},
                         new ColumnInfo{Name = "SentToHost", DataType = SqlDbType.DateTime}
                     };
        }
    }
}

/*
 * Describes the AudioCues table: integer key AudioCueID, 50-character Filename and FriendlyName
 * columns, and a SentToHost time. Table turns this list into the CREATE TABLE and command text;
 * the key comes first, so it is also the first insert parameter.
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class AudioCuesTable : Table
    {
        public override string Name { get { return "AudioCues"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "AudioCueID", DataType = SqlDbType.Int }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "Filename", DataType = SqlDbType.NVarChar, Size = 50 },
                new ColumnInfo { Name = "FriendlyName", DataType = SqlDbType.NVarChar, Size = 50 },
                new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime }
            };
        }
    }
}

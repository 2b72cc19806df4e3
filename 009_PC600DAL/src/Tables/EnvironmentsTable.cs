/*
 * Defines the Environments table for the Table base: its name, EnvironmentID as the Int key, and
 * columns for in and out messages with their audio cue IDs, a culture name, and a flag.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class EnvironmentsTable : Table
    {
        public override string Name
        {
            get { return "Environments"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo
                {
                    Name = "EnvironmentID",
                    DataType = SqlDbType.Int
                };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // Columns after the key run in alphabetical order, so SentToHost sits before UseRanges
            // rather than last; UseRanges is a Bit, and the message and culture-name strings are
            // each NVarChar of 50.
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "InAudioCueID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "InMessage", DataType = SqlDbType.NVarChar, Size = 50},
                    new ColumnInfo(){Name = "LanguageCultureName", DataType = SqlDbType.NVarChar, Size = 50},
                    new ColumnInfo(){Name = "OutAudioCueID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "OutMessage", DataType = SqlDbType.NVarChar, Size = 50},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime},
                    new ColumnInfo(){Name = "UseRanges", DataType = SqlDbType.Bit}
            };
        }
    }
}

/*
 * Describes the CustomMessages table, keyed on the integer EmployeeID. Its columns are the
 * employee GUID as 36 characters, a message of up to 255 characters, an AudioCueID, InPunch and
 * ClockCreated bits, an int Remaining, and SentToHost. CustomMessagesBackup reuses this list under
 * another name, and InsertCustomMessageRow passes its values in exactly this order.
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class CustomMessagesTable : Table
    {
        public override string Name { get { return "CustomMessages"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "EmployeeID", DataType = SqlDbType.Int }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "EmployeeGuid", DataType = SqlDbType.NVarChar, Size = 36 },
                new ColumnInfo { Name = "Message", DataType = SqlDbType.NVarChar, Size = 255 },
                new ColumnInfo { Name = "AudioCueID", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "InPunch", DataType = SqlDbType.Bit },
                new ColumnInfo { Name = "Remaining", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "ClockCreated", DataType = SqlDbType.Bit },
                new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime }
            };
        }
    }
}

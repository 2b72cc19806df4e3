/*
 * Describes the FingerprintFMDs table, keyed on a 36-character GUID string rather than an integer,
 * with EmployeeID, FingerID, SavedIndex, NText FMDString, Flags, StoredOn and SentToHost.
 * InsertFingerprintFMDRow checks this key for duplicates and passes the GUID as text, so the
 * update and delete commands also compare text.
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class FingerprintFMDTable : Table
    {
        public override string Name { get { return "FingerprintFMDs"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "GUID", DataType = SqlDbType.NVarChar, Size = 36 }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "EmployeeID", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "FingerID", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "SavedIndex", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "FMDString", DataType = SqlDbType.NText },
                new ColumnInfo { Name = "Flags", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "StoredOn", DataType = SqlDbType.DateTime },
                new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime }
            };
        }
    }
}

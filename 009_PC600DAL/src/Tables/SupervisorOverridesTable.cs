/*
 * Schema of the SupervisorOverrides table for the Table base: SupervisorOverrideID as the Int key,
 * plus a GUID string, a supervisor ID, an override code ID, an upload date and SentToHost.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class SupervisorOverridesTable : Table
    {
        public override string Name
        {
            get { return "SupervisorOverrides"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo
                {
                    Name = "SupervisorOverrideID",
                    DataType = SqlDbType.Int
                };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // GUID is NVarChar of 36, the length of a hyphenated GUID string; the trailing comma
            // after the last entry is legal in a C# array initializer and adds no element.
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "GUID",  DataType = SqlDbType.NVarChar, Size = 36},
                    new ColumnInfo(){Name = "SupervisorID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "SupervisorOverrideCodeID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "UploadDate", DataType = SqlDbType.DateTime},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime},
            };
        }
    }
}

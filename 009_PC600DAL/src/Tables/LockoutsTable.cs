/*
 * Supplies the Lockouts table to the Table base: its name, LockoutID as the Int key, the columns
 * recording an employee lockout, and one extra index given as a raw SQL statement.
 */
using PC600.Infrastructure;
using System.Data;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.Tables
{
    class LockoutsTable : Table
    {
        public override string Name
        {
            get { return "Lockouts"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo
                {
                    Name = "LockoutID",
                    DataType = SqlDbType.Int
                };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // EmployeeGuid is NVarChar of 36, the length of a GUID in hyphenated text form;
            // LockoutDate, LockoutTime and ScheduledTime are separate DateTime columns.
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "EmployeeID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "EmployeeGuid", DataType = SqlDbType.NVarChar, Size = 36},
                    new ColumnInfo(){Name = "LockoutDate", DataType = SqlDbType.DateTime},
                    new ColumnInfo(){Name = "LockoutTime", DataType = SqlDbType.DateTime},
                    new ColumnInfo(){Name = "ScheduledTime", DataType = SqlDbType.DateTime},
                    new ColumnInfo(){Name = "LockoutType", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
            };
        }

        /// <summary>
        /// The index leads with LockoutDate ascending, then EmployeeID descending, so lookups by
        /// date use it first; Name repeats the index name written inside the SQL string, so a
        /// rename has to change both.
        /// </summary>
        public override Index[] GetIndexDefinitions()
        {
            return new[]
                {
                    new Index { Name = "IDX_LOCKOUTS_LOCKOUTDATE_EMPLOYEEID", SQL = "CREATE INDEX IDX_LOCKOUTS_LOCKOUTDATE_EMPLOYEEID ON Lockouts (LockoutDate, EmployeeID DESC)" }
                };
        }
    }
}

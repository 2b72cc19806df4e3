/*
 * Defines the Punches table for the Table base: its name, TransactionID as the Int key, the
 * columns of a recorded punch, and two raw-SQL index definitions ordered by transaction number.
 * KeyField, GetColumnInfo and GetIndexDefinitions each return newly built objects on every call.
 */
using PC600.Infrastructure;
using System.Data;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.Tables
{
    class PunchesTable : Table
    {
        public override string Name
        {
            get { return "Punches"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo
                           {
                               Name = "TransactionID",
                               DataType = SqlDbType.Int
                           };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // After the key, columns run alphabetically; GUID is NVarChar of 36 to hold a GUID's
            // hyphenated text, and DSTSinceLastPunch and VerifiedDirection are Bit flags.
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "DepartmentID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "DSTSinceLastPunch", DataType = SqlDbType.Bit},
                    new ColumnInfo(){Name = "EmployeeID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "GUID", DataType = SqlDbType.NVarChar, Size = 36},
                    new ColumnInfo(){Name = "RecordedOn", DataType = SqlDbType.DateTime},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime},
                    new ColumnInfo(){Name = "SupervisorOverrideID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "TransactionTypeID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "UploadedOn", DataType = SqlDbType.DateTime},
                    new ColumnInfo(){Name = "VerifiedDirection", DataType = SqlDbType.Bit}
            };
        }

        public override Index[] GetIndexDefinitions()
        {
            // The first index orders all rows by TransactionID descending; the second, on
            // EmployeeID then TransactionID descending, lets a lookup for one employee read that
            // employee's rows from the highest TransactionID down. Each Name repeats the name
            // written in its SQL text.
            return new[]
                       {
                         new Index{ Name = "IDX_PUNCHES_TRANSACTIONID" , SQL = "CREATE INDEX IDX_PUNCHES_TRANSACTIONID ON Punches (TransactionID DESC)"},
                         new Index{ Name = "IDX_PUNCHES_EMP_ID_TRANS_ID", SQL = "CREATE INDEX IDX_PUNCHES_EMP_ID_TRANS_ID ON Punches (EmployeeID, TransactionID DESC)"}
                     };
        }
    }
}

/*
 * Gives the Table base the EmployeeTypes table's name, the Int key EmployeeTypeID and its column
 * list.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class EmployeeTypesTable : Table
    {
        public override string Name
        {
            get { return "EmployeeTypes"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo
                {
                    Name = "EmployeeTypeID",
                    DataType = SqlDbType.Int
                };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // The key comes first, followed by the type name, capped at 50 characters, and the
            // SentToHost DateTime.
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "EmployeeTypeName", DataType = SqlDbType.NVarChar, Size = 50},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
            };
        }
    }
}

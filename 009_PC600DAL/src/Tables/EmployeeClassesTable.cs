/*
 * Reports the EmployeeClasses table's name, EmployeeClassID as the Int key, and three columns in
 * order to the Table base.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class EmployeeClassesTable : Table
    {
        public override string Name
        {
            get { return "EmployeeClasses"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                // Built anew on each read; GetColumnInfo reuses this property, so the key in the
                // column list always matches the one reported here.
                return new ColumnInfo
                           {
                               Name = "EmployeeClassID",
                               DataType = SqlDbType.Int
                           };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "EmployeeClassName", DataType = SqlDbType.NVarChar, Size = 50},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
            };
        }
    }
}

/*
 * Supplies the Departments table's name, DepartmentID as the Int key, and the ordered column list
 * to the Table base.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class DepartmentsTable : Table
    {
        public override string Name
        {
            get { return "Departments"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo
                {
                    Name = "DepartmentID",
                    DataType = SqlDbType.Int,
                };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // KeyField is placed first, so the list always begins with the key column;
            // DepartmentName is NVarChar capped at 50 characters.
            return new[]
                    {
                        KeyField,
                        new ColumnInfo(){Name = "DepartmentName", DataType = SqlDbType.NVarChar, Size = 50},
                        new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
                    };
        }
    }
}

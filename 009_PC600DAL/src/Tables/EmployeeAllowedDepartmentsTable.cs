/*
 * Describes the EmployeeAllowedDepartments table, which pairs an integer EmployeeID with a
 * DepartmentID, plus SentToHost. The generated update and delete match on EmployeeID alone, so
 * they touch every row for that employee.
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class EmployeeAllowedDepartmentsTable : Table
    {
        public override string Name { get { return "EmployeeAllowedDepartments"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "EmployeeID", DataType = SqlDbType.Int }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "DepartmentID", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime }
            };
        }
    }
}

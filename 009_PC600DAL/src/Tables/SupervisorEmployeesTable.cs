/*
 * Describes the SupervisorEmployees table, which pairs SupervisorId and EmployeeId, both held as
 * 36-character text, with SentToHost. The key is SupervisorId, so the generated update and delete
 * affect all employee rows of one supervisor.
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class SupervisorEmployeesTable : Table
    {
        public override string Name { get { return "SupervisorEmployees"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "SupervisorId", DataType = SqlDbType.NVarChar, Size = 36 }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "EmployeeId", DataType = SqlDbType.NVarChar, Size = 36 },
                new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime }
            };
        }
    }
}

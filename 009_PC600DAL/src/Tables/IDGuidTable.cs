/*
 * Describes the IDGuid table, which pairs an integer EmployeeID key with a GUID held as 36
 * characters of text; it has no SentToHost column.
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class IDGuidTable : Table
    {
        public override string Name { get { return "IDGuid"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "EmployeeID", DataType = SqlDbType.Int }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "GUID", DataType = SqlDbType.NVarChar, Size = 36 }
            };
        }
    }
}

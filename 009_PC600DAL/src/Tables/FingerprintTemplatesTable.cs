/*
 * Describes the FingerprintTemplates table, keyed on integer TemplateID, with a 36-character GUID,
 * EmployeeID, two finger IDs, two image (binary) columns PrintData1 and PrintData2, StoredOn and
 * SentToHost. That makes nine columns in all; InsertFingerprintTemplateRow supplies nine values in
 * this order and writes a new GUID when the template has none.
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class FingerprintTemplatesTable : Table
    {
        public override string Name { get { return "FingerprintTemplates"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "TemplateID", DataType = SqlDbType.Int }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "GUID", DataType = SqlDbType.NVarChar, Size = 36 },
                new ColumnInfo { Name = "EmployeeID", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "FingerID1", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "FingerID2", DataType = SqlDbType.Int },
                new ColumnInfo { Name = "PrintData1", DataType = SqlDbType.Image },
                new ColumnInfo { Name = "PrintData2", DataType = SqlDbType.Image },
                new ColumnInfo { Name = "StoredOn", DataType = SqlDbType.DateTime },
                new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime }
            };
        }
    }
}

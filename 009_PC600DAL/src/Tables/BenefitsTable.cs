/*
 * Describes the Benefits table: integer key BenefitID, a 50-character BenefitName and SentToHost.
 * Its insert text is INSERT INTO Benefits (BenefitID, BenefitName, SentToHost) VALUES (@BenefitID,
 * @BenefitName, @SentToHost).
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class BenefitsTable : Table
    {
        public override string Name { get { return "Benefits"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "BenefitID", DataType = SqlDbType.Int }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "BenefitName", DataType = SqlDbType.NVarChar, Size = 50 },
                new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime }
            };
        }
    }
}

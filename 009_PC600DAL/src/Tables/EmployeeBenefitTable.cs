/*
 * Defines the EmployeeBenefit table for the Table base: its name, EmployeeID as the key column,
 * and a column list holding allowed, taken and balance amounts for a benefit as of a date.
 */
using System.Data;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class EmployeeBenefitTable : Table
    {
        public override string Name
        {
            get { return "EmployeeBenefit"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo
                {
                    Name = "EmployeeID",
                    DataType = SqlDbType.Int
                };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // The three Decimal columns set no Size, unlike the NVarChar columns elsewhere;
            // BenefitID is a plain Int column here and is not part of KeyField.
            return new[]
                {
                    KeyField,
                    new ColumnInfo(){Name = "BenefitID", DataType = SqlDbType.Int},
                    new ColumnInfo(){Name = "Allowed", DataType = SqlDbType.Decimal},
                    new ColumnInfo(){Name = "Taken", DataType = SqlDbType.Decimal},
                    new ColumnInfo(){Name = "Balance", DataType = SqlDbType.Decimal},
                    new ColumnInfo(){Name = "AsOf", DataType = SqlDbType.DateTime},
                    new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
            };
        }
    }
}

/*
 * Describes the Company table: an integer CompanyID key, eleven NVarChar(100) text columns for
 * name, address, contact and licence details, and SentToHost. Among the tables shown, it is the
 * only one that changes how its update command matches rows, reusing the CompanyID parameter
 * instead of the separate key parameter.
 */
using System.Data;
using System.Data.SqlServerCe;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    class CompanyTable : Table
    {
        public override string Name { get { return "Company"; } }
        public override ColumnInfo KeyField { get { return new ColumnInfo { Name = "CompanyID", DataType = SqlDbType.Int }; } }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            return new[]
            {
                KeyField,
                new ColumnInfo { Name = "CompanyName", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "Address1", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "Address2", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "City", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "State", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "PostalCode", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "Country", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "Phone", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "Fax", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "Homepage", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "LicenseCode", DataType = SqlDbType.NVarChar, Size = 100 },
                new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime }
            };
        }

        // UpdateCompany sets no @Key: the single company row is matched on its own CompanyID.
        public override IDbCommand GetUpdateCommand()
        {
            var cmd = (SqlCeCommand)base.GetUpdateCommand();
            // The base text ends WHERE CompanyID = @Key; after the replace it ends WHERE CompanyID
            // = @CompanyID, so the value set into the key column is also the value matched. The
            // @Key parameter added by the base stays in the collection.
            cmd.CommandText = cmd.CommandText.Replace("@Key", "@CompanyID");
            return cmd;
        }
    }
}

/*
 * Gives the Table base the SupervisorOverrideCodes table's name, the Int key
 * SupervisorOverrideCodeID and a three-column list.
 */
using PC600.Infrastructure;
using System.Data;

namespace PC600.DAL.Tables
{
    class SupervisorOverrideCodesTable : Table
    {
        public override string Name
        {
            get { return "SupervisorOverrideCodes"; }
        }

        public override ColumnInfo KeyField
        {
            get
            {
                // The same column name, SupervisorOverrideCodeID, appears as an ordinary Int
                // column in the SupervisorOverrides table.
                return new ColumnInfo
                           {
                               Name = "SupervisorOverrideCodeID",
                               DataType = SqlDbType.Int
                           };
            }
        }

        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // SupervisorOverrideCodeDisplay holds up to 50 characters.
            return new[]
                     {
                           KeyField,
                           new ColumnInfo(){Name = "SupervisorOverrideCodeDisplay", DataType = SqlDbType.NVarChar, Size = 50},
                           new ColumnInfo(){Name = "SentToHost", DataType = SqlDbType.DateTime}
                     };
        }
    }
}

/*
 * Describes the FaceIdTemplates table's schema through overrides of Table: the table name, a text
 * key column, and the ordered list of all columns.
 */
using System;
using System.Data;

namespace PC600.DAL.Tables {
    class FaceIdTemplatesTable : Table {
        public override string Name { get { return "FaceIdTemplates"; } }

        /// <summary>
        /// Gets Information about the key field on the table
        /// </summary>
        public override PC600.Infrastructure.ColumnInfo KeyField {
            get {
                // A new ColumnInfo is built on each call; size 36 fits a GUID in hyphenated text
                // form (32 hex digits plus 4 hyphens).
                return new PC600.Infrastructure.ColumnInfo { Name = "GUID", DataType = SqlDbType.NVarChar, Size=36 };
            }
        }

        protected internal override PC600.Infrastructure.ColumnInfo[] GetColumnInfo() {
            // Eight columns, with the key first; Template uses the SQL Image type to hold binary
            // template data.
            return new PC600.Infrastructure.ColumnInfo[] {
                this.KeyField,
                new PC600.Infrastructure.ColumnInfo{ Name="EmployeeID", DataType=SqlDbType.Int },
                new PC600.Infrastructure.ColumnInfo{ Name="Template", DataType=SqlDbType.Image },
                new PC600.Infrastructure.ColumnInfo{ Name="FaceNumber", DataType=SqlDbType.Int },
                new PC600.Infrastructure.ColumnInfo{ Name="StoredOn", DataType=SqlDbType.DateTime },
                new PC600.Infrastructure.ColumnInfo{ Name="SentToHost", DataType=SqlDbType.DateTime},
                new PC600.Infrastructure.ColumnInfo{ Name="Flags", DataType=SqlDbType.Int},
                new PC600.Infrastructure.ColumnInfo{ Name="IsLocked", DataType=SqlDbType.Bit}
            };
        }
    }
}

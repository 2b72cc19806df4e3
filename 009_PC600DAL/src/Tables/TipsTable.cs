/*
 * Describes the Tips table: TransactionID is the int key, followed in alphabetical order by the
 * amount, employee link, GUID text and three timestamps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.Tables
{
    internal class TipsTable : Table
    {
        public override string Name { get { return "Tips"; } }
        public override ColumnInfo KeyField
        {
            get
            {
                // Each read builds a fresh instance, and GetColumnInfo adds it first.
                return new ColumnInfo { Name = "TransactionID", DataType = SqlDbType.Int };
            }
        }
        protected internal override ColumnInfo[] GetColumnInfo()
        {
            List<ColumnInfo> result = new List<ColumnInfo>();
            result.Add(KeyField);
            // Amount uses Money; GUID is NVarChar with size 36, the same as in Employees.
            result.Add(new ColumnInfo { Name = "Amount", DataType = SqlDbType.Money });
            result.Add(new ColumnInfo { Name = "EmployeeID", DataType = SqlDbType.Int });
            result.Add(new ColumnInfo { Name = "GUID", DataType = SqlDbType.NVarChar, Size = 36 });
            result.Add(new ColumnInfo { Name = "RecordedOn", DataType = SqlDbType.DateTime });
            result.Add(new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime });
            result.Add(new ColumnInfo { Name = "TipCode", DataType = SqlDbType.Int });
            result.Add(new ColumnInfo { Name = "UploadedOn", DataType = SqlDbType.DateTime });

            return result.ToArray();
        }
    }
}

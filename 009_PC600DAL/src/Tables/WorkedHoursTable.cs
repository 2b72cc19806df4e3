/*
 * Describes the WorkedHours table, keyed by the int EmployeeID, with this and last period's hours
 * as Decimal plus two DateTime columns.
 */
using System;
using System.Data;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    internal class WorkedHoursTable : Table
    {
        public override string Name { get { return "WorkedHours"; } }
        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo { Name = "EmployeeID", DataType = SqlDbType.Int };
            }
        }
        protected internal override ColumnInfo[] GetColumnInfo()
        {
            // The array is built inline and KeyField is read once, so the key column is a new
            // instance on every call. The Decimal columns set no size.
            return new ColumnInfo[]
            {
                KeyField,
                new ColumnInfo { Name = "HoursLastPeriod", DataType = SqlDbType.Decimal },
                new ColumnInfo { Name = "HoursThisPeriod", DataType = SqlDbType.Decimal },
                new ColumnInfo { Name = "AsOf", DataType = SqlDbType.DateTime },
                new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime }
            };
        }
    }
}

/*
 * Describes the Employees table for the schema layer: its key column, its ordered column list and
 * one index. GetColumnInfo puts KeyField first, then the other columns in alphabetical order,
 * except AllowAccess, which comes last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF.IoC;
using PC600.Infrastructure;

namespace PC600.DAL.Tables
{
    internal class EmployeeTable : Table
    {
        public override string Name { get { return "Employees"; } }
        /// <summary>
        /// Each read builds a new ColumnInfo, so every caller gets its own instance of the int
        /// EmployeeID key.
        /// </summary>
        public override ColumnInfo KeyField
        {
            get
            {
                return new ColumnInfo { Name = "EmployeeID", DataType = SqlDbType.Int };
            }
        }
        protected internal override ColumnInfo[] GetColumnInfo()
        {
            List<ColumnInfo> result = new List<ColumnInfo>();
            result.Add(KeyField);
            // Sized NVarChar columns cap text length: 50 characters for badge, number, PIN and
            // name fields, and 36 for GUID, the length of a hyphenated GUID string.
            result.Add(new ColumnInfo { Name = "BadgeNumber", DataType = SqlDbType.NVarChar, Size = 50 });
            result.Add(new ColumnInfo { Name = "BasePay", DataType = SqlDbType.Money });
            result.Add(new ColumnInfo { Name = "DateOfHire", DataType = SqlDbType.DateTime });
            result.Add(new ColumnInfo { Name = "DepartmentID", DataType = SqlDbType.Int });
            result.Add(new ColumnInfo { Name = "EmployeeClassID", DataType = SqlDbType.Int });
            result.Add(new ColumnInfo { Name = "EmployeeNumber", DataType = SqlDbType.NVarChar, Size = 50 });
            result.Add(new ColumnInfo { Name = "EmployeePIN", DataType = SqlDbType.NVarChar, Size = 50 });
            result.Add(new ColumnInfo { Name = "EmployeeStatus", DataType = SqlDbType.Int });
            result.Add(new ColumnInfo { Name = "EmployeeTypeID", DataType = SqlDbType.Int });
            result.Add(new ColumnInfo { Name = "EnvironmentID", DataType = SqlDbType.Int });
            result.Add(new ColumnInfo { Name = "FingerprintValidationThreshold", DataType = SqlDbType.Int });
            result.Add(new ColumnInfo { Name = "FirstName", DataType = SqlDbType.NVarChar, Size = 50 });
            result.Add(new ColumnInfo { Name = "GUID", DataType = SqlDbType.NVarChar, Size = 36 });
            result.Add(new ColumnInfo { Name = "LastName", DataType = SqlDbType.NVarChar, Size = 50 });
            // MiddleInitial is a fixed single NChar, unlike the variable-length name columns.
            result.Add(new ColumnInfo { Name = "MiddleInitial", DataType = SqlDbType.NChar, Size = 1 });
            result.Add(new ColumnInfo { Name = "OverrideNextPunch", DataType = SqlDbType.Bit });
            result.Add(new ColumnInfo { Name = "PayClassID", DataType = SqlDbType.Int });
            // Picture uses the Image type, which holds binary data.
            result.Add(new ColumnInfo { Name = "Picture", DataType = SqlDbType.Image });
            result.Add(new ColumnInfo { Name = "SentToHost", DataType = SqlDbType.DateTime });
            result.Add(new ColumnInfo { Name = "SupportedUserValidationTypes", DataType = SqlDbType.Int });
            result.Add(new ColumnInfo { Name = "UpdateDateTime", DataType = SqlDbType.DateTime });
            // AllowAccess sits after the alphabetical run, at the end of the array.
            result.Add(new ColumnInfo { Name = "AllowAccess", DataType = SqlDbType.Bit });

            return result.ToArray();
        }

        /// <summary>
        /// Defines one composite index on EmployeeID ascending and GUID descending; Name repeats
        /// the index name used in the SQL text.
        /// </summary>
        public override PC600.Infrastructure.BusinessEntities.Index[] GetIndexDefinitions()
        {
            return new PC600.Infrastructure.BusinessEntities.Index[] { 
                new PC600.Infrastructure.BusinessEntities.Index 
                { 
                    Name="IDX_EMPLOYEES_EMPLOYEEID_GUID", 
                    SQL="CREATE INDEX IDX_EMPLOYEES_EMPLOYEEID_GUID ON Employees (EmployeeID, GUID DESC)" 
                }
            };
        }
    }
}

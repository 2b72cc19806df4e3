/*
 * Copies rows into SQL Server Compact tables by opening each table in TableDirect mode as an
 * updatable result set, creating one record per source row and inserting it. One BulkInsert
 * overload reads rows from XML elements and turns each element's text into the column's CLR type
 * through Parse. The other reads public instance properties of objects by reflection and reshapes
 * some values before writing them. Both overloads match source names to column ordinals through a
 * dictionary that is case-sensitive. They skip names listed in skipFields, compared without regard
 * to case, and return the number of rows inserted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using PC600.Infrastructure.BusinessEntities;
using System.Reflection;

namespace PC600.DAL.Services
{
    public static class SqlCeUtility
    {
        /// <summary>
        /// Equality ignoring case, using the current culture, so skipFields entries such as "guid"
        /// match a field named "GUID".
        /// </summary>
        private class CaselessComparer : IEqualityComparer<String>
        {
            public Boolean Equals(String x, String y)
            {
                return String.Compare(x, y, true) == 0;
            }

            public Int32 GetHashCode(String obj)
            {
                return obj.GetHashCode();
            }
        }

        private const String GUID = "GUID";

        /// <summary>
        /// Null always becomes DBNull; a string target keeps the value as given, even when empty.
        /// For every other supported type an empty string becomes DBNull, and unsupported types
        /// throw.
        /// </summary>
        public static Object Parse(Type toType, String value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }

            if (toType == typeof(String))
            {
                return value;
            }

            if (value == String.Empty)
            {
                return DBNull.Value;
            }

            if (toType == typeof(Int32))
            {
                // Hex text is read as unsigned and then cast, so "0x1A" gives 26. In an unchecked
                // context a value with the top bit set, such as "0xFFFFFFFF", wraps to a negative
                // number (-1).
                if (value.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase))
                {
                    return (Int32)UInt32.Parse(value.Substring(2), NumberStyles.AllowHexSpecifier | NumberStyles.HexNumber);
                }
                // Decimal text is parsed with the current culture's number format.
                return Int32.Parse(value);
            }

            if (toType == typeof(Int16))
            {
                if (value.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase))
                {
                    return (Int16)UInt16.Parse(value.Substring(2), NumberStyles.AllowHexSpecifier | NumberStyles.HexNumber);
                }
                return Int16.Parse(value);
            }

            if (toType == typeof(Boolean))
            {
                // Only "True" or "False" in any letter case parses; text such as "1" throws
                // FormatException.
                return Boolean.Parse(value);
            }

            if (toType == typeof(Decimal))
            {
                return Decimal.Parse(value);
            }

            if (toType == typeof(Single))
            {
                return Single.Parse(value);
            }

            if (toType == typeof(DateTime))
            {
                if (value == String.Empty)
                {
                    return DBNull.Value;
                }
                return DateTime.Parse(value);
            }

            // Breaks into an attached debugger before throwing, so the unsupported type can be
            // inspected where it is found.
            if(System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();
            
            throw new NotSupportedException(String.Format("Conversion of type '{0}' not supported", toType.Name));
        }

        /// <summary>
        /// Each child of table named rowIdentifier becomes one row, and each child element of that
        /// row names a column by its local name. Columns with no element stay as CreateRecord left
        /// them. An element whose name is not a column throws KeyNotFoundException.
        /// </summary>
        public static Int32 BulkInsert(String tableName, XElement table, String rowIdentifier, String[] skipFields, SqlCeConnection connection, SqlCeTransaction transaction)
        {
            Int32 rowsInserted = 0;

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = tableName;
                // TableDirect takes CommandText as a table name, not as SQL, and ExecuteResultSet
                // then opens the whole table for insertion.
                cmd.CommandType = CommandType.TableDirect;
                cmd.Connection = connection;

                // The transaction is optional; without one, each Insert is not grouped with the
                // others.
                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                using (SqlCeResultSet rs = cmd.ExecuteResultSet((ResultSetOptions.Updatable | ResultSetOptions.Scrollable)))
                {
                    Dictionary<String, Int32> mapping = new Dictionary<String, Int32>();
                    Dictionary<String, Type> types = new Dictionary<String, Type>();

                    // Build up a map so we can look up field.Name -> field.Ordinal and field.Name -> field.Type
                    for (Int32 i = 0; i < rs.FieldCount; i++)
                    {
                        String fieldName = rs.GetName(i);
                        // Column names come from the table, so a duplicate name cannot occur.
                        // Lookups need the exact case, even though skipFields does not.
                        mapping.Add(fieldName, i);
                        types.Add(fieldName, rs.GetFieldType(i));
                    }

                    CaselessComparer comparer = new CaselessComparer();
                    foreach (XElement rowItem in table.Elements(rowIdentifier))
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();
                        foreach (XElement columnItem in rowItem.Elements())
                        {
                            String ordinalName = columnItem.Name.LocalName;
                            if (skipFields == null || !skipFields.Contains(ordinalName, comparer))
                            {
                                String ordinalValue = columnItem.Value;
                                // The element's text is converted to the column's type, so an
                                // empty element becomes DBNull for a non-string column and stays
                                // an empty string for a string column.
                                rec.SetValue(mapping[ordinalName], Parse(types[ordinalName], ordinalValue));
                            }
                        }
                        rs.Insert(rec);
                        rowsInserted++;
                    }

                    return rowsInserted;
                }
            }
        }

        /// <summary>
        /// Every public instance property of TItem is treated as a candidate column. The rules
        /// below decide whether and how each value is written. A null sequence returns 0 without
        /// opening the table.
        /// </summary>
        public static Int32 BulkInsert<TItem>(String tableName, IEnumerable<TItem> items, String[] skipFields, SqlCeConnection connection, SqlCeTransaction transaction)
        {
            if (items == null)
            {
                return 0;
            }

            Int32 rowsInserted = 0;

            Type type = typeof(TItem);
            PropertyInfo[] properties = type.GetProperties((BindingFlags.Public | BindingFlags.Instance));

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.CommandText = tableName;
                cmd.CommandType = CommandType.TableDirect;
                cmd.Connection = connection;

                if(transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                using (SqlCeResultSet rs = cmd.ExecuteResultSet((ResultSetOptions.Updatable | ResultSetOptions.Scrollable)))
                {
                    Dictionary<String, Int32> mapping = new Dictionary<String, Int32>();
                    Boolean hasGUID = false;

                    // Build up a map so we can look up field.Name -> field.Ordinal
                    for (Int32 i = 0; i < rs.FieldCount; i++)
                    {
                        String fieldName = rs.GetName(i);
                        // This check is case-sensitive, so only a column named exactly "GUID"
                        // turns on the IEntity handling below.
                        if (fieldName == GUID)
                        {
                            hasGUID = true;
                        }
                        mapping.Add(fieldName, i);
                    }

                    CaselessComparer comparer = new CaselessComparer();
                    foreach (TItem item in items)
                    {
                        SqlCeUpdatableRecord rec = rs.CreateRecord();

                        if (item is IEntity)
                        {
                            if (hasGUID)
                            {
                                // The entity's GUID is written as a string before the property
                                // loop runs. A public property named GUID that is not skipped is
                                // written afterwards and replaces this value.
                                rec.SetValue(mapping[GUID], ((IEntity)item).GUID.ToString());
                            }
                        }

                        foreach (PropertyInfo pi in properties)
                        {
                            String columnName = pi.Name;
                            if (skipFields == null || !skipFields.Contains(columnName, comparer))
                            {
                                Object columnValue = pi.GetValue(item, null);

                                // hack for AudioCue
                                if (item is ICustomMessage && columnName != null && columnName.Equals("AudioCueID") && columnValue != null && columnValue.Equals(0))
                                {
                                    columnValue = DBNull.Value;
                                }

                                // A null property with no matching column is ignored rather than
                                // raising an error.
                                if (columnValue == null)
                                {
                                    if (mapping.ContainsKey(columnName))
                                    {
                                        rec.SetValue(mapping[columnName], DBNull.Value);
                                    }
                                }
                                else
                                {
                                    // A property with no column of its own is treated as a related
                                    // object. A property Zone holding an object that has a ZoneID
                                    // property writes that ID to column ZoneID, which must exist.
                                    // If the object has no such property, the value is dropped.
                                    if (!mapping.ContainsKey(columnName))
                                    {
                                        var idProperty = columnValue.GetType().GetProperty(columnName + "ID");
                                        if (idProperty != null)
                                        {
                                            var idValue = idProperty.GetValue(columnValue, null);
                                            columnValue = idValue;
                                            rec.SetValue(mapping[columnName + "ID"], columnValue);
                                        }
                                    }
                                    else
                                    {
                                        if (columnValue is DateTime)
                                        {
                                            // DateTime extremes fall outside SQL's datetime range,
                                            // so MinValue and MaxValue are clamped to
                                            // SqlDateTime.MinValue and SqlDateTime.MaxValue.
                                            if ((DateTime)columnValue == DateTime.MinValue)
                                            {
                                                columnValue = SqlDateTime.MinValue;
                                            }
                                            else if ((DateTime)columnValue == DateTime.MaxValue)
                                            {
                                                columnValue = SqlDateTime.MaxValue;
                                            }
                                            else
                                            {
                                                // A value on 0001-01-01 carries only a time of day.
                                                // It is moved onto today's date with the same hour,
                                                // minute and second, so 0001-01-01 14:30:05 becomes
                                                // today at 14:30:05, and milliseconds are lost.
                                                if (((DateTime)columnValue).Date == DateTime.MinValue.Date)
                                                {
                                                    columnValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, ((DateTime)columnValue).Hour, ((DateTime)columnValue).Minute, ((DateTime)columnValue).Second);
                                                }
                                            }
                                        }
                                        else if (columnValue is PC600.Infrastructure.Constants.EntityIdentifier)
                                        {
                                            // An EntityIdentifier is written only to a column
                                            // whose name contains "ID"; otherwise the property is
                                            // skipped and nothing is written for it.
                                            if (!columnName.Contains("ID"))
                                                continue;
                                            rec.SetValue(mapping[columnName], ((PC600.Infrastructure.Constants.EntityIdentifier)columnValue).ID);
                                            // The paired column's name comes from replacing every
                                            // "ID" with "Guid", so RouteID pairs with RouteGuid.
                                            // When no such column exists, only the numeric ID is
                                            // stored.
                                            var guidColumnName = columnName.Replace("ID", "Guid");
                                            if (!mapping.Keys.Contains(guidColumnName))
                                                continue;
                                            rec.SetValue(mapping[guidColumnName], ((PC600.Infrastructure.Constants.EntityIdentifier)columnValue).GUID.ToString());
                                            // Both EntityIdentifier columns are already set here,
                                            // so the loop moves on and skips the general SetValue
                                            // below.
                                            continue;
                                        }
                                        rec.SetValue(mapping[columnName], columnValue);
                                    }
                                }
                            }
                        }

                        // Each object becomes exactly one inserted row, even when no property
                        // matched a column.
                        rs.Insert(rec);
                        rowsInserted++;
                    }
                }
            }
            return rowsInserted;
        }
    }
}

/*
 * Holds a named table of rows, each row a dictionary from field name to string value, built by
 * AddRow or by parsing XML. FromXml reads the name attribute of a root "table" element and turns
 * each child "entity" element into one row built from its child elements' text. It also records
 * distinct column names in first-seen order. Rows come back in insertion order through GetRow or
 * enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace PC600.Padarn
{
    public class TableData : IEnumerable<Dictionary<string, string>>
    {
        /// <summary>
        /// This compares names while ignoring case. FromXml uses it only for skip-field and column
        /// lookups, not for the row dictionaries.
        /// </summary>
        private class CaselessStringComparer : IEqualityComparer<string>
        {
            #region IEqualityComparer<string> Members

            public bool Equals(string x, string y)
            {
                return string.Compare(x, y, true) == 0;
            }

            public int GetHashCode(string obj)
            {
                return obj.GetHashCode();
            }

            #endregion
        }

        public string TableName { get; private set; }
        /// <summary>
        /// This holds the distinct field names across all parsed entities, matched without regard
        /// to case, and is filled only by FromXml.
        /// </summary>
        private List<string> m_columns = new List<string>();
        private List<Dictionary<string, string>> m_rows = new List<Dictionary<string, string>>();

        public TableData(string tableName)
        {
            TableName = tableName;
        }

        public void AddRow(Dictionary<string, string> rowData)
        {
            m_rows.Add(rowData);
        }

        public static TableData FromXml(string xml)
        {
            return FromXml(xml, null);
        }

        public static TableData FromXml(string xml, IEnumerable<string> skipFields)
        {
            TableData ret = null;
            XmlDocument doc = new XmlDocument();
            // Setting XmlResolver to null keeps LoadXml from fetching external resources, such as
            // DTDs, named in the input.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            // If the root element is not named "table", or has no name attribute, a null results
            // here and the next use throws NullReferenceException.
            var tableElement = doc.SelectSingleNode("table");
            var tableNameAttr = tableElement.Attributes["name"];
            ret = new TableData(tableNameAttr.Value);

            var comparer = new CaselessStringComparer();
                        
            foreach (var entityElement in tableElement.SelectNodes("entity"))
            {
                var node = (XmlNode)entityElement;
                var dictionary = new Dictionary<string, string>();
                foreach (XmlNode c in node.ChildNodes)
                {
                    if (c.NodeType != XmlNodeType.Element)
                        continue;

                    string fieldName = c.Name;

                    // Skip fields match without regard to case, so skipping "Id" also drops "ID"
                    // and "id".
                    if (skipFields != null && skipFields.Contains(fieldName, comparer))
                        continue;

                    if (!ret.m_columns.Contains(fieldName, comparer))
                        ret.m_columns.Add(fieldName);

                    var isNullAttr = c.Attributes["isNull"];
                    bool isNull = false;

                    if (isNullAttr != null)
                    {
                        try
                        {
                            // bool.Parse accepts only true or false, ignoring case. Any other
                            // text, such as "1", throws and is treated as null, while an absent
                            // attribute means not null.
                            isNull = bool.Parse(isNullAttr.Value);
                        }
                        catch
                        {
                            isNull = true;
                        }
                    }

                    var value = isNull ? null : c.InnerText;

                    // The row dictionary uses the default case-sensitive comparer. A field
                    // repeated with the same name in one entity throws ArgumentException, while
                    // names that differ only in case both land in the row.
                    dictionary.Add(fieldName, value);
                }

                ret.AddRow(dictionary);
            }

            return ret;
        }

        /// <summary>
        /// An index below 0, or at or past the row count, throws ArgumentOutOfRangeException. The
        /// stored dictionary itself is returned, so edits to it show in later reads.
        /// </summary>
        public Dictionary<string, string> GetRow(int rowIndex)
        {
            return m_rows[rowIndex];
        }

        #region IEnumerable<Dictionary<string,string>> Members

        /// <summary>
        /// This returns the list's own enumerator, so calling AddRow during a foreach makes the
        /// next step throw InvalidOperationException.
        /// </summary>
        public IEnumerator<Dictionary<string, string>> GetEnumerator()
        {
            return m_rows.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_rows.GetEnumerator();
        }

        #endregion
    }
}

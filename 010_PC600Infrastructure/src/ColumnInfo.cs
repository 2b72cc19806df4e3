/*
 * Describes one table column: its name, SQL data type and size.
 */
using System.Data;

namespace PC600.Infrastructure
{
    public class ColumnInfo
    {
        public string Name { get; set; }
        public SqlDbType DataType { get; set; }
        public int Size { get; set; }
    }
}

// Stand-in for System.Data.SqlServerCe.SqlCeDataReader / SqlCeResultSet / SqlCeUpdatableRecord
// (SQL Server Compact), written from the callers in this tree: a forward reader over SQLite whose
// values come back with the .NET types of the declared CE column types; the result set adds Seek
// on the command's index, Update of the current row and Insert of new records.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteCommand m_command;
        private readonly bool m_buffered;
        private SqliteDataReader m_reader;
        private List<object[]> m_rows;
        private int m_row;
        private bool m_closed;
        private string[] m_names, m_types;
        private Type[] m_fieldTypes;
        private int m_hidden;
        internal bool m_peeked;

        // A scrollable result set reads all its rows on the first Read, so a set left undisposed
        // holds no read lock on the file.
        internal SqlCeDataReader(SqlCeCommand command, ResultSetOptions options)
        {
            m_command = command.Build(command.CommandType == CommandType.TableDirect || (options & ResultSetOptions.Updatable) != 0);
            m_buffered = (options & ResultSetOptions.Scrollable) != 0;
            Execute();
        }

        internal void Execute()
        {
            if (m_reader != null) m_reader.Dispose();
            m_rows = null;
            m_reader = m_command.ExecuteReader();
            int count = m_reader.FieldCount;
            m_names = new string[count];
            m_types = new string[count];
            m_fieldTypes = new Type[count];
            for (int i = 0; i < count; i++)
            {
                m_names[i] = m_reader.GetName(i);
                m_types[i] = m_reader.GetDataTypeName(i);
                m_fieldTypes[i] = SqlCeDialect.FieldType(m_reader.GetFieldType(i), m_types[i]);
            }
            m_hidden = count > 0 && m_names[0] == "__rowid" ? 1 : 0;
        }

        internal bool ReadRow()
        {
            return m_reader.Read();
        }

        internal object Raw(int column)
        {
            return m_rows != null ? m_rows[m_row][column] : m_reader.GetValue(column);
        }

        public override bool Read()
        {
            if (m_peeked)
            {
                m_peeked = false;
                return true;
            }
            if (m_buffered && m_rows == null)
            {
                m_rows = new List<object[]>();
                while (m_reader.Read())
                {
                    object[] row = new object[m_names.Length];
                    m_reader.GetValues(row);
                    m_rows.Add(row);
                }
                m_reader.Dispose();
                m_reader = null;
                m_row = -1;
            }
            return m_rows != null ? ++m_row < m_rows.Count : m_reader.Read();
        }

        public override void Close()
        {
            if (m_closed) return;
            if (m_reader != null) m_reader.Dispose();
            m_command.Dispose();
            m_closed = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return m_names.Length - m_hidden; } }
        public override bool HasRows { get { return m_rows != null ? m_rows.Count > 0 : m_reader.HasRows; } }
        public override bool IsClosed { get { return m_closed; } }
        public override int RecordsAffected { get { return -1; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool NextResult() { return false; }
        /// <summary>
        /// This stub throws, whereas SQL CE's reader returns a DataTable with one row describing
        /// each column.
        /// </summary>
        public override DataTable GetSchemaTable() { throw new NotSupportedException(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override object GetValue(int ordinal)
        {
            return SqlCeDialect.FromDb(Raw(ordinal + m_hidden), m_types[ordinal + m_hidden]);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++) values[i] = GetValue(i);
            return count;
        }

        public override bool IsDBNull(int ordinal) { return Raw(ordinal + m_hidden) is DBNull; }
        public override string GetName(int ordinal) { return m_names[ordinal + m_hidden]; }
        public override string GetDataTypeName(int ordinal) { return m_types[ordinal + m_hidden]; }
        public override Type GetFieldType(int ordinal) { return m_fieldTypes[ordinal + m_hidden]; }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < FieldCount; i++)
                if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return GetString(ordinal)[0]; }
        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { object v = GetValue(ordinal); return v is Guid ? (Guid)v : new Guid((string)v); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return (string)GetValue(ordinal); }

        public SqlString GetSqlString(int ordinal)
        {
            return IsDBNull(ordinal) ? SqlString.Null : new SqlString(GetString(ordinal));
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] data = (byte[])GetValue(ordinal);
            if (buffer == null) return data.Length;
            long count = Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string data = GetString(ordinal);
            if (buffer == null) return data.Length;
            int count = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, count);
            return count;
        }
    }

    public sealed class SqlCeResultSet : SqlCeDataReader
    {
        private readonly SqlCeCommand m_source;
        private readonly string m_table;
        private readonly Dictionary<int, object> m_changes = new Dictionary<int, object>();

        internal SqlCeResultSet(SqlCeCommand command, ResultSetOptions options)
            : base(command, options)
        {
            m_source = command;
            m_table = command.Table;
        }

        // Positions on the first row of the index equal to the key: the next Read returns it.
        public bool Seek(DbSeekOptions dbSeekOptions, params object[] index)
        {
            // The dbSeekOptions argument is never read, whereas SQL CE also honours inexact
            // options such as AfterEqual and BeforeEqual; when no row matches, the set is left
            // past its last row, so the next Read returns false.
            object rowId;
            using (SqliteCommand find = m_source.Build(false, index))
            {
                rowId = find.ExecuteScalar();
            }
            Execute();
            m_peeked = false;
            while (ReadRow())
            {
                if (rowId != null && Equals(Raw(0), rowId)) return m_peeked = true;
            }
            return false;
        }

        public void SetValue(int ordinal, object value)
        {
            m_changes[ordinal] = value;
        }

        public void Update()
        {
            // Nothing checks that the set was opened with ResultSetOptions.Updatable, whereas SQL
            // CE refuses Update on a result set that is not updatable.
            List<object> values = new List<object>();
            StringBuilder sql = new StringBuilder("UPDATE ").Append(SqlCeDialect.Quote(m_table)).Append(" SET ");
            foreach (KeyValuePair<int, object> change in m_changes)
            {
                sql.Append(values.Count == 0 ? string.Empty : ", ").Append(SqlCeDialect.Quote(GetName(change.Key))).Append(" = ?");
                values.Add(change.Value);
            }
            sql.Append(" WHERE rowid = ?");
            values.Add(Raw(0));
            Run(sql.ToString(), values);
            m_changes.Clear();
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            string[] names = new string[FieldCount];
            for (int i = 0; i < names.Length; i++) names[i] = GetName(i);
            return new SqlCeUpdatableRecord(names);
        }

        // Columns the record never set keep their defaults (identity, default getdate()).
        public void Insert(SqlCeUpdatableRecord record)
        {
            StringBuilder columns = new StringBuilder();
            StringBuilder marks = new StringBuilder();
            List<object> values = new List<object>();
            for (int i = 0; i < record.Names.Length; i++)
            {
                if (!record.IsSet[i]) continue;
                columns.Append(values.Count == 0 ? string.Empty : ", ").Append(SqlCeDialect.Quote(record.Names[i]));
                marks.Append(values.Count == 0 ? "?" : ", ?");
                values.Add(record.Values[i]);
            }
            Run(values.Count == 0
                    ? "INSERT INTO " + SqlCeDialect.Quote(m_table) + " DEFAULT VALUES"
                    : "INSERT INTO " + SqlCeDialect.Quote(m_table) + " (" + columns + ") VALUES (" + marks + ")",
                values);
        }

        private void Run(string sql, List<object> values)
        {
            using (SqliteCommand cmd = m_source.Connection.Inner.CreateCommand())
            {
                if (m_source.Transaction != null) cmd.Transaction = m_source.Transaction.Inner;
                cmd.CommandText = sql;
                foreach (object value in values)
                {
                    SqliteParameter p = new SqliteParameter();
                    p.Value = SqlCeDialect.ToDb(value, null);
                    cmd.Parameters.Add(p);
                }
                cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// Only SetValue is offered, and values set here cannot be read back from the record, whereas
    /// SQL CE's record also has typed setters such as SetInt32 and SetString and the getters of a
    /// data record.
    /// </summary>
    public sealed class SqlCeUpdatableRecord
    {
        internal readonly string[] Names;
        internal readonly object[] Values;
        internal readonly bool[] IsSet;

        internal SqlCeUpdatableRecord(string[] names)
        {
            Names = names;
            Values = new object[names.Length];
            IsSet = new bool[names.Length];
        }

        public void SetValue(int ordinal, object value)
        {
            Values[ordinal] = value;
            IsSet[ordinal] = true;
        }
    }
}

// Stand-in for System.Data.SqlServerCe.SqlCeCommand / SqlCeParameter (SQL Server Compact), written
// from the callers in this tree: Text commands run as SQLite after SqlCeDialect.Translate,
// TableDirect opens a table in the order of IndexName, limited by SetRange.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions
    {
        None = 0,
        Updatable = 1,
        Scrollable = 2,
        Sensitive = 4,
        Insensitive = 8
    }

    public enum DbRangeOptions
    {
        Match = 0x20
    }

    public enum DbSeekOptions
    {
        FirstEqual = 1
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection m_parameters = new SqlCeParameterCollection();
        private object[] m_range;
        private CommandType m_commandType = CommandType.Text;

        public SqlCeCommand() { }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
            : this(commandText, connection)
        {
            Transaction = transaction;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get { return m_commandType; } set { m_commandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public string IndexName { get; set; }
        public new SqlCeConnection Connection { get; set; }
        public new SqlCeTransaction Transaction { get; set; }
        public new SqlCeParameterCollection Parameters { get { return m_parameters; } }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (SqlCeConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return m_parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (SqlCeTransaction)value; }
        }

        public override void Cancel() { }

        /// <summary>
        /// Prepare does nothing in this stub, whereas SQL Server Compact compiles the command on
        /// the data source. Here every Execute call builds a new SQLite command.
        /// </summary>
        public override void Prepare() { }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        // Only Match is used: rows whose leading index columns equal the start key.
        public void SetRange(DbRangeOptions dbRangeOptions, object[] startData, object[] endData)
        {
            // dbRangeOptions and endData are not read here. Build turns startData alone into
            // equalities on the leading index columns, whereas SQL Server Compact also applies the
            // options and the end key.
            m_range = startData;
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build(false))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        // SQL CE gives null when there is no row.
        public override object ExecuteScalar()
        {
            using (SqlCeDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(this, ResultSetOptions.None);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader();
        }

        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            return new SqlCeResultSet(this, options);
        }

        internal string Table
        {
            get { return CommandType == CommandType.TableDirect ? CommandText : SqlCeDialect.UpdatableTable(CommandText); }
        }

        // The index's key columns, in order, with their direction.
        internal List<KeyValuePair<string, bool>> IndexColumns()
        {
            List<KeyValuePair<string, bool>> columns = new List<KeyValuePair<string, bool>>();
            if (string.IsNullOrEmpty(IndexName)) return columns;
            using (SqliteCommand cmd = Connection.Inner.CreateCommand())
            {
                cmd.CommandText = "SELECT name, \"desc\" FROM pragma_index_xinfo(@i) WHERE key = 1 ORDER BY seqno";
                cmd.Parameters.Add(new SqliteParameter("@i", IndexName));
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        columns.Add(new KeyValuePair<string, bool>(reader.GetString(0), reader.GetInt64(1) != 0));
                }
            }
            return columns;
        }

        // withRowId puts the row's rowid first (hidden by the readers) so that Update and Seek find
        // the row again; seekKey builds the lookup of the first index entry equal to that key.
        internal SqliteCommand Build(bool withRowId, object[] seekKey = null)
        {
            SqliteCommand cmd = Connection.Inner.CreateCommand();
            if (Transaction != null) cmd.Transaction = Transaction.Inner;
            // With index (A, B DESC), a range of {5} and no seek key, the text is SELECT rowid AS
            // __rowid, * FROM the table WHERE A = @r0 ORDER BY A, B DESC, with names quoted by
            // SqlCeDialect.Quote. A seek key selects only rowid and adds LIMIT 1, and withRowId is
            // not consulted on this path.
            if (CommandType == CommandType.TableDirect)
            {
                List<KeyValuePair<string, bool>> index = IndexColumns();
                StringBuilder sql = new StringBuilder(seekKey != null ? "SELECT rowid" : "SELECT rowid AS __rowid, *");
                sql.Append(" FROM ").Append(SqlCeDialect.Quote(CommandText));
                string where = " WHERE ";
                for (int i = 0; m_range != null && i < m_range.Length; i++, where = " AND ")
                {
                    sql.Append(where).Append(SqlCeDialect.Quote(index[i].Key)).Append(" = @r").Append(i);
                    cmd.Parameters.Add(new SqliteParameter("@r" + i, SqlCeDialect.ToDb(m_range[i], null)));
                }
                for (int i = 0; seekKey != null && i < seekKey.Length; i++, where = " AND ")
                {
                    sql.Append(where).Append(SqlCeDialect.Quote(index[i].Key)).Append(" = @s").Append(i);
                    cmd.Parameters.Add(new SqliteParameter("@s" + i, SqlCeDialect.ToDb(seekKey[i], null)));
                }
                for (int i = 0; i < index.Count; i++)
                    sql.Append(i == 0 ? " ORDER BY " : ", ").Append(SqlCeDialect.Quote(index[i].Key)).Append(index[i].Value ? " DESC" : string.Empty);
                if (seekKey != null) sql.Append(" LIMIT 1");
                cmd.CommandText = sql.ToString();
                return cmd;
            }
            bool positional;
            string text = SqlCeDialect.Translate(CommandText, out positional);
            if (withRowId) text = SqlCeDialect.WithRowId(text);
            cmd.CommandText = text;
            foreach (SqlCeParameter parameter in m_parameters)
            {
                SqliteParameter p = new SqliteParameter();
                // Names are dropped when Translate reports positional placeholders, so parameters
                // bind in collection order. Otherwise "id" and "@id" both bind as @id.
                if (!positional) p.ParameterName = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
                p.Value = SqlCeDialect.ToDb(parameter.Value, parameter.DeclaredType);
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        private ParameterDirection m_direction = ParameterDirection.Input;
        private System.Data.SqlDbType? m_type;

        public SqlCeParameter() { }

        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            m_type = dbType;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType, int size)
            : this(parameterName, dbType)
        {
            Size = size;
        }

        /// <summary>
        /// With no type given, this getter reports NVarChar whatever Value holds, while SQL Server
        /// Compact infers the type from Value. DeclaredType stays null for Build.
        /// </summary>
        public SqlDbType SqlDbType { get { return m_type ?? SqlDbType.NVarChar; } set { m_type = value; } }
        internal System.Data.SqlDbType? DeclaredType { get { return m_type; } }
        /// <summary>
        /// DbType is a plain property here, not kept in step with SqlDbType as in SQL Server
        /// Compact, and Build never reads it.
        /// </summary>
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get { return m_direction; } set { m_direction = value; } }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> m_items = new List<SqlCeParameter>();

        public new SqlCeParameter this[string parameterName]
        {
            get { return (SqlCeParameter)GetParameter(parameterName); }
        }

        public new SqlCeParameter this[int index]
        {
            get { return m_items[index]; }
        }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            m_items.Add(value);
            return value;
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            return Add(new SqlCeParameter(parameterName, type));
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type, int size)
        {
            return Add(new SqlCeParameter(parameterName, type, size));
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public override int Count { get { return m_items.Count; } }
        public override object SyncRoot { get { return m_items; } }

        public override int Add(object value)
        {
            m_items.Add((SqlCeParameter)value);
            return m_items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override void Clear() { m_items.Clear(); }
        public override bool Contains(object value) { return m_items.Contains((SqlCeParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)m_items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
        public override int IndexOf(object value) { return m_items.IndexOf((SqlCeParameter)value); }

        // "@x" and "x" name the same parameter.
        public override int IndexOf(string parameterName)
        {
            string name = parameterName.TrimStart('@');
            return m_items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) { m_items.Insert(index, (SqlCeParameter)value); }
        public override void Remove(object value) { m_items.Remove((SqlCeParameter)value); }
        public override void RemoveAt(int index) { m_items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { m_items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return m_items[index]; }

        protected override DbParameter GetParameter(string parameterName)
        {
            int index = IndexOf(parameterName);
            if (index < 0) throw new IndexOutOfRangeException(parameterName);
            return m_items[index];
        }

        protected override void SetParameter(int index, DbParameter value) { m_items[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { m_items[IndexOf(parameterName)] = (SqlCeParameter)value; }
    }
}

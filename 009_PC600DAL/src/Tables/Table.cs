/*
 * Table descriptions supply a name, a key column and an ordered column list. Database runs each
 * subclass's CREATE TABLE and index statements, and the data provider caches the generated
 * commands. That single column order governs the CREATE TABLE text, the parameter list and the
 * provider's positional values.
 */
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.Tables
{
    /// <summary>
    /// Base of the table descriptions: builds the CREATE TABLE text and the insert, update
    /// (WHERE key = @Key) and delete (parameter "Key") commands from the column list.
    /// </summary>
    internal abstract class Table : ITable
    {
        public abstract string Name { get; }
        public abstract ColumnInfo KeyField { get; }
        protected internal abstract ColumnInfo[] GetColumnInfo();

        public virtual Index[] GetIndexDefinitions()
        {
            return new Index[0];
        }

        public bool CheckRecreateTableOnColumnMismatch()
        {
            // This method is not virtual, so every table answers false.
            return false;
        }

        public int GetColumnCount()
        {
            return GetColumnInfo().Length;
        }

        public string GetCreateTableSql()
        {
            var columns = GetColumnInfo().ToList();
            // The key is added first only when the column list lacks it; all the tables shown
            // already list it, so it is not doubled.
            if (!columns.Any(c => c.Name == KeyField.Name))
                columns.Insert(0, KeyField);
            return string.Format("CREATE TABLE {0} ({1})", Name, string.Join(", ", columns.Select(c => c.Name + " " +
                (c.DataType == SqlDbType.Decimal ? "numeric(18,4)" : c.DataType.ToString().ToLower() + (c.Size > 0 ? "(" + c.Size + ")" : ""))).ToArray()));
        }

        public IDbCommand GetInsertCommand()
        {
            var columns = GetColumnInfo();
            return CreateCommand(string.Format("INSERT INTO {0} ({1}) VALUES (@{2})", Name,
                string.Join(", ", columns.Select(c => c.Name).ToArray()), string.Join(", @", columns.Select(c => c.Name).ToArray())), columns);
        }

        public virtual IDbCommand GetUpdateCommand()
        {
            var columns = GetColumnInfo();
            var cmd = CreateCommand(string.Format("UPDATE {0} SET {1} WHERE {2} = @Key", Name,
                string.Join(", ", columns.Select(c => c.Name + " = @" + c.Name).ToArray()), KeyField.Name), columns);
            cmd.Parameters.Add("@Key", KeyField.DataType);
            return cmd;
        }

        public IDbCommand GetDeleteCommand()
        {
            var cmd = new SqlCeCommand { CommandText = string.Format("DELETE FROM {0} WHERE {1} = @Key", Name, KeyField.Name) };
            cmd.Parameters.Add("Key", KeyField.DataType);
            return cmd;
        }

        private static SqlCeCommand CreateCommand(string sql, ColumnInfo[] columns)
        {
            var cmd = new SqlCeCommand { CommandText = sql };
            foreach (var c in columns)
                cmd.Parameters.Add("@" + c.Name, c.DataType);
            return cmd;
        }
    }
}

/*
 * Describes one database table for schema management: its name and key column, create SQL, index
 * definitions, column count and an ADO.NET insert command.
 */
using System.Data;

namespace PC600.Infrastructure.BusinessEntities
{
    public interface ITable
    {
        string Name { get; }
        ColumnInfo KeyField { get; }

        bool CheckRecreateTableOnColumnMismatch();
        int GetColumnCount();
        string GetCreateTableSql();
        IDbCommand GetInsertCommand();
        Index[] GetIndexDefinitions();
    }
}

using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using PC600.DAL.Tables;
using PC600.Infrastructure.Constants;

namespace PC600.DAL
{
    /// <summary>
    /// The device database file. When the file is absent it is created with every table (and its
    /// indexes) described by the Table classes in PC600.DAL.Tables: that is the current schema.
    /// </summary>
    public class Database
    {
        private string m_path;

        public Database(string path)
        {
            m_path = path;
            if (!File.Exists(path))
                Create();
        }

        public SqlCeConnection CreateConnection()
        {
            return new SqlCeConnection(string.Format("Data Source={0}; Password={1}", m_path, SystemNames.DatabasePassword));
        }

        private void Create()
        {
            using (SqlCeConnection connection = CreateConnection())
            {
                connection.Open();
                foreach (Type type in typeof(Table).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Table)) && !t.IsAbstract))
                {
                    Table table = (Table)Activator.CreateInstance(type, true);
                    foreach (string sql in new[] { table.GetCreateTableSql() }.Concat(table.GetIndexDefinitions().Select(i => i.SQL)))
                    {
                        using (SqlCeCommand command = new SqlCeCommand(sql, connection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
        }
    }
}

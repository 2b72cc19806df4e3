// Stand-in for System.Data.SqlServerCe.SqlCeConnection / SqlCeTransaction (SQL Server Compact),
// written from the callers in this tree: the .sdf named by "Data Source" is a SQLite file.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string m_connectionString;
        internal SqliteConnection Inner;

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString)
        {
            m_connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return m_connectionString; }
            set { m_connectionString = value; }
        }

        public override string Database { get { return string.Empty; } }

        public override string DataSource
        {
            get
            {
                object path;
                new DbConnectionStringBuilder { ConnectionString = m_connectionString }.TryGetValue("Data Source", out path);
                return (string)path;
            }
        }

        public override string ServerVersion { get { return "3.5"; } }

        public override ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        // CE paths (\FlashDisk\PC600.sdf) go to the native SQLite open, which MONO_IOMAP does not see.
        public override void Open()
        {
            Inner = new SqliteConnection("Data Source=" + DataSource.Replace('\\', '/'));
            Inner.Open();
            using (SqliteCommand cmd = Inner.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout = 10000";
                cmd.ExecuteNonQuery();
            }
        }

        public override void Close()
        {
            if (Inner != null)
            {
                Inner.Dispose();
                Inner = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(this);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction();
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection m_connection;
        internal SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection)
        {
            m_connection = connection;
            Inner = connection.Inner.BeginTransaction();
        }

        protected override DbConnection DbConnection { get { return m_connection; } }

        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }

        public override void Commit()
        {
            Inner.Commit();
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}

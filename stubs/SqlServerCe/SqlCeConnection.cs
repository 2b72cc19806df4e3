// Stand-in for System.Data.SqlServerCe.SqlCeConnection / SqlCeTransaction (SQL Server Compact),
// written from the callers in this tree: the .sdf named by "Data Source" is a SQLite file.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        // SQL CE lets other connections write while one holds a transaction; SQLite lets one connection write
        // at a time. So every SqlCeConnection of the process shares one SQLite connection per file, and a
        // transaction begun while another is open joins it (committed when the last one ends).
        internal sealed class Shared
        {
            public string Path;
            public SqliteConnection Conn;
            public int Users;
            public SqliteTransaction Tx;
            public int TxDepth;
            public bool RollBack;
        }

        private static readonly Dictionary<string, Shared> s_shared = new Dictionary<string, Shared>();
        private string m_connectionString;
        internal SqliteConnection Inner;
        internal Shared Link;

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
        // A file deleted since (the updater and a reset replace the database) gets a new SQLite connection.
        public override void Open()
        {
            string path = DataSource.Replace('\\', '/');
            lock (s_shared)
            {
                Shared shared;
                if (!s_shared.TryGetValue(path, out shared) || !File.Exists(path))
                {
                    shared = new Shared { Path = path, Conn = new SqliteConnection("Data Source=" + path) };
                    // Opening a path where no file exists creates an empty database here, whereas
                    // SQL CE's Open throws because it cannot find the database file.
                    shared.Conn.Open();
                    using (SqliteCommand cmd = shared.Conn.CreateCommand())
                    {
                        cmd.CommandText = "PRAGMA busy_timeout = 10000";
                        cmd.ExecuteNonQuery();
                    }
                    s_shared[path] = shared;
                }
                shared.Users++;
                Link = shared;
                Inner = shared.Conn;
            }
        }

        public override void Close()
        {
            if (Link == null) return;
            lock (s_shared)
            {
                if (--Link.Users == 0)
                {
                    Link.Conn.Dispose();
                    Shared current;
                    if (s_shared.TryGetValue(Link.Path, out current) && current == Link) s_shared.Remove(Link.Path);
                }
                Link = null;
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
            // The requested isolation level is ignored, and the transaction's IsolationLevel
            // always reports ReadCommitted, whereas SQL CE begins the transaction at the requested
            // level.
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
        private readonly SqlCeConnection.Shared m_shared;
        private bool m_ended;
        internal SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection)
        {
            m_connection = connection;
            m_shared = connection.Link;
            lock (m_shared)
            {
                if (m_shared.TxDepth++ == 0)
                {
                    m_shared.Tx = connection.Inner.BeginTransaction();
                    m_shared.RollBack = false;
                }
                Inner = m_shared.Tx;
            }
        }

        private void End(bool commit)
        {
            lock (m_shared)
            {
                if (m_ended) return;
                m_ended = true;
                // Once any joined transaction rolls back, the last one to end rolls back the work
                // of all of them, along with any command run meanwhile on the shared SQLite
                // connection; in SQL CE each connection's transaction commits or rolls back on its
                // own.
                m_shared.RollBack |= !commit;
                if (--m_shared.TxDepth > 0) return;
                if (m_shared.RollBack) m_shared.Tx.Rollback(); else m_shared.Tx.Commit();
                m_shared.Tx.Dispose();
                m_shared.Tx = null;
            }
        }

        protected override DbConnection DbConnection { get { return m_connection; } }

        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }

        public override void Commit()
        {
            End(true);
        }

        public override void Rollback()
        {
            End(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) End(false);
            base.Dispose(disposing);
        }
    }
}

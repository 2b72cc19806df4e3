/*
 * Collects inserts, updates and deletes in memory and writes them to SQL Server CE in one Commit
 * call. Commit takes the data provider from the IoC root on first use and opens the connection if
 * needed. It then runs every insert, then every update, then every delete, each in its own
 * transaction through the abstract Perform methods. A failure rolls back only that item's
 * transaction and rethrows, so earlier items stay committed and all three queues keep their
 * contents. The queue methods and Commit share one lock.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    internal abstract class BaseUnitOfWork<T> : IUnitOfWork<T>
    {
        protected IDataProvider DataProvider { get; private set; }

        /// <summary>
        /// Pending items in the order queued; an item queued twice is written twice.
        /// </summary>
        List<T> m_inserts = new List<T>();
        List<T> m_updates = new List<T>();
        List<T> m_deletes = new List<T>();
        /// <summary>
        /// Guards the three lists. Commit holds it for the whole write, so Insert, Update or Delete
        /// calls from other threads wait until Commit finishes.
        /// </summary>
        private object m_syncRoot = new object();

        #region IUnitOfWork<T> Members

        public bool Commit(bool createNewConnection)
        {
            if (DataProvider == null)
            {
                // Resolved once and cached; if no provider is registered, Commit throws before
                // taking the lock.
                DataProvider = OpenNETCF.IoC.RootWorkItem.Services.Get<IDataProvider>();
                if (DataProvider == null)
                    throw new Exception("No Data Provider found");
            }

            int result = 0;
            lock (m_syncRoot)
            {
                // Passing true asks for a new connection; the using block disposes the connection
                // that comes back when Commit ends, including on a throw.
                using (SqlCeConnection conn = DataProvider.GetDatabaseConnection(createNewConnection) as SqlCeConnection)
                {
                    // A Broken or Closed connection is opened, and an already open one is used as
                    // it is.
                    if ((conn.State == System.Data.ConnectionState.Broken)
                        || (conn.State == System.Data.ConnectionState.Closed))
                        conn.Open();

                    foreach (T item in m_inserts)
                    {
                        // One transaction per item, so items committed earlier stay written if a
                        // later one fails.
                        SqlCeTransaction tran = conn.BeginTransaction();
                        try
                        {
                            result = PerformInsert(item, conn);
                            tran.Commit();
                        }
                        catch (Exception ex)
                        {
                            // The debugger break fires only when a debugger is attached; the
                            // exception is then rethrown to the caller.
                            tran.Rollback();

                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();

                            throw ex;
                        }
                    }

                    foreach (T item in m_updates)
                    {
                        SqlCeTransaction tran = conn.BeginTransaction();
                        try
                        {
                            result = PerformUpdate(item, conn);
                            tran.Commit();
                        }
                        catch (Exception ex)
                        {
                            tran.Rollback();

                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();

                            throw ex;
                        }
                    }

                    foreach (T item in m_deletes)
                    {
                        SqlCeTransaction tran = conn.BeginTransaction();
                        try
                        {
                            result = PerformDelete(item, conn);
                            tran.Commit();
                        }
                        catch (Exception ex)
                        {
                            tran.Rollback();

                            if (System.Diagnostics.Debugger.IsAttached)
                                System.Diagnostics.Debugger.Break();

                            throw ex;
                        }
                    }

                    // the written items leave the queues (Rollback only empties them)
                    Rollback();

                    // result holds only the last Perform call's return value. For example, two
                    // inserts returning 1 followed by a delete returning 0 give false, and with
                    // nothing queued result stays 0, so Commit also returns false.
                    return result > 0;
                }
            }
        }

        public bool Commit()
        {
            return Commit(false);
        }

        public void Delete(T item)
        {
            lock (m_syncRoot)
            {
                m_deletes.Add(item);
            }
        }

        public void Insert(T item)
        {
            lock (m_syncRoot)
            {
                m_inserts.Add(item);
            }
        }

        public void Update(T item)
        {
            lock (m_syncRoot)
            {
                m_updates.Add(item);
            }
        }

        /// <summary>
        /// Discards all pending work without touching the database. Commit calls it while already
        /// holding m_syncRoot; C# lock is re-entrant, so that call does not block.
        /// </summary>
        public void Rollback()
        {
            lock (m_syncRoot)
            {
                m_inserts.Clear();
                m_deletes.Clear();
                m_updates.Clear();
            }
        }

        protected abstract void ValidateData(T item);

        #endregion

        /// <summary>
        /// Subclasses map each operation to a call on the open connection, and the int they return
        /// feeds Commit's result.
        /// </summary>
        protected abstract int PerformInsert(T item, SqlCeConnection connection);
        protected abstract int PerformUpdate(T item, SqlCeConnection connection);
        protected abstract int PerformDelete(T item, SqlCeConnection connection);
    }
}

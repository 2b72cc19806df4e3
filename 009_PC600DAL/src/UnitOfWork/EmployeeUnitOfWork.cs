/*
 * Queues employee inserts, updates and deletes in memory and writes them through the IDataProvider
 * passed to the constructor when Commit runs. Insert, Update and Delete validate the employee
 * first and only then add it to their list under a shared lock, so an item that fails validation
 * is never queued. Commit holds the same lock and takes one SqlCe connection from the provider. It
 * processes all inserts, then all updates, then all deletes, each item in its own transaction.
 * After a pass with no exception, the queues are emptied through Rollback, which never touches the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PC600.Infrastructure.BusinessEntities;
using System.Diagnostics;
using OpenNETCF;
using System.Data.SqlServerCe;
using PC600.Infrastructure.Exceptions;
using System.Data;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;

namespace PC600.DAL.UnitOfWork
{
    class EmployeeUnitOfWork : IUnitOfWork<IEmployee>
    {
        /// <summary>
        /// Pending items for each operation, in call order; the same employee can be queued more
        /// than once and is then written once per entry.
        /// </summary>
        List<IEmployee> m_inserts = new List<IEmployee>();
        List<IEmployee> m_updates = new List<IEmployee>();
        List<IEmployee> m_deletes = new List<IEmployee>();
        /// <summary>
        /// Guards all three lists. Every public method that touches them locks it, and Commit's
        /// nested call to Rollback re-enters it on the same thread without blocking.
        /// </summary>
        object m_syncRoot = new object();

        private PC600.Infrastructure.IDataProvider DataProvider { get; set; }

      
        public EmployeeUnitOfWork(PC600.Infrastructure.IDataProvider provider)
        {

            // A null provider is rejected here, so Commit can use DataProvider without checking
            // it.
            if (provider == null)
            {
                throw new ArgumentNullException();
            }
            this.DataProvider = provider;
        }

        /// <summary>
        /// Throws InvalidEmployeeException with a localized message for the first failed check; the
        /// string service is looked up only when a check fails. Delete runs the same checks, so
        /// removing an employee also requires names and a named class.
        /// </summary>
        private void ValidateEmployeeData(IEmployee item)
        {

            // An EmployeeID of 0 or any negative value fails.
            if (item.EmployeeID < 1)
            {
                IStringService stringService = RootWorkItem.Services.Get<IStringService>();
                throw new InvalidEmployeeException(stringService.GetString("Error_InvalidEmployeeID"));
            }

            if (string.IsNullOrEmpty(item.FirstName))
            {
                IStringService stringService = RootWorkItem.Services.Get<IStringService>();
                throw new InvalidEmployeeException(stringService.GetString("Error_InvalidEmployeeFirstName"));
            }

            if (string.IsNullOrEmpty(item.LastName))
            {
                IStringService stringService = RootWorkItem.Services.Get<IStringService>();
                throw new InvalidEmployeeException(stringService.GetString("Error_InvalidEmployeeLastName"));
            }

            // This null check must stay before the class-name check below, which dereferences
            // EmployeeClass.
            if (item.EmployeeClass == null)
            {
                IStringService stringService = RootWorkItem.Services.Get<IStringService>();
                throw new InvalidEmployeeException(stringService.GetString("Error_EmployeeClassCannotBeNull"));
            }

            if (string.IsNullOrEmpty(item.EmployeeClass.EmployeeClassName))
            {
                IStringService stringService = RootWorkItem.Services.Get<IStringService>();
                throw new InvalidEmployeeException(stringService.GetString("Error_EmployeeClassNameIsNullOrEmpty"));

            }
        }



        public void Insert(IEmployee item)
        {


            ValidateEmployeeData(item);

            lock (m_syncRoot)
            {
                m_inserts.Add(item);
            }
        }

        public void Update(IEmployee item)
        {
            ValidateEmployeeData(item);

            lock (m_syncRoot)
            {
                m_updates.Add(item);
            }
        }

        public void Delete(IEmployee item)
        {
            ValidateEmployeeData(item);

            lock (m_syncRoot)
            {
                m_deletes.Add(item);
            }
        }

        public bool Commit()
        {

            lock (m_syncRoot)
            {
                // Overwritten by every processed item, so the return reflects only the last one.
                // Inserts count 1 or 0 from the provider's bool. For example, two inserts followed
                // by a delete that affects 0 rows give false.
                int results = 0;

                // With 'as', a connection of another type becomes null; nothing dereferences it
                // until the first queued item begins a transaction.
                SqlCeConnection connection = DataProvider.GetDatabaseConnection() as SqlCeConnection;
                SqlCeTransaction transaction;
                foreach (IEmployee item in m_inserts)
                {
                    transaction = connection.BeginTransaction();
                    // Related rows are written before the employee row, all between this item's
                    // BeginTransaction and Commit. If any call throws, the transaction is rolled
                    // back and the exception leaves Commit, so later items are not processed while
                    // earlier items stay committed.
                    try
                    {



                        //required data
                        DataProvider.InsertEmployeeClassRow(item.EmployeeClass, connection);
                        DataProvider.InsertEmployeeTypeRow(item.EmployeeType, connection);
                        DataProvider.InsertDepartmentRow(item.Department, connection);
                        DataProvider.InsertPayClassRow(item.PayClass, connection);
                        DataProvider.InsertEnvironmentRow(item.Environment, connection);
                        DataProvider.InsertEmployeeBenefitRows(item.Benefits, connection);
                        DataProvider.InsertPunchesRows(item.Punches, connection);
                        DataProvider.InsertTipsRows(item.Tips, connection);
                        DataProvider.InsertWorkedHoursRow(item.WorkedHours, connection);

                        // actual employee
                        results = DataProvider.InsertEmployeeRow(item, connection) ? 1 : 0;
                        transaction.Commit();

                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();

                        // Pauses an attached debugger before rethrowing; without a debugger the
                        // exception simply propagates.
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        // When an exception leaves Commit, the Rollback call at the end is
                        // skipped, so all three queues keep their items, including ones already
                        // committed.
                        throw ex;
                    }
                }

                foreach (IEmployee item in m_updates)
                {
                    transaction = connection.BeginTransaction();
                    try
                    {
                        results = DataProvider.UpdateEmployeeRow(item,connection);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();

                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        throw ex;
                    }
                }

                foreach (IEmployee item in m_deletes)
                {
                    transaction = connection.BeginTransaction();
                    try
                    {
                        results = DataProvider.DeleteEmployeeRow(item, connection);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();

                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        throw ex;
                    }
                }

                // With all three queues empty this returns false. The queues are cleared after a
                // successful pass (Rollback only empties them), so committing again does not replay
                // the same items.
                Rollback();
                return (results > 0);
            }

        }

        /// <summary>
        /// Discards queued items only; rows already written by Commit are not undone.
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
    }
}

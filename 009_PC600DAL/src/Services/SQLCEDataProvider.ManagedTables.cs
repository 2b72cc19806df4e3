/*
 * Looks up each table object the provider reads and writes through DataTableManager.GetTable<T>(),
 * with one private property per table. Every read of a property repeats the lookup, and this class
 * keeps no reference of its own. The update and delete methods of this class use these properties
 * to get table names, existence checks and prebuilt commands. The class also exposes a settable
 * string service for formatting SQL literals.
 */
namespace PC600.DAL.Services
{
    using System;
    using OpenNETCF.Schedule;
    using OpenNETCF.Win32;
    using PC600.DAL;
    using PC600.DAL.Tables;
    using PC600.Infrastructure;
    using PC600.Infrastructure.BusinessEntities;
    using PC600.Infrastructure.BusinessServices;
    using PC600.Infrastructure.Services;
    using PC600.SystemSetup;
    using System.Data.SqlServerCe;
    using Microsoft.Win32;
    using System.Drawing.Imaging;

    public partial class SQLCEDataProvider : IDataProvider, IDisposable
    {
        /// <summary>
        /// UpdateCustomMessageRow calls this to format AudioCueID and InPunch into SQL text. It
        /// must be assigned before that method runs, or the call throws a NullReferenceException.
        /// </summary>
        public IStringService StringService { get; set; }

        /// <summary>
        /// Each getter below fetches the table from DataTableManager on every access. Callers that
        /// need the same table several times in one method, such as for RowExists and then
        /// GetUpdateCommand, make separate lookups.
        /// </summary>
        private EmployeeTable EmployeeTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<EmployeeTable>(); }
        }

        private EmployeeClassesTable EmployeeClassesTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<EmployeeClassesTable>(); }
        }

        private EmployeeAllowedDepartmentsTable EmployeeAllowedDepartmentsTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<EmployeeAllowedDepartmentsTable>(); }
        }

        private EmployeeTypesTable EmployeeTypesTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<EmployeeTypesTable>(); }
        }

        private DepartmentsTable DepartmentsTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<DepartmentsTable>(); }
        }

        private PayClassesTable PayClassesTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<PayClassesTable>(); }
        }

        private TipsTable TipsTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<TipsTable>(); }
        }

        private AudioCuesTable AudioCuesTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<AudioCuesTable>(); }
        }

        private MessageListTable MessageListTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<MessageListTable>(); }
        }

        private CustomMessagesTable CustomMessagesTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<CustomMessagesTable>(); }
        }

        private DaysOfWeekTable DaysOfWeekTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<DaysOfWeekTable>(); }
        }

        private TransactionTypesTable TransactionTypesTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<TransactionTypesTable>(); }
        }

        private BenefitsTable BenefitsTable
        {
            get { return PC600.DAL.DataTableManager.GetTable<BenefitsTable>(); }
        }

        private FingerprintFMDTable FingerprintFMDTable
        {
            get { return DataTableManager.GetTable<FingerprintFMDTable>(); }
        }

        /// <summary>
        /// DeleteEventLogRow uses this table's delete command and its existence check.
        /// </summary>
        private EventLogTable EventLogTable
        {
            get { return DataTableManager.GetTable<EventLogTable>(); }
        }
    }
}

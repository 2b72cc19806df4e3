/*
 * Writes log messages as event log rows through injected data services, on thread-pool threads so
 * callers never wait on storage. Each call is filtered by ZoneMask, given the next ID after the
 * last one stored and a timestamp, then added under a lock. The service resolves its collaborators
 * from RootWorkItem on first use and retries on later calls until the data services are
 * registered. After enough successful adds it asks the data provider to prune the table.
 */
using System;
using System.Threading;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using OpenNETCF.IoC;

namespace PC600.Infrastructure.Services
{
    internal class DatabaseLogService : ILogService
    {
        /// <summary>
        /// Limit passed to the provider's prune call in TruncateLog.
        /// </summary>
        private const int TABLE_LENGTH = 100;
        /// <summary>
        /// Counts successful adds since the last prune that reported success; read and written
        /// under m_syncRoot inside Log.
        /// </summary>
        private int m_itemsLoggedSinceLastPrune;
        private object m_syncRoot = new object();
        /// <summary>
        /// -1 means the last stored ID has not been read yet; the first logged entry loads it.
        /// </summary>
        private int m_lastEventID = -1;

        bool m_init = false;

        public DatabaseLogService()
        {
            // Casting -1 sets every bit, so by default every zone passes SkipLog.
            ZoneMask = unchecked((LogZone)(-1));
        }

        private void InitLogging()
        {
            EntityService = RootWorkItem.Services.Get<IEntityService>();
            DataService = RootWorkItem.Services.Get<IDataService>();
            DataProvider = RootWorkItem.Services.Get<IDataProvider>();

            // EntityService is not checked here, but Log calls it once initialisation succeeds.
            if(DataService != null && DataProvider != null)
            {
                m_init = true;
            }
        }

        #region ILogService Members

        public IEntityService EntityService { get; set; }
        public IDataService DataService { get; set; }
        public IDataProvider DataProvider { get; set; }

        public LogZone ZoneMask { get; set; }

        /// <summary>
        /// Returns false if any of the five known flags is set in both zone and ZoneMask. For
        /// example, zone Error|Debug with mask Warn is skipped, and a zone with none of these flags
        /// is always skipped.
        /// </summary>
        private bool SkipLog(LogZone zone)
        {
            if ((zone & LogZone.Debug) == LogZone.Debug && (ZoneMask & LogZone.Debug) == LogZone.Debug)
                return false;
            if ((zone & LogZone.Error) == LogZone.Error && (ZoneMask & LogZone.Error) == LogZone.Error)
                return false;
            if ((zone & LogZone.Warn) == LogZone.Warn && (ZoneMask & LogZone.Warn) == LogZone.Warn)
                return false;
            if ((zone & LogZone.ProductionData) == LogZone.ProductionData && (ZoneMask & LogZone.ProductionData) == LogZone.ProductionData)
                return false;
            if ((zone & LogZone.Analytics) == LogZone.Analytics && (ZoneMask & LogZone.Analytics) == LogZone.Analytics)
                return false;

            return true;
        }

        public void Log(LogZone zone, string message)
        {
            // Passing null makes the worker stamp the entry with the current time.
            Log(zone, null, message);

        }

        public void Log(LogZone zone, DateTime? eventTime, string message)
        {
            // The work runs on the thread pool, so Log returns at once and entries from separate
            // calls may be stored in any order.
            ThreadPool.QueueUserWorkItem(a =>
                {
                    if(!m_init)
                        InitLogging();

                    if (!m_init || SkipLog(zone))
                        return;

                    if (m_lastEventID == -1)
                    {
                        try
                        {
                            // Later IDs continue from this value, so a table whose last ID is 41
                            // gets 42 next; if the read throws, numbering starts at 1.
                            m_lastEventID = DataProvider.GetLastEventLogID();
                        }
                        catch
                        {
                            m_lastEventID = 0;
                        }
                    }

                    LogZone z;
                    // Error outranks Warn, and every other zone, including ProductionData and
                    // Analytics, is stored as Debug.
                    if ((zone & LogZone.Error) == LogZone.Error)
                        z = LogZone.Error;
                    else if ((zone & LogZone.Warn) == LogZone.Warn)
                        z = LogZone.Warn;
                    else
                        z = LogZone.Debug;
                    

                    var time = RootWorkItem.Services.Get<ITimeService>();
                    var t = (time != null ? time.CurrentTime : DateTime.Now);

                    var entry = EntityService.CreateEventLogItem();
                    entry.EventDetail = message;
                    // A caller-supplied time wins over the time service, which in turn wins over
                    // DateTime.Now.
                    entry.EventTime = (eventTime != null ? eventTime.Value : t);
                    // The increment happens outside the lock, so it is made atomic to give each
                    // concurrent work item its own value.
                    entry.ID = Interlocked.Increment(ref m_lastEventID);
                    entry.EventType = z;

                    lock (m_syncRoot)
                    {
                        if (DataService.AddEventLogItem(entry))
                        {
                            // Post-increment compares the old count, so the 12th successful add
                            // after a reset prunes; if pruning reports failure the counter is not
                            // reset and every later add tries again.
                            if (m_itemsLoggedSinceLastPrune++ > 10)
                                TruncateLog();
                        }
                    }
                }
                
            );
        }

        public void Log(LogZone zone, Exception exception)
        {
            // Formats the type name, message and stack trace on two lines, then goes through the
            // same queued path.
            Log(zone, string.Format("{0} {1}\r\n{2}", exception.GetType().Name, exception.Message, exception.StackTrace));
        }

        public void Log(LogZone zone, object item)
        {
            Log(zone, string.Format("Object: {0}", item.ToString()));
        }

        public void TruncateLog()
        {
            // The counter resets only when the provider reports that pruning succeeded.
            if(DataProvider.PruneEventLog(TABLE_LENGTH))
            {
                m_itemsLoggedSinceLastPrune = 0;
            }
        }

        #endregion
    }
}

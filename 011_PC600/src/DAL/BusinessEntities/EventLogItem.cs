/*
 * Plain data holder for one event log entry: its ID, when it happened, its LogZone and its detail
 * text. It does not derive from EntityBase.
 */
using System;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.BusinessEntities
{
    public class EventLogItem : IEventLogItem
    {
        #region IEventLogItem Members

        public int ID
        {
            get; set;
        }

        public DateTime EventTime
        {
            get; set;
        }

        public Infrastructure.Constants.LogZone EventType
        {
            get; set;
        }

        public string EventDetail
        {
            get; set;
        }

        #endregion
    }
}

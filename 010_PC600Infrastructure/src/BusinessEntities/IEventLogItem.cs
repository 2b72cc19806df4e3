using System;

using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for an IEventLogItem object.
    /// </summary>
    public interface IEventLogItem
    {
		/// <summary>
		/// Does not extend IEntity, so it has no GUID or SentToHost; sync relies on the int ID.
		/// </summary>
		int ID { get; set; }
    	DateTime EventTime { get; set; }
		LogZone EventType { get; set; }
        string EventDetail { get; set; }
    }
}

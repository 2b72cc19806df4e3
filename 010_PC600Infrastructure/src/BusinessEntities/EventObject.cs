/*
 * Bundles a ScheduleDay set, a time of day, and a SingleEvent and RecurringEvent from
 * OpenNETCF.Schedule into one object. Its fields are public and writable, and it has no logic.
 */
using System;
using OpenNETCF.Schedule;

namespace PC600.Infrastructure.BusinessEntities
{
    public class EventObject
    {
        public ScheduleDay _days;
        public DateTime _timeOfDay;
        public SingleEvent _se;
        public RecurringEvent _re;

        public EventObject(ScheduleDay days, DateTime timeOfDay, SingleEvent sEvent, RecurringEvent rEvent)
        {
            _days = days;
            _timeOfDay = timeOfDay;
            _se = sEvent;
            _re = rEvent;
        }
    }
}

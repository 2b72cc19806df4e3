// Stand-in for OpenNETCF.Schedule (the relay/signal scheduler), written from the callers in this tree:
// events kept, as the device's scheduler keeps them, in ScheduleEvents.xml in the program's folder (loaded when the
// service starts, written on each change), ScheduleEventStart raised from a timer when an event's start comes due.
// Its module (listed in ProfileCatalog.xml as OpenNETCF.dll) registers the service and publishes evt:ScheduleServiceReady.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace OpenNETCF.Schedule
{
    [Flags]
    public enum ScheduleDay
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        Weekday = Monday | Tuesday | Wednesday | Thursday | Friday,
        Weekend = Saturday | Sunday,
        Daily = Weekday | Weekend
    }

    public abstract class ScheduleEvent
    {
        protected ScheduleEvent(Guid identifier)
        {
            Identifier = identifier;
        }

        public Guid Identifier { get; private set; }
        public DateTime Start { get; set; }
        public DateTime StartTime { get { return Start; } set { Start = value; } }
        // milliseconds
        public double Duration { get; set; }
        public string Description { get; set; }

        // true when an occurrence of this event starts in (from, to]
        internal abstract bool StartsBetween(DateTime from, DateTime to);
    }

    public class SingleEvent : ScheduleEvent
    {
        public SingleEvent() : this(Guid.NewGuid()) { }
        public SingleEvent(Guid identifier) : base(identifier) { }

        internal override bool StartsBetween(DateTime from, DateTime to)
        {
            return Start > from && Start <= to;
        }
    }

    public class RecurringEvent : ScheduleEvent
    {
        public RecurringEvent() : this(Guid.NewGuid()) { }
        public RecurringEvent(Guid identifier) : base(identifier) { }

        public ScheduleDay Days { get; set; }

        internal override bool StartsBetween(DateTime from, DateTime to)
        {
            for (DateTime day = from.Date; day <= to.Date; day = day.AddDays(1))
            {
                if ((Days & (ScheduleDay)(1 << (int)day.DayOfWeek)) == 0) continue;
                DateTime at = day + Start.TimeOfDay;
                if (at > from && at <= to) return true;
            }
            return false;
        }
    }

    public class ScheduleEventInfo
    {
        public ScheduleEventInfo(ScheduleEvent e)
        {
            Event = e;
            Duration = e.Duration;
        }

        public ScheduleEvent Event { get; private set; }
        public double Duration { get; private set; }
    }

    public interface IScheduleService
    {
        event EventHandler<GenericEventArgs<ScheduleEventInfo>> ScheduleEventStart;
        bool Enabled { get; set; }
        void AddEvent(ScheduleEvent e);
        void DeleteEvent(ScheduleEvent e);
        void DeleteEvent(Guid identifier);
        IEnumerable<T> GetAllEvents<T>() where T : ScheduleEvent;
    }

    public class ScheduleService : IScheduleService, IDisposable
    {
        private static readonly string EventsFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScheduleEvents.xml");
        private readonly List<ScheduleEvent> m_events = new List<ScheduleEvent>();
        private readonly Timer m_timer;
        private DateTime m_lastCheck = OpenNETCF.WindowsCE.DateTimeHelper.LocalTime;
        private bool m_enabled = true;

        public event EventHandler<GenericEventArgs<ScheduleEventInfo>> ScheduleEventStart;

        [OpenNETCF.IoC.EventPublication("evt:ScheduleServiceReady")]
        public event EventHandler Ready;

        internal void RaiseReady()
        {
            Ready(this, EventArgs.Empty);
        }

        public ScheduleService()
        {
            if (System.IO.File.Exists(EventsFile))
            {
                foreach (var x in XDocument.Load(EventsFile).Root.Elements())
                {
                    var id = new Guid((string)x.Attribute("Identifier"));
                    ScheduleEvent e = x.Name == "RecurringEvent" ? new RecurringEvent(id) { Days = (ScheduleDay)(int)x.Attribute("Days") } : (ScheduleEvent)new SingleEvent(id);
                    e.Start = (DateTime)x.Attribute("Start");
                    e.Duration = (double)x.Attribute("Duration");
                    e.Description = (string)x.Attribute("Description");
                    m_events.Add(e);
                }
            }
            m_timer = new Timer(Check, null, 1000, 1000);
        }

        // called under the lock after each change
        private void Save()
        {
            new XElement("ScheduleEvents", m_events.Select(e => new XElement(e.GetType().Name,
                new XAttribute("Identifier", e.Identifier), new XAttribute("Start", e.Start), new XAttribute("Duration", e.Duration),
                e is RecurringEvent ? new XAttribute("Days", (int)((RecurringEvent)e).Days) : null,
                e.Description == null ? null : new XAttribute("Description", e.Description)))).Save(EventsFile);
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                lock (m_events)
                {
                    m_enabled = value;
                    m_lastCheck = OpenNETCF.WindowsCE.DateTimeHelper.LocalTime;
                }
            }
        }

        public void AddEvent(ScheduleEvent e)
        {
            lock (m_events)
            {
                m_events.Add(e);
                Save();
            }
        }

        public void DeleteEvent(ScheduleEvent e)
        {
            DeleteEvent(e.Identifier);
        }

        public void DeleteEvent(Guid identifier)
        {
            lock (m_events)
            {
                m_events.RemoveAll(e => e.Identifier == identifier);
                Save();
            }
        }

        public IEnumerable<T> GetAllEvents<T>() where T : ScheduleEvent
        {
            lock (m_events) return m_events.OfType<T>().ToList();
        }

        private void Check(object state)
        {
            List<ScheduleEvent> due;
            lock (m_events)
            {
                DateTime now = OpenNETCF.WindowsCE.DateTimeHelper.LocalTime;
                DateTime from = m_lastCheck;
                m_lastCheck = now;
                // a clock set backwards or far forwards starts a new window instead of replaying
                if (!m_enabled || now < from || now - from > TimeSpan.FromMinutes(1)) return;
                due = m_events.Where(e => e.StartsBetween(from, now)).ToList();
                // single events run once
                if (m_events.RemoveAll(e => e is SingleEvent && due.Contains(e)) > 0) Save();
            }
            var handler = ScheduleEventStart;
            if (handler == null) return;
            foreach (var e in due)
            {
                handler(this, new GenericEventArgs<ScheduleEventInfo>(new ScheduleEventInfo(e)));
            }
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }

    public class Module : OpenNETCF.IoC.ModuleInit
    {
        public override void AddServices()
        {
            OpenNETCF.IoC.RootWorkItem.Services.AddNew<ScheduleService, IScheduleService>().RaiseReady();
        }
    }
}

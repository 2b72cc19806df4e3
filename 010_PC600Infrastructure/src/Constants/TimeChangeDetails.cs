/*
 * Describes a clock change: the new time plus a flag whose inverse is reported as AdminChanged. A
 * tickTock of true therefore means AdminChanged is false.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    public struct TimeChangeDetails
    {
        private DateTime m_newTime;
        private bool m_tickTock;

        public DateTime NewTime
        {
            get
            {
                return m_newTime;
            }
        }

        public bool AdminChanged
        {
            get
            {
                return !m_tickTock;
            }
        }

        public TimeChangeDetails(DateTime newTime, bool tickTock)
        {
            m_newTime = newTime;
            m_tickTock = tickTock;
        }
    }

}

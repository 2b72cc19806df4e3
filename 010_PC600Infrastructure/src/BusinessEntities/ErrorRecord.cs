/*
 * Holds one error entry as an immutable value: a LogZone category, a timestamp and a detail
 * string. The constructor sets all three once, and read-only properties expose them.
 */
using System;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    public struct ErrorRecord
    {
        private LogZone m_errorType;
        private DateTime m_errorTime;
        private string m_errorDetail;

        public LogZone Type { get { return m_errorType; } }
        public DateTime Time { get { return m_errorTime; } }
        public string Detail { get { return m_errorDetail; } }

        public ErrorRecord(LogZone type, DateTime time, string detail)
        {
            m_errorType = type;
            m_errorTime = time;
            m_errorDetail = detail;
        }
    }
}

/*
 * Writes log entries tagged with a LogZone from text, an exception or any object, with an optional
 * event time, and can truncate the log.
 */
using System;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.Services
{
    public interface ILogService
    {
        LogZone ZoneMask { get; set; }
        void Log(LogZone zone, string message);
        void Log(LogZone zone, DateTime? eventTime, string message);
        void Log(LogZone zone, Exception exception);
        void Log(LogZone zone, object item);
        void TruncateLog();
    }
}

/*
 * Provides the terminal clock: current time and date text, UTC-to-local conversion, time zone and
 * automatic DST settings, time source selection, and a TimeChanged event. The current time can be
 * set directly, from UTC, or from UTC with bias.
 */
using System;
using OpenNETCF;
using OpenNETCF.WindowsCE;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.Services
{
    public interface ITimeService
    {
        event EventHandler<GenericEventArgs<TimeChangeDetails>> TimeChanged;
        TimeZoneInformation CurrentTZ { get; }
        bool AutoDST { get; set; }
        TimeZoneCollection TimeZoneCollection { get; }
        TimeSource TimeSource { get; set; }
        
        DateTime GetLocalTime(DateTime utcTime);
        /// <summary>
        /// The ClockType argument selects the text format of the returned time.
        /// </summary>
        string GetCurrentTime(ClockType clockType);
        DateTime GetCurrentTime();
        string GetCurrentDate();
        DateTime CurrentTime { get; set; }
        void SetUTCTime(DateTime utcTime);
        bool IsAM { get; }
        void Shutdown();
        TimeZoneInformation FindTZI(string displayName);
        /// <summary>
        /// autoDST is nullable, so a caller can set the zone and pass null for the DST flag.
        /// </summary>
        void SetTimeZone(string tzDisplay, bool? autoDST);
        void SetTimeZone(TimeZoneInformation tziSelected);
        void SetTimeWithBias(DateTime utcTime);
    }
}

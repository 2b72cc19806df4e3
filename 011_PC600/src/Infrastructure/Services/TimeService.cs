using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32;
using OpenNETCF;
using OpenNETCF.WindowsCE;
using OpenNETCF.IoC;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Infrastructure.Services
{
    public delegate DateTime? TimeSyncHandler();

    public class TimeService : ITimeService
    {
        private event EventHandler<GenericEventArgs<TimeChangeDetails>> m_timeChanged;

        internal IDataService DataService { get; set; }
        internal ILogService LogService { get; set; }

        private const int TIME_SYNC_MAX_RETRIES = 5;
        private int TIME_SYNC_INTERVAL_SHORT = 1000 * 60;  // 1 min
        private int TIME_SYNC_INTERVAL_RETRY = 1000 * 60 * 6;  // 6 min
        private int TIME_SYNC_INTERVAL_LONG = 1000 * 60 * 72;  // 72 min
        private const int TIME_SYNC_NIST_TIMEOUT = 1000 * 30; // 30 seconds

        private Timer m_clockTimer;
        private Timer m_timeSyncTimer;
        private DateTime m_lastTime;
        private TimeZoneInformation m_currentTZ;
        private TimeZoneCollection m_tzCollection;

        private object m_syncRoot = new object();
        private object m_timeSyncRoot = new object(); //Dummy object for thread synchronizing time set operations
        private bool m_timeSyncSuccessful;
        private int m_timeSyncRetries;
        private bool m_errorLogged;
        private TimeSyncHandler m_customSyncCallback;
        private bool m_shutdown;

        [EventPublication( "event:TimeChanged" )]
        public event EventHandler<GenericEventArgs<TimeChangeDetails>> TimeChanged
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
            add { m_timeChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
            remove { m_timeChanged -= value; }
        } /* end of event TimeChanged */

        public TimeService( int syncInterval, TimeSyncHandler customHandler )
        {
            m_customSyncCallback = customHandler;
            // With a custom handler, all three intervals equal syncInterval, so success and
            // failure reschedule at the same rate.
            TIME_SYNC_INTERVAL_SHORT = syncInterval;
            TIME_SYNC_INTERVAL_RETRY = syncInterval;
            TIME_SYNC_INTERVAL_LONG = syncInterval;
            Initialize();
        }

        public TimeService()
        {
            Initialize();
        }

        private void Initialize()
        {
            m_timeSyncRetries = TIME_SYNC_MAX_RETRIES;

            Thread tick = new Thread( TickProc );
            tick.IsBackground = true;
            tick.Start();

	        m_timeSyncTimer = new Timer( TimeSyncCallback, null, 0, TIME_SYNC_INTERVAL_SHORT );
            m_lastTime = DateTime.MinValue;

            // Turns off the Windows CE auto-DST option, because this service applies DST itself
            // through AutoDST and IsInDST.
            DisableDSTinOS();

			// This queued sync runs alongside the timer's immediate first tick; the TryEnter guard
			// lets only one of them proceed.
			ThreadPool.QueueUserWorkItem(TimeSyncCallback);
        }

        ~TimeService()
        {
            Shutdown();
        }

        public TimeSource TimeSource
        {
            get
            {
                CheckDataService();

                if ( DataService == null ) return TimeSource.NIST;

                return DataService.TimeSource;
            }
            set
            {
                CheckDataService();

                DataService.TimeSource = value;

                // reset the retries
                m_timeSyncSuccessful = false;

                m_timeSyncTimer.Change( 0, TIME_SYNC_INTERVAL_SHORT );
                ThreadPool.QueueUserWorkItem( TimeSyncCallback );
            }
        }

        private void TickProc()
        {
            while (!m_shutdown)
            {
                Thread.Sleep(1000);
                TimerCallback(null);
            }
        }

        private void TimerCallback( object o )
        {
            // Raises TimeChanged once per minute change, checked once a second. The first tick
            // always fires, because m_lastTime starts at MinValue.
            DateTime now = CurrentTime; //No need to specify local; CurrentTime returns local implicitly

            if ( now.Minute != m_lastTime.Minute )
            {
                m_lastTime = new DateTime( now.Year, now.Month, now.Day, now.Hour, now.Minute, 0 );

                RaiseTimeChanged( now );
            }
        }

        private void CheckDataService()
        {
            if ( DataService == null )
            {
                DataService = RootWorkItem.Services.Get<IDataService>();
            }
            if ( LogService == null )
            {
                LogService = RootWorkItem.Services.Get<ILogService>();
            }
        }

        private void TimeSyncCallback( object o )
        {
            // TryEnter keeps the timer and the queued work item from running two syncs at once; a
            // call that finds one in progress simply returns.
            if ( !Monitor.TryEnter( m_syncRoot ) )
            {
                //the previous call didn't finish so let's bail and wait until next run
                return;
            }

	        try
	        {
		        // The timer is stopped while a sync runs and re-armed below with the short, retry
		        // or long interval depending on the outcome. If Shutdown has already cleared the
		        // timer, or the constructor has not yet set it, the call fails and the sync is
		        // abandoned.
		        m_timeSyncTimer.Change( -1, -1 ); // -1 disables the timeout feature so the time synch won't run again.
	        }
	        catch ( NullReferenceException )
	        {
		        Monitor.Exit( m_syncRoot );
		        return;
	        }

			try
			{
				CheckDataService();

            	try
            	{
                	// get the date
                	DateTime? realTime = null;

		    		if ( m_customSyncCallback != null )
		    		{
			    		realTime = m_customSyncCallback();
		    		}
                    else
                    {
                        switch (TimeSource)
                        {
                            case TimeSource.NIST:
                                realTime = GetNTPTime(TIME_SYNC_NIST_TIMEOUT);
                                break;
                            case TimeSource.Host:
                                realTime = GetHostTime();
                                break;
                        }
                    }

                	if ( realTime != null )
                	{
                        LogService.Log(LogZone.StatusReporting, "Successful time sync against " + TimeSource.ToString() + "; retrieved UTC time: " + realTime.Value.ToString("HH:mm:ss") + " at local clock time " + CurrentTime.ToString("HH:mm:ss"));
		    			// the response is in UTC so update it that way so
		    			// we don't have to worry about the bias
		    			// we only need to rely on the Bias calculation
		    			// for display purposes
		    			SetUTCTime( realTime.Value );
	
                    	// update our flag so we can update the display
                    	m_timeSyncSuccessful = true;
                	}
            	}
            	catch ( Exception ex )
            	{
                    LogService.Log(LogZone.StatusReportingError, "TIME SYNC FAILURE: " + ex.Message + " at local clock time " + CurrentTime.ToString("HH:mm:ss"));
            	}

				// did we succeed?
            	if ( m_timeSyncSuccessful == false )
            	{
                    LogService.Log(LogZone.StatusReportingError, "Time sync failed at local clock time " + CurrentTime.ToString("HH:mm:ss"));

                	// Failures count down from TIME_SYNC_MAX_RETRIES. With the defaults that means
                	// five one-minute retries, then a six-minute wait, after which the counter
                	// starts again.
                	m_timeSyncRetries--;
                	if ( m_timeSyncRetries <= 0 )
                	{
                    	m_timeSyncRetries = TIME_SYNC_MAX_RETRIES;
                    	m_timeSyncTimer.Change( TIME_SYNC_INTERVAL_RETRY, TIME_SYNC_INTERVAL_RETRY );
                	}				
                	else
                	{
                    	// retry after the short interval
                    	m_timeSyncTimer.Change( TIME_SYNC_INTERVAL_SHORT, TIME_SYNC_INTERVAL_SHORT );
                	}
            	}
            	else
            	{
                	// clear our rollover flag
                	m_errorLogged = false;

                	// re-synch after the long interval
                	m_timeSyncTimer.Change( TIME_SYNC_INTERVAL_LONG, TIME_SYNC_INTERVAL_LONG );
            	}
			}
			catch ( Exception ex )
			{
                LogService.Log(LogZone.StatusReportingError, "TIME SYNC FAILURE: " + ex.Message + " at clock time " + CurrentTime.ToString("HH:mm:ss"));
			}
			finally
	        {
		        Monitor.Exit( m_syncRoot );
	        }
        }


        private DateTime? GetHostTime()
        {
            DateTime serverTime = DataService.GetDatabaseServerDateTime();
            if ( serverTime == DateTime.MinValue ) return null;
            return serverTime;
        }

        private DateTime? GetNTPTime(int timeout)
        {
            // NTP message size (RFC 2030)
            byte[] ntpPacket = new byte[48];
            // 27 is 0x1B in the first byte of the 48-byte request.
            ntpPacket[0] = 27;

            IPAddress[] addresses = Dns.GetHostEntry("pool.ntp.org").AddressList;
            if (addresses.Length == 0)
                return null;

            // Only the first address the DNS lookup returns is used; port 123 is the NTP port.
            IPEndPoint ep = new IPEndPoint(addresses[0], 123);

            UdpClient client = new UdpClient();
            client.Connect(ep);

            byte[] data = null;
            AutoResetEvent handle = new AutoResetEvent(false);
            Exception ex = null;

            // Receive blocks with no timeout of its own, so it runs on a background thread and the
            // caller waits on the handle for at most the timeout. On a timeout the socket is
            // closed, which can end the blocked Receive with an exception.
            new Thread(() =>
                {
                    try
                    {
                        client.Send(ntpPacket, ntpPacket.Length);
                        data = client.Receive(ref ep);
                        handle.Set();
                    }
                    catch (Exception ez)
                    {
                        ex = ez;
                    }
                }) { IsBackground = true }.Start();

            if (!handle.WaitOne(timeout, false))
            {
                try
                {
                    if (client != null)
                    {
                        client.Close();
                    }
                }
                catch
                {
                }

                // m_errorLogged lets only one timeout be logged until a sync succeeds and clears
                // the flag.
                if (!m_errorLogged)
                {
                    m_errorLogged = true;
                    ILogService logService = RootWorkItem.Services.Get<ILogService>();
                    if (logService != null)
                    {
                        if (ex != null)
                        {
                            logService.Log(LogZone.StatusReportingError, string.Format("NIST has timed out: {0}", ex.Message));
                        }
                        else
                        {
                            logService.Log(LogZone.StatusReportingError, "NIST has timed out");
                        }
                    }
                }
            }

            // A reply shorter than 48 bytes, or no reply at all, yields null, which counts as a
            // failed attempt.
            if (data == null || data.Length < 48)
                return null;

            // Bytes 32 to 39 hold the transmit timestamp, stored big-endian. They are reversed
            // before BitConverter reads them, which assumes a little-endian host.
            byte[] intPart = new byte[4];
            intPart[0] = data[35];
            intPart[1] = data[34];
            intPart[2] = data[33];
            intPart[3] = data[32];
            uint secs = BitConverter.ToUInt32(intPart, 0);

            intPart[0] = data[39];
            intPart[1] = data[38];
            intPart[2] = data[37];
            intPart[3] = data[36];
            uint localfrac = BitConverter.ToUInt32(intPart, 0);

            DateTime ntpTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The fraction field is in units of 1/2^32 of a second, so 2147483648 adds 0.5 s.
            double frac = secs + ( localfrac / 4294967296.0 );
            ntpTime = ntpTime.AddSeconds(frac);

            return ntpTime;
        }

        private void RaiseTimeChanged(DateTime newTime)
        {
            if (m_timeChanged == null)
                return;
            m_timeChanged(this, new GenericEventArgs<TimeChangeDetails>(new TimeChangeDetails(newTime, true)));
        }

        public void Shutdown()
        {
        	m_shutdown = true;

			if (m_clockTimer != null)
            {
                m_clockTimer.Dispose();
                m_clockTimer = null;
            }

            if (m_timeSyncTimer != null)
            {
                m_timeSyncTimer.Change( -1, -1 );
                m_timeSyncTimer.Dispose();
                m_timeSyncTimer = null;
            }
        }

        /// <summary>
        /// Given the specified UTC time, calculate the appropriate local time/DST given the current TimeZone and last set DST state
        /// </summary>
        /// <param name="utcTime"></param>
        /// <returns></returns>
        public DateTime GetLocalTime( DateTime utcTime )
        {
            // Times already marked Local, and DateTime.MinValue, pass through unchanged.
            if ( utcTime.Kind == DateTimeKind.Local || utcTime == DateTime.MinValue )
            {
                //Already have Local time! Just return the same time.
                return utcTime;
            }

            /*
             * Explanation of Bias, DaylightBias, StandardBias, etc.:
             * http://support.microsoft.com/?scid=kb%3Ben-us%3B96733&x=11&y=10
             * */

            // get the offset we would have (i.e. not in DST)
            int dstAdjustedBias = CurrentTZ.Bias;

            //Check the guess first
            if ( AutoDST
                && IsInDST( utcTime.AddMinutes( dstAdjustedBias * -1 ) )
                && IsInDST( utcTime.AddMinutes( ( dstAdjustedBias + CurrentTZ.DaylightBias ) * -1 ) ) )
            {
                //Apparently we are in DST - apply the bias.
                dstAdjustedBias += CurrentTZ.DaylightBias; // we're in DST so add in the DST bias adjustment
            }

            // apply the bias to the UTC time to get local time
            return utcTime.AddMinutes( dstAdjustedBias * -1 );
        }

        public string GetCurrentTime( ClockType clockType )
        {
            switch ( clockType )
            {
                case ClockType.Standard:
                    DateTime time = CurrentTime;
                    return time.ToString( "%h:mm tt" );
                case ClockType.Military:
                default:
                    return CurrentTime.ToString( "%H:mm" );
            }
        }

        public DateTime GetCurrentTime()
        {
            return CurrentTime;
        }

        public string GetCurrentDate()
        {
            return CurrentTime.ToString("dddd MMM %d");
        }

        public bool IsAM
        {
            get { return ( CurrentTime.Hour < 12 ); }
        }

        private void DisableDSTinOS()
        {
            // DST is handled on the device by the app
            // but Windows CE's support for this is lacking
            // so we prevent the device's Date/Time prop sheet from 
            // asking the user about these setting - since they'll
            // be handled by the app or device config instead
            using ( RegistryKey clockKey = Registry.LocalMachine.OpenSubKey( "Software\\Microsoft\\Clock", true ) )
            {
                if ( clockKey != null )
                {
                    clockKey.SetValue( "AutoDST", 0 );
                }
            }
        }

        public bool AutoDST
        {
            get
            {
                CheckDataService();

                if ( DataService == null ) return true;

                return DataService.DSTModeEnabled;
            }
            set
            {
                if ( value == AutoDST ) return;

                DataService.DSTModeEnabled = value;
                RaiseTimeChanged( CurrentTime );
            }
        }

        public TimeZoneInformation CurrentTZ
        {
            get
            {
                if ( m_currentTZ == null )
                {
                    m_currentTZ = new TimeZoneInformation();
                    DateTimeHelper.GetTimeZoneInformation( ref m_currentTZ );
                }
                return m_currentTZ;
            }
        }

        /// <summary>
        /// The supplied (uncorrected) time must be UTC (GMT)
        /// </summary>
        /// <param name="utcTime"></param>
        public void SetUTCTime( DateTime utcTime )
        {
            DateTimeHelper.SystemTime = utcTime;
            RaiseTimeChanged( CurrentTime );
        }

        /// <summary>
        /// This is the main way that code inside or outside the time service should get the current (corrected) time
        /// </summary>
        public DateTime CurrentTime
        {
            get
            {
                DateTime dt;
                lock ( m_timeSyncRoot )
                {
                    dt = GetLocalTime( DateTimeHelper.SystemTime );
                }
                return dt;
            }
            set
            {
                lock ( m_timeSyncRoot )
                {
                    //Debug Code to detect when clock has drifted far from correct.
                    double drift = ( CurrentTime - value ).TotalMinutes;
                    if ( drift > 100 && Debugger.IsAttached ) Debugger.Break();

                    // get the offset we would have (i.e. not in DST)
                    int dstAdjustedBias = CurrentTZ.Bias;

                    // are we within DST?
                    if ( AutoDST && IsInDST( value ) )
                    {
                        dstAdjustedBias += CurrentTZ.DaylightBias; // we're in DST so add in the DST bias adjustment
                    }

                    // apply the Timezone bias to the local time to get a UTC equivalent
                    DateTime utcTime = value.AddMinutes( dstAdjustedBias );

                    SetUTCTime( utcTime );
                }
            }
        }

        public void SetTimeWithBias( DateTime utcTime )
        {
            // get the offset we would have (i.e. not in DST)
            int dstAdjustedBias = CurrentTZ.Bias;

            //convert possibly UTC time to local time using the old timezone and DST settings
            DateTime localTime = GetLocalTime( utcTime );

            // are we within DST?
            if ( AutoDST && IsInDST( localTime ) )
            {
                dstAdjustedBias += CurrentTZ.DaylightBias; // we're in DST so add in the DST bias adjustment
            }

            // apply the Timezone bias to the local time to get a UTC equivalent
            DateTime dtUtcEquivalent = localTime.AddMinutes( dstAdjustedBias );

            SetUTCTime( dtUtcEquivalent );
        }

        // n is the week of the month, 1 to 5; 5 is the month's last such weekday, which may be its 4th
        private DateTime FindNthDay( int year, int month, int n, DayOfWeek day )
        {
            DateTime dtFirst = new DateTime( year, month, 1 );
            DateTime nth;

            if ( dtFirst.DayOfWeek == day )
            {
                nth = dtFirst.AddDays( ( n - 1 ) * 7 );
            }
            else
            {
                // Days from the 1st to the first matching weekday, wrapped into the range 0-6. For
                // example, a Sunday target after a Wednesday 1st gives offset -3+7=4, which is the
                // 5th.
                int offset = ( (int)day - (int)dtFirst.DayOfWeek );
                if ( offset < 0 ) offset += 7;

                nth = dtFirst.AddDays( offset ).AddDays( ( n - 1 ) * 7 );
            }
            return nth.Month == month ? nth : nth.AddDays( -7 );
        }

        public bool IsInDST( DateTime localDateTime )
        {
            // A DaylightDate month of 0 means the zone observes no DST.
            if ( CurrentTZ.DaylightDate.Month == 0 ) return false;

            DateTime dtDSTStart = FindNthDay( localDateTime.Year,
                CurrentTZ.DaylightDate.Month,
                CurrentTZ.DaylightDate.Day,
                (DayOfWeek)CurrentTZ.DaylightDate.DayOfWeek );
            dtDSTStart = dtDSTStart.AddHours( CurrentTZ.DaylightDate.Hour );
            dtDSTStart = dtDSTStart.AddMinutes( CurrentTZ.DaylightDate.Minute );
            DateTime dtStdStart = FindNthDay( localDateTime.Year,
                CurrentTZ.StandardDate.Month,
                CurrentTZ.StandardDate.Day,
                (DayOfWeek)CurrentTZ.StandardDate.DayOfWeek );
            dtStdStart = dtStdStart.AddHours( CurrentTZ.StandardDate.Hour );
            dtStdStart = dtStdStart.AddMinutes( CurrentTZ.StandardDate.Minute );

            // The DST start falls before the standard start in northern-hemisphere zones.
            // Otherwise the DST period wraps across the new year.
            if ( dtDSTStart < dtStdStart )
            {
                //DST begins in spring, clock resets backward

                // is it between the times?
                if ( localDateTime < dtDSTStart || localDateTime >= dtStdStart )
                {
                    return false;
                }
            }
            else
            {
                // std is after dst...
                // between dst and std it is dst, outside of that it is std
                if ( localDateTime >= dtStdStart && localDateTime < dtDSTStart )
                {
                    return false;
                }
            }

            return true;
        }

        public TimeZoneCollection TimeZoneCollection
        {
            get
            {
                if ( m_tzCollection == null )
                {
                    m_tzCollection = new TimeZoneCollection();
                    m_tzCollection.Initialize();
                }
                return m_tzCollection;
            }
        }

        /// <summary>
        /// Searches a time zone by its display name.
        /// </summary>
        /// <param name="displayName">Display name to use.</param>
        /// <returns>TimeZone to use, or null if none matches</returns>
        public TimeZoneInformation FindTZI( string displayName )
        {
            TimeZoneInformation tzSelected = null;
            if ( TimeZoneCollection != null )
            {
                try
                {
                    // DisplayName is matched by substring, so the first zone whose name contains
                    // the text wins. Any exception during the search yields null.
                    tzSelected = TimeZoneCollection.Cast<TimeZoneInformation>()
                        .Where( ( TimeZoneInformation tzItem ) =>
                                ( tzItem != null ) && ( tzItem.DisplayName.Contains( displayName ) ) )
                        .FirstOrDefault();
                }
                catch
                {
                }
            }
            return tzSelected;
        }

        [EventSubscription( "event:SystemInfoChanged", ThreadOption.UserInterface )]
        public void OnSystemInfoChanged( object sender, GenericEventArgs<ISystemInfo> sysInfo )
        {
            if ( sysInfo.Value != null )
            {
                AutoDST = sysInfo.Value.DSTMode;
                SetTimeZone( sysInfo.Value.TimeZone, null );
            }
        }

        public void SetTimeZone( string tzDisplay, bool? autoDST )
        {
            if ( TimeZoneCollection != null && !string.IsNullOrEmpty( tzDisplay ) )
            {
                var timeZone = FindTZI( tzDisplay );
                SetTimeZone( timeZone, autoDST );
            }
        }

        public void SetTimeZone( TimeZoneInformation tzSelected )
        {
            SetTimeZone( tzSelected, null );
        }

        public void SetTimeZone( TimeZoneInformation tzSelected, bool? autoDST )
        {
            if ( tzSelected == null )
            {
                return;
            }
            
            // if they are the same, we do not need to set anything.
            if ( CurrentTZ.Equals( tzSelected ) )
            {
                return;
            }

            //Time zone settings don't adjust the time correctly.
            //Store the current time in UTC and remember to put it back correctly into the next TimeZone.
            DateTime tempTime = DateTimeHelper.SystemTime;

            DateTimeHelper.SetTimeZoneInformation( tzSelected );

            if ( autoDST != null ) AutoDST = (bool)autoDST;

            //Restore the time to the UTC device time; this will reflect the DST/Zone settings just set.
            DateTimeHelper.SystemTime = tempTime;

            //Reset the cultural settings so the change in timezone cascades across the calls.
            CultureInfo.CurrentCulture.ClearCachedData();

            //Update all hooks/listeners
            m_currentTZ = null;

            RaiseTimeChanged( CurrentTime );
        }
    }
}

/*
 * Turns the system-info record from the data service into device settings, falling back to a
 * built-in constant for each value when no record is supplied. The constructor loads values once.
 * LoadValues stays public so ConfigurationService can reload the same instance when system info
 * changes; each call overwrites every setting. The default screen timeout goes through
 * GetDefaultScreenTimeout, which applies a debugger override and a lower bound.
 */
using System.Diagnostics;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using OpenNETCF;

namespace PC600.Configuration.BusinessEntities
{
	public class DatabaseConfiguration : IDeviceConfiguration
	{
		#region Constants

		/// <summary>
		/// Serves both as the fallback default screen timeout and as the smallest value
		/// GetDefaultScreenTimeout will return.
		/// </summary>
		private const int DEFAULT_SCREEN_TIMEOUT = 3000;
		private const int ELEVATED_SCREEN_TIMEOUT = 45000;
		private const int IDLE_MESSAGE_TIMEOUT = 5000;
		private const int DEVELOPER_SCREEN_TIMEOUT = 10000;

		#endregion

		private IDataService m_dataService;

		#region Properties

		public bool TipsEnabled { get; set; }
		public bool TransfersEnabled { get; set; }

		public int DefaultScreenTimeout { get; set; }
		public int ElevatedUserScreenTimeout { get; set; }
		/// <summary>
		/// Has no setter, so only LoadValues changes it; TimeFormat works the same way through
		/// m_timeFormat.
		/// </summary>
		public int IdleMessageTimeout
		{
			get { return m_idleMessageTimeout; }
		}
		public int ProgramMemoryThreshhold { get; set; }

		public int AmountDecimals { get; private set; }

		public bool PowerSaveMode { get; private set; }

		#endregion

		private ClockType m_timeFormat;
		private int m_idleMessageTimeout;

		public DatabaseConfiguration(IDataService dataService)
		{
			m_dataService = dataService;

			// GetSystemInfo is called twice; a null result loads the fallback defaults from
			// LoadValues.
			if (dataService.GetSystemInfo() != null)
			{
				LoadValues(dataService.GetSystemInfo());
			}
			else
			{
				LoadValues(null);
			}
		}

		public void LoadValues(ISystemInfo sysInfo)
		{
			// Each assignment below takes the value from sysInfo when present, otherwise its
			// fallback, so a null record yields a complete default set rather than leaving earlier
			// values in place.
			ProgramMemoryThreshhold = (sysInfo != null) ? sysInfo.ProgramMemoryThreshhold : 55;
			DefaultScreenTimeout = GetDefaultScreenTimeout(sysInfo);
			ElevatedUserScreenTimeout = (sysInfo != null) ? sysInfo.ElevatedUserScreenTimeout : ELEVATED_SCREEN_TIMEOUT;
			// A present record chooses 24-hour or 12-hour from Clock24Hour; a null record always
			// gives twelve-hour.
			m_timeFormat = (sysInfo != null) ? ((sysInfo.Clock24Hour) ? ClockType.TwentyFourHour : ClockType.TwelveHour) : ClockType.TwelveHour;
			m_idleMessageTimeout = (sysInfo != null) ? sysInfo.IdleMessageTimeout : IDLE_MESSAGE_TIMEOUT;
			TipsEnabled = (sysInfo != null) ? sysInfo.UseTips : true;
			TransfersEnabled = (sysInfo != null) ? sysInfo.UseTransfers : true;
			AmountDecimals = (sysInfo != null) ? sysInfo.AmountDecimals : 2;
			// Any value outside 0 to 2 becomes 2, so a record with 3 or -1 ends up as 2.
			if (AmountDecimals < 0 || AmountDecimals > 2)
			{
				AmountDecimals = 2;
			}
			// Any nonzero PowerSaveMode counts as enabled, and a null record means disabled.
			PowerSaveMode = (sysInfo != null) && (sysInfo.PowerSaveMode != 0);
		}

		/// <summary>
		/// With a debugger attached the record is ignored and 10000 is used. Otherwise the record
		/// value or 3000 is used, then raised to at least 3000. For example, a record value of 2000
		/// gives 3000, and 5000 stays 5000.
		/// </summary>
		private int GetDefaultScreenTimeout(ISystemInfo sysInfo)
		{
			int result = 0;
			if (Debugger.IsAttached)
			{
				result = DEVELOPER_SCREEN_TIMEOUT; // developer setting
			}
			else
			{
				result = (sysInfo != null) ? sysInfo.DefaultScreenTimeout : DEFAULT_SCREEN_TIMEOUT;
			}

			if (result > DEFAULT_SCREEN_TIMEOUT)
			{
				return result;
			}
			else
			{
				return DEFAULT_SCREEN_TIMEOUT;
			}
		}

		public ClockType TimeFormat
		{
			get { return m_timeFormat; }
		}
	}
}

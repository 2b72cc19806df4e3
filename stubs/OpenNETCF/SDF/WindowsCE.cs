// Stand-in for OpenNETCF.WindowsCE (device clock, time zones, power, memory), written from the callers in this tree.
// The device is this machine: the clock is the machine's UTC clock plus what the code sets, time zones come from
// the device's zone table below, a reset ends the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OpenNETCF.Win32;

namespace OpenNETCF.WindowsCE
{
    public class TimeZoneInformation
    {
        public int Bias { get; set; }
        public int StandardBias { get; set; }
        public int DaylightBias { get; set; }
        public string DisplayName { get; set; }
        public string StandardName { get; set; }
        public string DaylightName { get; set; }
        public SystemTime StandardDate { get; set; }
        public SystemTime DaylightDate { get; set; }

        public TimeZoneInformation()
        {
            StandardDate = new SystemTime();
            DaylightDate = new SystemTime();
        }

        internal TimeZoneInformation Copy()
        {
            return new TimeZoneInformation
            {
                Bias = Bias, StandardBias = StandardBias, DaylightBias = DaylightBias,
                DisplayName = DisplayName, StandardName = StandardName, DaylightName = DaylightName,
                StandardDate = StandardDate.Copy(), DaylightDate = DaylightDate.Copy()
            };
        }

        public override bool Equals(object obj)
        {
            var other = obj as TimeZoneInformation;
            return other != null && other.DisplayName == DisplayName && other.Bias == Bias
                && other.DaylightBias == DaylightBias && other.StandardName == StandardName;
        }

        public override int GetHashCode()
        {
            return Bias;
        }

        // true when local (standard) time t lies in daylight time
        internal bool IsDaylight(DateTime t)
        {
            if (DaylightDate.Month == 0) return false;
            DateTime dst = DaylightDate.When(t.Year), std = StandardDate.When(t.Year);
            return dst < std ? (t >= dst && t < std) : (t >= dst || t < std);
        }
    }

    public class TimeZoneCollection : List<TimeZoneInformation>
    {
        // display, standard name, daylight name, bias (minutes west of UTC), daylight rule
        private static readonly string[] Zones =
        {
            "(GMT-10:00) Hawaii|Hawaiian Standard Time|Hawaiian Daylight Time|600|",
            "(GMT-09:00) Alaska|Alaskan Standard Time|Alaskan Daylight Time|540|US",
            "(GMT-08:00) Pacific Time (US & Canada)|Pacific Standard Time|Pacific Daylight Time|480|US",
            "(GMT-08:00) Tijuana, Baja California|Pacific Standard Time (Mexico)|Pacific Daylight Time (Mexico)|480|US",
            "(GMT-07:00) Arizona|US Mountain Standard Time|US Mountain Daylight Time|420|",
            "(GMT-07:00) Chihuahua, La Paz, Mazatlan|Mountain Standard Time (Mexico)|Mountain Daylight Time (Mexico)|420|",
            "(GMT-07:00) Mountain Time (US & Canada)|Mountain Standard Time|Mountain Daylight Time|420|US",
            "(GMT-06:00) Central America|Central America Standard Time|Central America Daylight Time|360|",
            "(GMT-06:00) Central Time (US & Canada)|Central Standard Time|Central Daylight Time|360|US",
            "(GMT-06:00) Guadalajara, Mexico City, Monterrey|Central Standard Time (Mexico)|Central Daylight Time (Mexico)|360|",
            "(GMT-06:00) Saskatchewan|Canada Central Standard Time|Canada Central Daylight Time|360|",
            "(GMT-05:00) Bogota, Lima, Quito|SA Pacific Standard Time|SA Pacific Daylight Time|300|",
            "(GMT-05:00) Eastern Time (US & Canada)|Eastern Standard Time|Eastern Daylight Time|300|US",
            "(GMT-05:00) Indiana (East)|US Eastern Standard Time|US Eastern Daylight Time|300|US",
            "(GMT-04:00) Atlantic Time (Canada)|Atlantic Standard Time|Atlantic Daylight Time|240|US",
            "(GMT-04:00) Georgetown, La Paz, San Juan|SA Western Standard Time|SA Western Daylight Time|240|",
            "(GMT-03:30) Newfoundland|Newfoundland Standard Time|Newfoundland Daylight Time|210|US",
            "(GMT-03:00) Brasilia|E. South America Standard Time|E. South America Daylight Time|180|",
            "(GMT-03:00) Buenos Aires|Argentina Standard Time|Argentina Daylight Time|180|",
            "(GMT) Coordinated Universal Time|Coordinated Universal Time|Coordinated Universal Time|0|",
            "(GMT) Greenwich Mean Time : Dublin, Edinburgh, Lisbon, London|GMT Standard Time|GMT Daylight Time|0|EU1",
            "(GMT+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna|W. Europe Standard Time|W. Europe Daylight Time|-60|EU2",
            "(GMT+01:00) Brussels, Copenhagen, Madrid, Paris|Romance Standard Time|Romance Daylight Time|-60|EU2",
            "(GMT+02:00) Athens, Bucharest|GTB Standard Time|GTB Daylight Time|-120|EU3",
            "(GMT+05:30) Chennai, Kolkata, Mumbai, New Delhi|India Standard Time|India Daylight Time|-330|",
            "(GMT+08:00) Beijing, Chongqing, Hong Kong, Urumqi|China Standard Time|China Daylight Time|-480|",
            "(GMT+09:00) Osaka, Sapporo, Tokyo|Tokyo Standard Time|Tokyo Daylight Time|-540|",
            "(GMT+10:00) Canberra, Melbourne, Sydney|AUS Eastern Standard Time|AUS Eastern Daylight Time|-600|AU",
        };

        public void Initialize()
        {
            Clear();
            foreach (string z in Zones)
            {
                string[] f = z.Split('|');
                var tzi = new TimeZoneInformation { DisplayName = f[0], StandardName = f[1], DaylightName = f[2], Bias = int.Parse(f[3]) };
                // daylight start / standard start: month, week of month (5 = last), Sunday, local hour
                switch (f[4])
                {
                    case "US": tzi.DaylightDate = SystemTime.Rule(3, 2, 2); tzi.StandardDate = SystemTime.Rule(11, 1, 2); break;
                    case "EU1": tzi.DaylightDate = SystemTime.Rule(3, 5, 1); tzi.StandardDate = SystemTime.Rule(10, 5, 2); break;
                    case "EU2": tzi.DaylightDate = SystemTime.Rule(3, 5, 2); tzi.StandardDate = SystemTime.Rule(10, 5, 3); break;
                    case "EU3": tzi.DaylightDate = SystemTime.Rule(3, 5, 3); tzi.StandardDate = SystemTime.Rule(10, 5, 4); break;
                    case "AU": tzi.DaylightDate = SystemTime.Rule(10, 1, 2); tzi.StandardDate = SystemTime.Rule(4, 1, 3); break;
                }
                if (tzi.DaylightDate.Month != 0) tzi.DaylightBias = -60;
                Add(tzi);
            }
        }
    }

    public enum TimeZoneState
    {
        Unknown = 0,
        Standard = 1,
        Daylight = 2
    }

    public static class DateTimeHelper
    {
        private static readonly object s_sync = new object();
        private static TimeSpan s_clockOffset = TimeSpan.Zero;
        private static TimeZoneInformation s_zone;

        // the device clock (UTC)
        public static DateTime SystemTime
        {
            get { lock (s_sync) return DateTime.SpecifyKind(DateTime.UtcNow + s_clockOffset, DateTimeKind.Utc); }
            // Setting the clock changes only this process's offset from the machine clock, while
            // the Windows call sets the system clock for every process.
            set { lock (s_sync) s_clockOffset = value.ToUniversalTime() - DateTime.UtcNow; }
        }

        public static TimeZoneState GetTimeZoneInformation(ref TimeZoneInformation tzi)
        {
            TimeZoneInformation zone = CurrentZone;
            tzi = zone.Copy();
            if (zone.DaylightDate.Month == 0) return TimeZoneState.Unknown;
            return zone.IsDaylight(SystemTime.AddMinutes(-zone.Bias)) ? TimeZoneState.Daylight : TimeZoneState.Standard;
        }

        public static void SetTimeZoneInformation(TimeZoneInformation tzi)
        {
            // The zone is kept only in this process's memory, while Windows sets the time zone for
            // the whole system.
            lock (s_sync) s_zone = tzi.Copy();
        }

        // the device's local time: its clock in its time zone
        internal static DateTime LocalTime
        {
            get
            {
                TimeZoneInformation zone = CurrentZone;
                DateTime local = SystemTime.AddMinutes(-zone.Bias);
                if (zone.IsDaylight(local)) local = local.AddMinutes(-zone.DaylightBias);
                return DateTime.SpecifyKind(local, DateTimeKind.Unspecified);
            }
        }

        private static TimeZoneInformation CurrentZone
        {
            get
            {
                lock (s_sync)
                {
                    if (s_zone == null)
                    {
                        // at first the device's zone is the one matching this machine's offset
                        var all = new TimeZoneCollection();
                        all.Initialize();
                        int bias = -(int)TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes;
                        bool dst = TimeZoneInfo.Local.SupportsDaylightSavingTime;
                        s_zone = all.FirstOrDefault(z => z.Bias == bias && (z.DaylightDate.Month != 0) == dst)
                            ?? all.First(z => z.Bias == 0);
                    }
                    return s_zone;
                }
            }
        }
    }

    public delegate void DeviceNotification();

    public static class PowerManagement
    {
        // this device's power state does not change
        public static event DeviceNotification PowerStateChange;

        // a reset of the device ends this program
        public static void SoftReset()
        {
            Environment.Exit(0);
        }

        public static void HardReset()
        {
            Environment.Exit(0);
        }
    }

    public static class MemoryManagement
    {
        // percent of physical memory in use
        public static int MemoryLoad
        {
            get
            {
                var info = File.ReadAllLines("/proc/meminfo")
                    .Select(l => l.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    .ToDictionary(f => f[0], f => long.Parse(f[1]));
                long total = info["MemTotal"];
                long available = info.ContainsKey("MemAvailable") ? info["MemAvailable"] : info["MemFree"];
                return (int)((total - available) * 100 / total);
            }
        }

        // percent of the storage (the program's disk) in use
        public static int SystemStorageMemory
        {
            get
            {
                var drive = new DriveInfo(Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory));
                return (int)((drive.TotalSize - drive.TotalFreeSpace) * 100 / drive.TotalSize);
            }
            // Setting does nothing in this stub, while on the device the setter changes how much
            // memory goes to storage.
            set { }
        }
    }

    public static class DeviceManagement
    {
        public static string PlatformName
        {
            // This gives the .NET platform name, such as Unix, while the library reports the
            // device's platform type string.
            get { return Environment.OSVersion.Platform.ToString(); }
        }
    }
}

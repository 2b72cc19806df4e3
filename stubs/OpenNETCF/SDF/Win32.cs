// Stand-in for OpenNETCF.Win32 (window message numbers, SYSTEMTIME), written from the callers in this tree.
using System;

namespace OpenNETCF.Win32
{
    public enum WM
    {
        CHAR = 0x0102,
        LBUTTONDOWN = 0x0201
    }

    // SYSTEMTIME; in a time zone rule Day is the week of the month (5 = last)
    public class SystemTime
    {
        public short Year { get; set; }
        public short Month { get; set; }
        public short DayOfWeek { get; set; }
        public short Day { get; set; }
        public short Hour { get; set; }
        public short Minute { get; set; }
        public short Second { get; set; }
        public short Milliseconds { get; set; }

        internal static SystemTime Rule(int month, int week, int hour)
        {
            return new SystemTime { Month = (short)month, Day = (short)week, Hour = (short)hour };
        }

        internal SystemTime Copy()
        {
            return (SystemTime)MemberwiseClone();
        }

        // the moment this rule names in the given year
        internal DateTime When(int year)
        {
            var first = new DateTime(year, Month, 1);
            var day = first.AddDays(((DayOfWeek - (int)first.DayOfWeek) + 7) % 7 + (Day - 1) * 7);
            while (day.Month != Month) day = day.AddDays(-7);
            return day.AddHours(Hour).AddMinutes(Minute);
        }
    }
}

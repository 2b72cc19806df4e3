/*
 * Supplies stateless extension helpers for Windows Forms timers, string-to-stream conversion and
 * image-to-Base64 conversion. It also formats decimals as plain amounts, money or hours:minutes,
 * and formats DateTime values as times and dates through a caller-supplied format provider. The
 * timer helpers lock on the timer instance, so callers that lock the same timer cannot interleave
 * with a reset.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Resources;
using System.Drawing;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure
{
    public static class Extensions
    {
        public static void Start(this Timer t)
        {
            t.Enabled = true;
        }

        /// <summary>
        /// Turning Enabled off and back on restarts the interval, so the next Tick comes a full
        /// interval from now. It also starts a stopped timer.
        /// </summary>
        public static void Reset(this Timer t)
        {
            lock (t)
            {
                t.Enabled = false;
                t.Enabled = true;
            }
        }

        /// <summary>
        /// This does the same restart as Reset, but a stopped timer stays stopped. The check and
        /// the restart share one lock, so another Reset on this timer cannot run between them.
        /// </summary>
        public static void ResetIfRunning(this Timer t)
        {
            lock (t)
            {
                if (t.Enabled)
                {
                    t.Enabled = false;
                    t.Enabled = true;
                }
            }
        }

        /// <summary>
        /// ASCII encoding turns each non-ASCII character into a single '?' byte, and the new stream
        /// starts at position 0.
        /// </summary>
        public static Stream ToStream(this string s)
        {
            var b = Encoding.ASCII.GetBytes(s);
            return new MemoryStream(b);
        }

        /// <summary>
        /// A null image leaves an empty byte array and so gives an empty string. Any other image is
        /// re-encoded as JPEG first, so the output is JPEG data whatever the source format.
        /// </summary>
        public static string ToBase64String(this Image i)
        {
            byte[] bytes = new byte[0];
            if (i != null)
            {
                using(MemoryStream ms = new MemoryStream())
                {
                    i.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    bytes = ms.ToArray();
                }
            }
            return Convert.ToBase64String(bytes);
        }

        public static string DecimalOutput(this decimal val)
        {
            return val.ToString("0.00");
        }

        /// <summary>
        /// Hours are truncated toward zero and the fraction becomes rounded minutes. For example,
        /// 1.5 gives 1 and 30, so "1:30". For -1.5, hours is -1 and minutes -30; the prefixed sign
        /// makes "--1", which collapses to "-1", and minutes print as an absolute value, giving
        /// "-1:30".
        /// </summary>
        public static string InHoursAndMinutes(this decimal val)
        {
            int hours = (int)val;
            int minutes = Convert.ToInt32(Math.Round((val - hours) * 60));

            string hoursString = string.Format("{0}{1}", val < 0 ? "-" : string.Empty, hours);

            // This collapse is needed because hours already carries its own minus for values of -1
            // or below. Only values between -1 and 0 rely on the added sign: -0.25 gives "-0:15".
            hoursString = hoursString.Replace("--", "-");

            return string.Format("{0}:{1:00}", hoursString, Math.Abs(minutes));
        }

        /// <summary>
        /// N2 uses the current culture's separators with two decimals, while the dollar sign is
        /// fixed. Under an en-US culture, 1234.5 gives "$1,234.50".
        /// </summary>
        public static string FormatMoney(this decimal tip)
        {
            return string.Format("${0}", tip.ToString("N2"));
        }

        /// <summary>
        /// Any clock type other than Clock12Hours gets 24-hour output. '%H' and '%h' drop the
        /// leading zero, so 09:05 shows as "9:05" and 14:05 in 12-hour mode as "2:05 PM", with the
        /// AM/PM text taken from Formatter.
        /// </summary>
        public static string GetTime(this DateTime time, ClockType clockType, bool seconds, System.IFormatProvider Formatter)
        {
            if (clockType != ClockType.Clock12Hours)
            {
                if (seconds)
                {
                    return time.ToString("%H:mm:ss", Formatter);
                }
                else
                {
                    return time.ToString("%H:mm", Formatter);
                }
            }
            else
            {
                if (seconds)
                {
                    return time.ToString("%h:mm:ss tt", Formatter);
                }
                else
                {
                    return time.ToString("%h:mm tt", Formatter);
                }
            }
        }

        public static string GetTime(this DateTime time, ClockType clockType, System.IFormatProvider Formatter)
        {
            return time.GetTime(clockType, false, Formatter);
        }

        public static string GetDateAbbrev(this DateTime date, System.IFormatProvider Formatter)
        {
            // The output is a full weekday name, then an abbreviated month name, then the day
            // number without a leading zero, all in Formatter's language.
            return date.ToString("dddd MMM %d", Formatter);
        }

        public static string GetDateShort(this DateTime date, System.IFormatProvider Formatter)
        {
            // The '/' in the pattern is replaced by Formatter's date separator, so a culture using
            // '.' shows dots instead.
            return date.ToString("MM/dd/yy", Formatter);
        }
    }
}

/*
 * Handles localization and text shaping: setting and reading the current culture, looking up
 * strings by name, fitting text or employee names into a maximum character count, wrapping text to
 * several lines, and formatting dates, times, day names and month names. It also turns values into
 * SQL literal text and converts time zone names between display and stored forms.
 */
using System;
using System.Globalization;
using OpenNETCF.Windows.Forms;

namespace PC600.Infrastructure.Services
{
    public interface IStringService
    {
        void SetCurrentCultureWithOS(string cultureName);
        /// <summary>
        /// Three ways to set the culture: by name, by CultureInfo, or by name together with the
        /// operating system.
        /// </summary>
        void SetCurrentCulture(string cultureName);
        void SetCurrentCulture(CultureInfo culture);
        CultureInfo GetCurrentCulture();
        string GetString(string name);
        /// <summary>
        /// maxChars caps the length of the returned text.
        /// </summary>
        string FormatTextOut(String textValue, int maxChars);
        string FormatEmployeeOut(String firstName, Char middleInitial, string lastName, int maxChars);
        /// <summary>
        /// The longer overload adds a connector and a second piece, both also fitted within
        /// maxChars.
        /// </summary>
        string FormatEmployeeOut(String firstName, Char middleInitial, String lastName, String connector, String pieceTwo, int maxChars);
        string MakeMultiLine(string text, int maxChars);
        string GetStringForSQL(string value);
        /// <summary>
        /// The method name says a zero value is rendered as SQL null; the parameter is also
        /// nullable.
        /// </summary>
        string GetStringForSQLIntNullForZero(int? value);
        string GetStringForSQLBool(bool? value);
        CultureInfo[] GetSystemCultures();
        /// <summary>
        /// Display and store conversions form a pair for moving a time zone name between the UI and
        /// storage.
        /// </summary>
        string TimeZoneNameToDisplay(String TZName);
        string TimeZoneNameToStore(String TZName);
        string Get2DigitDayOfWeek(DateTime temp);
        string GetDayOfWeekString(DayOfWeek day);
        string GetFormattedDate(DateTime date);
        string AMDesignator { get; }
        string PMDesignator { get; }
        string GetAbbreviatedDayOfWeekString(DayOfWeek day);
        string GetMonthName(int month);
        /// <summary>
        /// useAMPM picks between a 12-hour form using the AMDesignator and PMDesignator above and
        /// the alternative.
        /// </summary>
        string GetFormattedTime(DateTime date, bool useAMPM);
        string GetFormattedShortDate(DateTime date);
    }
}

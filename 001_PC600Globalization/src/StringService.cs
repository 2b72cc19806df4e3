using System;
using System.Collections.Generic;
using System.Text;
using PC600.Infrastructure.Services;
using System.Globalization;
using System.Resources;
using OpenNETCF.IoC;
using OpenNETCF.Globalization;
using System.Runtime.InteropServices;
using PC600.Globalization.Properties;

namespace PC600.Globalization
{
    public class StringService : IStringService
    {
        const int EnglishLocale = 1033;
        const int FrenchLocale  = 3048;
        const int SpanishLocale = 2058;

        const int MAX_TZ_LENGTH = 15;
        const string ELLIPSIS = "...";

        [DllImport("coredll", SetLastError = true)]
        public static extern bool SetUserDefaultUILanguage(int Locale);

        [DllImport("coredll", SetLastError = true)]
        public static extern bool SetUserDefaultLCID(int Locale);

        static CultureInfo m_culture;
        private static CultureInfo[] m_supportedCultures = null;

        private static CultureInfo s_systemCulture;
        public static CultureInfo SystemCulture
        {
            get { return s_systemCulture; }
            set
            {
                s_systemCulture = value;
            }
        }

        [EventPublication("event:CultureChanged")]
        public event EventHandler CultureChanged;
        private static ResourceManager m_resourceManager;

        public StringService()
        {
            // m_culture and m_resourceManager are static, so every new StringService resets the
            // culture for all instances to en-us.
            m_culture = new CultureInfo("en-us");
            SystemCulture = m_culture;          

            // m_culture is already en-us here, so this call returns early and raises no event.
            SetCurrentCulture(m_culture);

            m_resourceManager = new ResourceManager(typeof(Resources));
            m_resourceManager.IgnoreCase = true;
        }

        public void SetCurrentCulture(string cultureName) 
        { 
            SetCurrentCulture(new CultureInfo(cultureName));
        }

        public void SetCurrentCulture(CultureInfo culture)
        {
            //Let's not do anything if our input is the same as our current language
            if (culture.Equals(this.GetCurrentCulture()))
            {
                return;
            }

            m_culture = culture; 
            if (CultureChanged != null)
            {
                CultureChanged(null, null);
            }
        }

        public void SetCurrentCultureWithOS(string culture)
        { 
        }

        public CultureInfo GetCurrentCulture() 
        {
            return m_culture;
        }
        
        public string GetString(string name) 
        {
            string resStr = string.Empty;
            try
            {
                // A missing resource can come back as null; an exception leaves the result as an
                // empty string.
                resStr = m_resourceManager.GetString(name, GetCurrentCulture());
                }
            catch (Exception)
                {
            }

            return resStr;
        }

        public string FormatTextOut(string textValue, int maxChars)
        {
            string outputText = string.Empty;
            string ellipsis = " ...";
            // Text no longer than maxChars is returned as is. Longer text is cut to maxChars plus
            // " ...", so the result can reach maxChars + 4 characters. Text longer than maxChars
            // but no longer than four characters gives an empty string.
            if (textValue.Length <= maxChars)
                outputText = textValue;
            else if (textValue.Length > ellipsis.Length)
                outputText = textValue.Substring(0, maxChars) + ellipsis; 

            return outputText;
        }

        //returns pattern:  Last, First M.
        public string FormatEmployeeOut(string firstName, char middleInitial, string lastName, int maxChars)
        {
            return FormatEmployeeOut(firstName, middleInitial, lastName, string.Empty, string.Empty, maxChars);
        }

        //returns pattern:  Last, First M. connector pieceTwo
        public string FormatEmployeeOut(string firstName, char middleInitial, string lastName, string connector, string pieceTwo, int maxChars)
        {
            // '\0' means no middle initial; otherwise it becomes " M.".
            string middleInitialWdotAndSpace = (middleInitial == '\0') ? string.Empty : " " + middleInitial + ".";
            string buildoutName = string.Empty;

            ////////////////////////////////////////////////////////
            // First clean things up with our first data type
            if (firstName.Equals(lastName) && middleInitial == '\0') //Handle the case where we have one name.  B64 DE5860
            {
                buildoutName = firstName + connector + pieceTwo;
                if (buildoutName.Length > maxChars) //If even our single word doesn't fit, just do it.  DE5860
                {
                    // The last space in the whole string is used, not the last one before
                    // maxChars; when it lies past maxChars the cut falls back to exactly maxChars.
                    int lastSpaceBeforeMax = buildoutName.LastIndexOf(' ');
                    buildoutName = buildoutName.Substring(0,
                        (lastSpaceBeforeMax > maxChars || lastSpaceBeforeMax == -1) ? maxChars : lastSpaceBeforeMax);
                }
            }
            else
                buildoutName = lastName + ", " + firstName + middleInitialWdotAndSpace + connector + pieceTwo;

            ////////////////////////////////////////////////////////
            // Next, format our truncated output to our pattern  - e.g "Last, First M"
            string outName = string.Empty;
            if (buildoutName.Length <= maxChars)
                outName = buildoutName;
            else if (!string.IsNullOrEmpty(firstName) && !string.IsNullOrEmpty(lastName) && lastName.Length + 2 <= maxChars)//last minute add, if to show [Last, F.]
                outName = lastName + ", " + firstName[0] + ".";
            else
            {
                string endName = string.IsNullOrEmpty(firstName) ? string.Empty : ", " + firstName.Substring(0, 1) + ".";
                // A last name too long for the "Last, F." form is cut so that it, "..", and ", F."
                // fill exactly maxChars. Example: maxChars 10 keeps 10 - 4 - 2 = 4 letters:
                // "Abcd.., F.". An empty firstName drops ", F."; a maxChars too small keeps no letters.
                outName = lastName.Substring(0, Math.Min(lastName.Length, Math.Max(0, maxChars - endName.Length - "..".Length))) + ".." + endName;
            }
            return outName;
        }

        public string GetAbbreviatedDayOfWeekString(DayOfWeek day)
        {
            return GetCurrentCulture().DateTimeFormat.GetAbbreviatedDayName(day);
        }   

        public string GetMonthName(int month)
        {
            return GetCurrentCulture().DateTimeFormat.GetMonthName(month);
        }

        public string GetDayOfWeekString(DayOfWeek day)
        {
            return GetCurrentCulture().DateTimeFormat.GetDayName(day);
        }

        public string GetFormattedDate(DateTime date)
        {
            return date.ToString("M", GetCurrentCulture());
        }

        public string GetFormattedShortDate(DateTime date)
        {
            return date.ToString("d", GetCurrentCulture());
        }

        public string GetFormattedTime(DateTime date, bool useAMPM)
        {
            if (useAMPM)
                return date.ToString("h:mm tt", GetCurrentCulture());
            else
                return date.ToString("HH:mm", GetCurrentCulture());
        }

        public string AMDesignator
        {
            get { return GetCurrentCulture().DateTimeFormat.AMDesignator;}
        }

        public string PMDesignator
        {
            get { return GetCurrentCulture().DateTimeFormat.PMDesignator; }
        }

        public string FormatMoney(decimal tip)
        {
            // "N2" uses the thread's current culture, not the culture this service holds.
            return tip.ToString("N2");
        }
        
        /// <summary>
        /// Gets the string representation for sql (" = 'value' or " IS NULL" if value is null)
        /// </summary>
        /// <param name="value">string or null value</param>
        /// <returns>string representation of a sql find filed value</returns>
        public string GetStringForSQL(string value)
        {
            string ret = value;
            if (value == null)
            {
                ret = " IS NULL";
            }
            else
            {
                // Single quotes are doubled so the value stays inside one SQL string literal.
                // Example: O'Neil becomes " = 'O''Neil'".
                ret = " = '" + value.Replace("'", "''") + "'";
            }

            return ret;
        }

        /// <summary>
        /// Gets the string representation for sql (" = 'value' or " IS NULL" if value is null)
        /// </summary>
        /// <param name="value">nullable int value</param>
        /// <returns>string representation of a sql find filed value</returns>
        public string GetStringForSQLIntNullForZero(int? value)
        {
            string ret = string.Empty;
            // Zero is treated as a missing value and matches NULL, not 0.
            if (value == null || value == 0)
            {
                ret = " IS NULL";
            }
            else
            {
                ret = " = '" + value + "'";
            }

            return ret;
        }

        /// <summary>
        /// Gets the string representation for sql (" = 'value' or " IS NULL" if value is null)
        /// </summary>
        /// <param name="value">nullable bool value</param>
        /// <returns>string representation of a sql find filed value</returns>
        public string GetStringForSQLBool(bool? value)
        {
            string ret = string.Empty;
            if (value == null)
            {
                ret = " IS NULL";
            }
            else
            {
                // true becomes '1' and false becomes '0'.
                ret = " = '" + Convert.ToInt32(value) + "'";
            }

            return ret;
        }

        /// <summary>
        /// use to display string in multiline in a label control. Make sure you set the auowWordwrap to true in the control :)
        /// </summary>
        /// <param name="text">text to display</param>
        /// <param name="maxChars">max chars before wordwrap</param>
        /// <returns>string with \r\n inserted in it to force word wrappin in a control</returns>
        public string MakeMultiLine(string text, int maxChars)
        {
            //for any situation, like if the control isnt wordWrap, just display the text anyway
            StringBuilder multilineText = new StringBuilder(); //basically a string
            int sentenceIndex = 0;

            try
            {
                if (text.Length <= maxChars) //overall fits on one line, pretty sweet
                {
                    multilineText.Append(text);
                }
                else if (text.IndexOf(' ') >= maxChars || text.LastIndexOf(' ') == -1) //if the first space is farther than maxchars, no spaces for us and we just append
                {
                    multilineText.Append(text.Substring(0, maxChars)); 
                }
                else
                {
                    while (sentenceIndex < text.Length)
                    {
                        // Once what is left is no longer than maxChars, it is appended trimmed
                        // with no trailing line break, and adding maxChars ends the loop.
                        if (sentenceIndex + maxChars > text.Length - 1) //if what's left fits on a line, just do it
                        {
                            multilineText.Append(text.Substring(sentenceIndex,
                                    text.Length - sentenceIndex).Trim()); //append the rest of the sentence

                            sentenceIndex += maxChars;
                        }
                        else if (text.Substring(sentenceIndex).IndexOf(' ') >= maxChars) //if there are no spaces in the basic max chars, just do it
                        {
                            if (text.Substring(sentenceIndex).Length > maxChars)
                            {
                                multilineText.Append(text.Substring(sentenceIndex,
                                    maxChars) + "\r\n");

                                // The line is cut at maxChars, but the index jumps to just past
                                // the next space, so the characters between the cut and that space
                                // are not shown.
                                sentenceIndex += text.Substring(sentenceIndex).IndexOf(' ') + 1;
                            }
                        }
                        else if (text.Substring(sentenceIndex).LastIndexOf(' ') == -1)
                        {
                            if (text.Substring(sentenceIndex).LastIndexOf(' ') > maxChars)
                            {
                                multilineText.Append(text.Substring(sentenceIndex,
                                        text.Length - sentenceIndex).Trim());

                                sentenceIndex += maxChars;
                            }
                            else
                            {
                                multilineText.Append(text.Substring(sentenceIndex));
                                sentenceIndex += text.Substring(sentenceIndex).Length; //breaks
                            }
                        }
                        else
                        {
                            // Scans back from sentenceIndex + maxChars to the nearest space or
                            // newline; the earlier branch guarantees that index is inside the
                            // text. The break sits at that character, which is consumed and not
                            // printed. Example: "aaa bbb ccc" with maxChars 5 breaks at index 3,
                            // giving "aaa", then "bbb ccc" continues from index 4.
                            for (int i = sentenceIndex + maxChars; i >= sentenceIndex; i--) //start at the last index and work backwards, appending the first word we hit
                            {
                                if (text[i] == ' ' || text[i] == '\n') //if it's a space or newline, wordwrap for us to the last newline
                                {
                                    multilineText.Append(text.Substring(sentenceIndex,
                                    i - sentenceIndex
                                        ).Trim()); //append the rest of the sentence 

                                    sentenceIndex += 1 + i - sentenceIndex;
                                    break;
                                }
                            }

                            multilineText.Append("\r\n");
                        }
                    }
                }
            }
            catch
            {
                // Any exception while wrapping replaces all output with this fixed text instead of
                // passing the error on.
                multilineText = new StringBuilder("Cannot Display");
            }
            return multilineText.ToString();
        }

        public CultureInfo[] GetSystemCultures()
        {
            // The culture list is built on the first call and kept for the life of the process.
            if (m_supportedCultures == null)
            {
               m_supportedCultures = CultureInfoHelper.GetCultures();               
            }

            return m_supportedCultures;
        }

        public string TimeZoneNameToStore(string TZName)
        {
            string ret = string.Empty;
            try
            {
                int firstSpace = TZName.IndexOf(' ', 0);
                int secondSpace = firstSpace > -1 ? TZName.IndexOf(' ', firstSpace + 1) : -1;
                int thirdSpace = secondSpace > -1 ? TZName.IndexOf(' ', secondSpace + 1) : -1;

                // Three or more spaces and no comma: keeps the text before the third space, which
                // is the first three words.
                if (firstSpace != -1 && secondSpace != -1 && thirdSpace != -1
                    && !TZName.Contains(","))	//Pacific Standard Time (Norway), to series, Rosyth
                {
                    ret = TZName.Substring(0, thirdSpace);
                }	//Eastern Standard Time (PEI), Pacific Daylight Time (USA), Pacific Standard Time (Brithish) series format
                else if (firstSpace != -1 && secondSpace != -1 && thirdSpace == -1
                    && !TZName.Contains(","))	//native format, Pacific Standard Time 
                {
                    ret = TZName;
                }
                else if (firstSpace != -1 && secondSpace != -1)	// Pacific Daylight Time (USA), Pacific Daylight Time (Mexico), Pacific Standard Time USA), Pacific Standard Time (Mexico) 
                {
                    ret = TZName.Substring(0, secondSpace);

                    if (ret[ret.Length - 1] == ',')
                    {
                        ret = ret.Remove(ret.Length - 1, 1); // remove the last character it is a ,
                    }
                }
                else
                {
                    ret = TZName;
                }
            }
            catch
            {
                if (TZName.Length > MAX_TZ_LENGTH)
                {
                    ret = TZName.Substring(0, MAX_TZ_LENGTH - ELLIPSIS.Length) + ELLIPSIS;
                }
                else
                {
                    ret = TZName;
                }
            }

            return ret;
        }

        public string TimeZoneNameToDisplay(string TZName)
        {
            string ret = string.Empty;
            //make sure what we have is a name that we can save to db also
            TZName = TimeZoneNameToStore(TZName);

            if (!string.IsNullOrEmpty(TZName))
            {
                // The text after ") " is shown, cut to MAX_TZ_LENGTH characters, with ELLIPSIS
                // taking the last three. Example: 15 - 3 = 12 characters plus "...".
                int start = TZName.IndexOf(")");

                if (start != -1 && TZName.Length > start + 2)
                {
                    ret = TZName.Substring(start + 2);
                    if (ret.Length > MAX_TZ_LENGTH)
                    {
                        ret = ret.Substring(0, MAX_TZ_LENGTH - ELLIPSIS.Length) + ELLIPSIS;
                    }
                }
                else
                {
                    ret = TZName;
                }
            }

            // " Time" is removed after truncation, so shown names can be shorter than
            // MAX_TZ_LENGTH.
            return ret.Replace(" Time", string.Empty);
        }
        
        /// <summary>
        /// Returns a 2-character day of the week string for our UI
        /// i.e. SU, MO, TU, WE, TH, FR, SA, etc.
        /// </summary>
        /// <param name="temp"></param>
        /// <returns></returns>
        public string Get2DigitDayOfWeek(DateTime temp)
        {
            // Takes the first two characters of the upper-cased abbreviated day name in the
            // current culture.
            return temp.ToString("ddd", GetCurrentCulture()).ToUpper().Substring(0,2);//handle the cal region
        }
    }
}

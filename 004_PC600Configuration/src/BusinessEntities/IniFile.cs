/*
 * Parses a simple INI file into a two-level map of section, then key, then value, and reads
 * boolean entries from it. The constructor does all reading. Any exception stops parsing quietly
 * and keeps the sections read so far. Get looks values up through GetField and returns the
 * caller's default whenever a value is missing or not numeric.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace PC600.Configuration.BusinessEntities
{
    public class IniFile
    {
        /// <summary>
        /// Section names and keys are case-sensitive dictionary keys.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> Table = 
            new Dictionary<string, Dictionary<string, string>>();

        public IniFile(string inFile)
        {
            try
            {
                FileInfo fi = new FileInfo(inFile);
                using (FileStream fs = fi.OpenRead())
                using (StreamReader sr = new StreamReader(fs))
                {

                string line = string.Empty;
                string key = string.Empty;

                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine().Trim();

                    if (string.IsNullOrEmpty(line)) continue;

                    // A line with '=' counts as a setting before any bracket check, and settings
                    // that come before the first section header are skipped.
                    if (line.Contains("="))
                    {
                        if (string.IsNullOrEmpty(key)) continue;

                        // Only the text between the first and second '=' becomes the value, so
                        // "a=b=c" stores "b". Neither side is trimmed.
                        string[] setting = line.Split('=');
                        // A repeated key or section throws, which ends parsing at that line.
                        Table[key].Add(setting[0], setting[1]);
                    }
                    else if (line.Contains("[") && line.Contains("]"))
                    {
                        key = line.Trim(new char[] { '[', ']' });
                        Table.Add(key, new Dictionary<string, string>());
                    }
                }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The value must be an integer: "0" gives false, and "1" or "5" give true. Text such as
        /// "true" fails Convert.ToInt32, so defaultValue is returned.
        /// </summary>
        public bool Get(string key, string value, bool defaultValue)
        {
            bool result = defaultValue;
            try
            {
                string field = GetField(key, value);
                if (field != null)
                {
                    result = Convert.ToBoolean(Convert.ToInt32(field));
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        private string GetField(string key, string value)
        {
            string result = null;
            if (Table.ContainsKey(key) && Table[key].ContainsKey(value))
            {
                result = Table[key][value];
            }
            return result;
        }
    }
}

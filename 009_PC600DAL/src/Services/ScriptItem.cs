/*
 * Holds a resource script together with a version taken from its resource name, and sorts such
 * items by that version.
 */
using System;


namespace PC600.DAL.Services
{
    public class ScriptItem : IComparable
    {
        public string Script
        {
            get;
            private set;
        }
        
        public Version Version
        {
            get;
            private set;
        }

        /// <summary>
        /// The name must split on underscores into exactly five parts, and parts two to five form
        /// the version, so Update_1_2_0_5 gives 1.2.0.5. Any other part count throws, and a
        /// non-numeric part makes the Version constructor throw.
        /// </summary>
        public ScriptItem(string inResourceName, string inResourceScript)
        {
            string[] splitString = inResourceName.Split('_');
            if (splitString.Length == 5)
            {
                string strVersion = string.Format("{0}.{1}.{2}.{3}", splitString[1], splitString[2], splitString[3], splitString[4]);
                Version = new Version(strVersion);
                Script = inResourceScript;
            }
            else
            {
                throw new Exception(string.Format("Invalid Resource Script Version: {0}", inResourceName));
            }
        }

        #region IComparable Members

        /// <summary>
        /// Compares by Version only; null or any object that is not a ScriptItem gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            int iResult = 0;

            if (null != obj && obj is ScriptItem)
            {
                ScriptItem scriptItem = (ScriptItem)obj;
                iResult = this.Version.CompareTo(scriptItem.Version);
            }

            return iResult;
        }

        #endregion
    }
}

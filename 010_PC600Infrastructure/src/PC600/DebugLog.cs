using System.IO;
using System.Diagnostics;

namespace PC600
{
    /// <summary>
    /// This class allows us to write to a text file for debugging purposes.
    /// This class only works when in Debug mode.  When in Release mode, no lines
    /// will be compiled for the text.
    /// </summary>
    public static class DebugLog
    {
        private const string m_filename = "\\FlashDisk\\dbg.txt";

        /// <summary>
        /// Calls to these methods are removed at call sites compiled without the DEBUG symbol.
        /// </summary>
        [Conditional("DEBUG")]
        private static void TruncateLog()
        {
            if (File.Exists(m_filename))
            {
                File.Delete(m_filename);
            }
        }

        [Conditional("DEBUG")]
        private static void CreateLog()
        {
            if (!File.Exists(m_filename))
            {
                // CreateText returns an open writer, which is closed at once to release the file.
                File.CreateText(m_filename).Close();
            }
        }

        [Conditional("DEBUG")]
        public static void WriteLine(string text)
        {
            // Every I/O error is swallowed, so logging never throws to the caller.
            try
            {
	            using (var sw = File.AppendText(m_filename))
	            {
	                sw.WriteLine(text);
	            }
            }
            catch
            { }
        }
    }
}

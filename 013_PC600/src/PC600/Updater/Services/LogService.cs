/*
 * LogService writes a plain-text log to a single file. The constructor deletes any existing file
 * and creates an empty one, so every instance starts a fresh log. WriteLine then appends one line
 * per call, opening and closing the file each time.
 */
using System.IO;

using PC600.Updater.Interfaces;

namespace PC600.Updater.Services
{
    public class LogService : ILogService
    {
        string m_filename;

        public LogService(string logFileName)
        {
            m_filename = logFileName;
            TruncateLog();
            CreateLog();
        }


        /// <summary>
        /// If this is called after construction it removes the file. A later WriteLine recreates
        /// it, because File.AppendText creates a missing file.
        /// </summary>
        public void TruncateLog()
        {
            if (File.Exists(m_filename))
            {
                File.Delete(m_filename);
            }
        }

        private void CreateLog()
        {
            if (!File.Exists(m_filename))
            {
                File.CreateText(m_filename).Close ();
            }

        }


        /// <summary>
        /// Any exception while appending is swallowed, so a failed write loses that line without
        /// reaching the caller.
        /// </summary>
        public void WriteLine(string text)
        {
            try
            {
                using (var sw = File.AppendText(m_filename))
                {
                    sw.WriteLine(text);
                }
            }
            catch
            {
            }
        }

    }
}

// Stand-in for OpenNETCF.Threading (named events, named mutex, Thread2), written from the callers in this tree.
// A named event must reach other processes (the updater signals the shell's PC600_SHUTDOWN_EVENT): on this
// machine a set event is a file /tmp/OpenNETCF.Threading/<name> that any process can create and a waiter consumes.
using System;
using System.IO;
using System.Threading;

namespace OpenNETCF.Threading
{
    public enum EventResetMode
    {
        AutoReset = 0
    }

    public class EventWaitHandle : IDisposable
    {
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "OpenNETCF.Threading");
        private readonly string m_file;

        public EventWaitHandle(bool initialState, EventResetMode mode, string name)
        {
            Directory.CreateDirectory(Folder);
            m_file = Path.Combine(Folder, name);
            if (initialState) Set();
        }

        public bool Set()
        {
            File.WriteAllText(m_file, string.Empty);
            return true;
        }

        public bool Reset()
        {
            File.Delete(m_file);
            return true;
        }

        public bool WaitOne(int millisecondsTimeout, bool exitContext)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(millisecondsTimeout);
            while (true)
            {
                if (File.Exists(m_file))
                {
                    // an auto-reset event releases one waiter: the one whose rename succeeds
                    string taken = m_file + "." + Guid.NewGuid().ToString("N");
                    try
                    {
                        File.Move(m_file, taken);
                        File.Delete(taken);
                        return true;
                    }
                    catch (IOException) { }
                }
                if (millisecondsTimeout >= 0 && DateTime.UtcNow >= end) return false;
                // Because this stub polls every 20 milliseconds, a waiter can wake up to that long
                // after Set, while a Windows event releases its waiter at once.
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Closing does nothing here, so the file of a set event outlives every handle, while a
        /// Windows event object is destroyed with its signal when its last handle closes.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    public class NamedMutex : IDisposable
    {
        private readonly Mutex m_mutex;
        private bool m_owned;

        public NamedMutex(bool initiallyOwned, string name)
        {
            m_mutex = new Mutex(initiallyOwned, name, out m_owned);
        }

        public NamedMutex(bool initiallyOwned, string name, out bool createdNew)
        {
            m_mutex = new Mutex(initiallyOwned, name, out createdNew);
            m_owned = initiallyOwned && createdNew;
        }

        public void Close()
        {
            if (m_owned) m_mutex.ReleaseMutex();
            m_owned = false;
            m_mutex.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class Thread2
    {
        private readonly Thread m_thread;

        public Thread2(ThreadStart start)
        {
            m_thread = new Thread(start);
        }

        public bool IsBackground
        {
            get { return m_thread.IsBackground; }
            set { m_thread.IsBackground = value; }
        }

        public void Start()
        {
            m_thread.Start();
        }

        public static void Sleep(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }
    }
}

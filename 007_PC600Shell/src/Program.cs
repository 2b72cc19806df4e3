/*
 * Starts the shell application. A named mutex stops a second instance from running, then the
 * device is set up (logger, TrueType fonts in the program folder, a font smoothing call, the
 * screen-tap sound setting) and a drawing service is registered before MainForm runs.
 * OnApplicationRun installs the idle, backlight and badge-simulator message filters and the screen
 * idle presenter. It also starts a background thread that ends the message loop when a named
 * shutdown event is signalled. Unhandled exceptions are written to a file on flash, and then the
 * device is soft-reset.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;

using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using OpenNETCF.Windows;
using OpenNETCF.Windows.Forms;
using OpenNETCF.Threading;

using System.IO;
using NETLogger;

using PC600.Shell.Simulators;
using PC600.Shell.Services;
using PC600.Infrastructure.Services;

namespace PC600.Shell
{
    public class Program : SmartClientApplication<MainForm>
    {
        #region Native methods

        const uint SPI_SETFONTSMOOTHING = 75;
        const uint SPI_UPDATEINI = 1;
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni);
        [DllImport("coredll.dll")]
        static extern int AddFontResource(string lpszFilename);
        #endregion

        // names param of audio ctlpanel app for tap sound
        private const string SCREEN_TAP = @"ControlPanel\Volume";
        // name of reg key for tap sound
        private const string SCREEN = "Screen";

        [MTAThread]
        static void Main()
        {
            // stop the app from running multiple instances
            bool createdNew;
            // The mutex is requested as owned; createdNew is false when another instance already
            // holds the name, and this instance closes its handle and exits.
            NamedMutex mutex = new NamedMutex(true, "PC600_RUNNING_MUTEX", out createdNew);
            if (!createdNew)
            {
                mutex.Close();
                return;
            }
            NetLogger.Instance.Init(5050);
            
            LoadLocalFonts();
            SetClearType();
            MakeScreenTapsSilent();

            RootWorkItem.Services.AddNew<DrawingService, IDrawingService>();

            new Program().Start();

            // Reached only after Start returns, so the mutex is held for the whole life of the
            // application.
            mutex.Close();
        }

        static void SetClearType()
        {
            int val = 0;
            // Passes zero through pvParam, and SPI_UPDATEINI as fWinIni writes the setting to the
            // user profile; the return value is ignored.
            SystemParametersInfo(SPI_SETFONTSMOOTHING, SPI_UPDATEINI, ref val, SPI_UPDATEINI);
        }
        static void LoadLocalFonts()
        {
            // find the path from where this module is running
            string path = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);

            // load every TTF in that folder
            foreach (var fontFile in Directory.GetFiles(path, "*.ttf"))
            {
                // AddFontResource's result is ignored, so a font that fails to load is skipped
                // without notice.
                AddFontResource(fontFile);
            }
        }

        static void MakeScreenTapsSilent()
        {
            //disable the tap noise (can't find a uiaction to do this, so hack it w/registry)
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SCREEN_TAP, true))
            {
                // If the key is missing, the tap sound setting is left unchanged.
                if (key != null)
                {
                    key.SetValue(SCREEN, 0x00010000);
                    key.Flush();
                }
            }
        }
        
        public override void OnUnhandledException(Exception ex)
        {
            // CreateText overwrites any earlier file, so only the latest unhandled exception is
            // kept.
            using (StreamWriter sw = File.CreateText(@"\FlashDisk\uhexception.txt"))
            {
                sw.NewLine = "\r\n"; // as on the device: the DAL module reads the time up to "\r\n" on the next start
                DateTime time = DateTime.Now;
                // Falls back to DateTime.Now if the time service is absent or throws.
                try
                {
                    ITimeService ts = RootWorkItem.Services.Get<ITimeService>();
                    if (ts != null)
                        time = ts.CurrentTime;
                }
                catch
                { }

                // The time is written first, with its own line ending, ahead of the type name,
                // message and stack trace.
                sw.WriteLine(time.ToString("MM/dd/yyyy HH:mm:ss"));
                sw.WriteLine(ex.GetType().Name);
                sw.WriteLine(ex.Message);
                sw.WriteLine(ex.StackTrace);
                sw.Flush();
                sw.Close();
            }

            // Waits 100 ms after the file is closed before going on to the reset.
            Thread2.Sleep(100);

            if (Debugger.IsAttached)
                Debugger.Break();

            OpenNETCF.WindowsCE.PowerManagement.SoftReset();
        }

        public override void OnApplicationRun(Form form)
        {
            // create a SystemIdleFilter for system activity monitoring
            SystemIdleFilter idleFilter = RootWorkItem.Services.AddNew<SystemIdleFilter>();
            // The idle filter is registered as a service and the backlight filter as an item; each
            // also sees messages as a message filter.
            Application2.AddMessageFilter(idleFilter);

            BacklightIdleFilter backlightFilter = RootWorkItem.Items.AddNew<BacklightIdleFilter>();
            Application2.AddMessageFilter(backlightFilter);

            // hook up the simulator already
            ProxBadgeSimulator pbs = RootWorkItem.Services.AddNew<ProxBadgeSimulator>();
            // The badge simulator is a service as well as a message filter, so it reads input
            // messages from the running application.
            Application2.AddMessageFilter(pbs);

            RootWorkItem.Services.AddNew<ScreenIdlePresenter>();

            var waitThread = new Thread2(WaitForShutdownEventProc);
            // A background thread, so it does not keep the process alive after the form closes.
            waitThread.IsBackground = true;
            waitThread.Start();

            // Blocks until the form closes or Application2.Exit is called; services and items are
            // cleared only after that.
            Application2.Run(form);

            RootWorkItem.Services.Clear();
            RootWorkItem.Items.Clear();
        }

        private void WaitForShutdownEventProc()
        {
            // The named, auto-reset event can be signalled by another process; the loop polls
            // every 500 ms until it is set.
            EventWaitHandle ewh = new EventWaitHandle(false, EventResetMode.AutoReset, "PC600_SHUTDOWN_EVENT");

            // wait for our shutdown event to tell us to kill the app
            while (!ewh.WaitOne(500, false)) { }

            Application2.Exit();
        }

        public override void OnModuleLoadComplete(string moduleName)
        {
        }
    }
}

extern alias updateserver;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenNETCF.IoC;
using OpenNETCF.Net.NetworkInformation;
using OpenNETCF.Schedule;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell;
using PC600.Tests.Shell;
using Xunit;

namespace PC600.Tests.Admin
{
    // The admin jobs through AdminMenuPresenter as MainForm registers it, on the real program path:
    // modules from ProfileCatalog.xml, MainForm, a fresh \FlashDisk\PC600.sdf; the device stand-in beside the tests.
    public class AdminJobsTests : IDisposable
    {
        Form m_form;
        IAdminMenuPresenter Admin;
        IDataService Data;

        public AdminJobsTests()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScheduleEvents.xml")); // the scheduler's events
            Start(true);
        }

        void Start(bool newDatabase)
        {
            m_form = ShellStart.Start(newDatabase);
            Admin = RootWorkItem.Services.Get<IAdminMenuPresenter>();
            Data = RootWorkItem.Services.Get<IDataService>();
        }

        // as the program does once its form has closed
        public void Dispose()
        {
            var schedule = RootWorkItem.Services.Get<IScheduleService>() as IDisposable;
            if (schedule != null) schedule.Dispose();
            m_form.Close();
            RootWorkItem.Services.Clear();
            RootWorkItem.Items.Clear();
        }

        internal static int RelayPulses()
        {
            return File.Exists("device.log") ? File.ReadAllLines("device.log").Count(l => l.EndsWith("relay on")) : 0;
        }

        static string Run(string program, string args)
        {
            using (var run = Process.Start(new ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = run.StandardOutput.ReadToEnd();
                run.WaitForExit();
                return output;
            }
        }

        // once the pixel at x,y has the colour of the view the taps are for, the taps (xdotool)
        static void Tap(int x, int y, string colour, string taps)
        {
            for (int i = 0; i < 120 && !Run("import", "-window root -crop 1x1+" + x + "+" + y + " -depth 8 txt:-").Contains(colour); i++) Thread.Sleep(500);
            Run("xdotool", taps);
        }

        MessageFormParameters Message()
        {
            Assert.IsType<MessageView>(RootWorkItem.Services.Get<IStateService>().CurrentView);
            return RootWorkItem.Services.Get<IEmployeeAdminPresenter>().MessageOptions;
        }

        [Fact]
        public void StaticIPIsSetAndAnInvalidOneRefused()
        {
            var nic = Admin.UpdateNIC();
            try
            {
                Assert.True(Admin.SetNetworkInfo(nic, new NetworkInformation { bDHCP = false, ip = IPAddress.Parse("10.20.30.40"), subnet = IPAddress.Parse("255.255.0.0"), gateway = IPAddress.Parse("10.20.0.1") }));
                var read = Admin.GetNetworkInfo(nic);
                Assert.False(read.bDHCP);
                Assert.Equal("10.20.30.40", read.ip.ToString());
                Assert.Equal("10.20.0.1", read.gateway.ToString());

                // AdminNetworkSetupIPView's keys 9 9 9 . 1, then its OK: no IPv4 address
                Admin.RequestNetworkSetupIPView();
                var ipView = Assert.IsType<AdminNetworkSetupIPView>(RootWorkItem.Services.Get<IStateService>().CurrentView);
                foreach (string key in new[] { "digit9", "digit9", "digit9", "digitPeriod", "digit1" })
                    Touch.Down(ipView.Controls[key]);
                Touch.Click(ipView.Controls["btnOK"]);
                Assert.Equal(RootWorkItem.Services.Get<IStringService>().GetString("InvalidEntryFormat"), Message().MessageFormTopText);
            }
            finally
            {
                Admin.SetNetworkInfo(nic, new NetworkInformation { bDHCP = true });
            }
        }

        [Fact]
        public void WiFiConnectWithWPAPasscode()
        {
            // a secured network from the adapter's scan (as WiFiView lists them) that the adapter has not joined; the scan
            // decides an access point's joining right after adding it, so the last one found yet is left out
            var wifi = RootWorkItem.Services.Get<IWiFiService>();
            wifi.StartScanning();
            IAccessPoint ap = null;
            for (int i = 0; i < 100 && ap == null; i++, Thread.Sleep(50))
            {
                var found = wifi.KnownAPs;
                ap = found.Take(found.Length - 1).FirstOrDefault(a => a.Privacy != WEPStatus.WEPDisabled && a.Name != wifi.AssociatedAP);
            }

            Admin.RequestWiFiConnection(ap, null);
            Assert.IsType<WiFiPasscodeView>(RootWorkItem.Services.Get<IStateService>().CurrentView);

            Admin.RequestWiFiConnection(null, "secret123");
            // the adapter takes the passcode, but the network does not show up as joined
            Assert.Equal("Unsuccessful wireless: " + ap.Name, Message().MessageFormTopText.Replace("\r\n", " ").Replace("\n", " "));
        }

        [Fact]
        public void TwentyFourHourAndTimeZoneAreSaved()
        {
            Admin.ClockType = ClockType.TwentyFourHour;
            Admin.SetTimeZone("Central");
            // SysInfo saves are gathered for 5 s (DataMux) before they reach the database
            var info = Data.GetSystemInfo(true);
            for (int i = 0; i < 100 && !info.TimeZone.Contains("Central"); i++, Thread.Sleep(100)) info = Data.GetSystemInfo(true);
            Assert.True(info.Clock24Hour);
            Assert.Contains("Central", info.TimeZone);
            Assert.Equal(ClockType.TwentyFourHour, Admin.ClockType);
        }

        // an error logged as the program logs it; DatabaseLogService writes on a pool thread, so this waits (at most 3 s)
        // until the error log lists it
        void LogError(string detail)
        {
            RootWorkItem.Services.Get<ILogService>().Log(LogZone.Error, detail);
            for (int i = 0; i < 30 && !Admin.GetErrors().Any(e => e.EventDetail == detail); i++) Thread.Sleep(100);
        }

        [Fact]
        public void ErrorLogListsALoggedError()
        {
            LogError("admin test error");
            Assert.Contains(Admin.GetErrors(), e => e.EventDetail == "admin test error");
        }

        [Fact]
        public void FactoryResetEmptiesTheTablesOnTheNextModuleLoad()
        {
            LogError("before reset");
            Assert.Contains(Admin.GetErrors(), e => e.EventDetail == "before reset");
            Dispose();
            Application.DoEvents(); // the closed form leaves the screen

            // the program on this database, as ./start.sh runs it, on the screen: Admin, PIN 99999, Enter, Reset,
            // Reset clock, Yes; the reset ends it
            string bin = Path.GetDirectoryName(typeof(AdminJobsTests).Assembly.Location);
            using (var shell = Process.Start(new ProcessStartInfo("sh", "-c 'exec mono --debug CT7X.Shell.exe >> /tmp/pc600-admin-reset.out 2>&1'") { UseShellExecute = false, WorkingDirectory = bin }))
            {
                try
                {
                    Tap(140, 280, "#A0A0A0", "mousemove 178 291 click 1"); // DefaultView: Admin
                    Tap(100, 80, "#D8D8D8", "mousemove 187 207 click --repeat 5 --delay 300 1 mousemove 187 250 click 1"); // PINEntryView: 99999, Enter
                    Tap(222, 280, "#A0A0A0", "mousemove 189 293 click 1"); // AdminHomeView: Reset
                    Tap(215, 120, "#A0A0A0", "mousemove 120 130 click 1"); // AdminClockResetView: Reset clock
                    Tap(188, 290, "#9E9E9E", "mousemove 188 290 click 1"); // MessageView: Yes
                    Assert.True(shell.WaitForExit(30000));
                }
                finally
                {
                    if (!shell.HasExited) shell.Kill();
                }
            }

            Start(false);
            Assert.DoesNotContain(Admin.GetErrors(), e => e.EventDetail == "before reset");
            Assert.NotNull(Data.GetSystemInfo());
            using (var key = Registry.LocalMachine.OpenSubKey(@"Software\Ralnenex\PC600"))
                Assert.Null(key.GetValue("ResetRequested"));
        }

        [Fact]
        public void BellEventIsAddedAndDeletedAndADueEventPulsesTheRelay()
        {
            var schedule = RootWorkItem.Services.Get<IScheduleService>();
            var bell = new RecurringEvent { Days = ScheduleDay.Daily, Start = DateTime.Today.AddHours(7) };
            Admin.AddRelayEvent(bell);
            Assert.Equal(1, Admin.GetRelayEventCount());
            Assert.Equal(Admin.RelayDurationSeconds * 1000, bell.Duration);
            // the program restarts: the schedule service has the event again
            Dispose();
            Start(false);
            bell = RootWorkItem.Services.Get<IScheduleService>().GetAllEvents<RecurringEvent>().Single();
            Assert.Equal(DateTime.Today.AddHours(7), bell.Start);
            Assert.Equal(ScheduleDay.Daily, bell.Days);
            Admin.DeleteRelayEvent(bell);
            Assert.Equal(0, Admin.GetRelayEventCount());

            int before = RelayPulses();
            Admin.RelayDurationSeconds = 1;
            Admin.AddRelayEvent(new RecurringEvent { Days = ScheduleDay.Daily, Start = ((AdminMenuPresenter)Admin).CurrentTime.AddSeconds(2) });
            for (int i = 0; i < 50 && RelayPulses() == before; i++) Thread.Sleep(100);
            Assert.Equal(before + 1, RelayPulses());

            // a new relay duration applies to the events at once
            Admin.RelayDurationSeconds = 3;
            Assert.Equal(3000, RootWorkItem.Services.Get<IScheduleService>().GetAllEvents<RecurringEvent>().Single().Duration);
        }

        [Fact]
        public void RelayTestPulsesTheRelay()
        {
            int before = RelayPulses();
            Admin.FireRelay();
            Assert.Equal(before + 1, RelayPulses());
        }

        // Home -> down arrow -> Test Connection against the host stand-in; www.google.com, whose DNS name and web port
        // the test checks first, is this machine here (the test's /etc/hosts, a listener on port 80)
        [Fact]
        public void TestConnectionSaysOKForTheHostAndFailedWithItStopped()
        {
            if (!File.ReadAllText("/etc/hosts").Contains("www.google.com"))
                File.AppendAllText("/etc/hosts", "127.0.0.1 www.google.com\n");
            var web = new TcpListener(IPAddress.Loopback, 80);
            web.Start();
            string store = Path.Combine(Path.GetTempPath(), "terminalhost-admin-store.xml");
            File.Delete(store);
            var host = new TerminalHost.Host(443, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HostData.xml"), store);
            try
            {
                Assert.Equal("GoogleDns: OK\r\nGooglePing: OK\r\nPCODns: OK\r\nPCOPortPing: OK\r\nPCOIsAvailable: OK\r\nTerminalExists: OK\r\nOK", TestConnection());
                host.Dispose();
                Assert.EndsWith("PCODns: OK\r\nPCOPortPing: FAILED\r\nPort 443 not available", TestConnection());

                // the hosted source's test, failed: the result's Back goes back to try again
                Admin.RequestNetworkDefineHostedView();
                Touch.Click(((Control)RootWorkItem.Services.Get<IStateService>().CurrentView).Controls["TestConnectionButton"]);
                var result = Assert.IsType<AdminNetworkDefineHostedResultView>(RootWorkItem.Services.Get<IStateService>().CurrentView);
                Touch.Click(result.Controls["btnBack"]);
                Assert.IsType<AdminNetworkDefineHostedSourceView>(RootWorkItem.Services.Get<IStateService>().CurrentView);
            }
            finally
            {
                host.Dispose();
                web.Stop();
            }
        }

        string TestConnection()
        {
            Admin.RequestAdminHome();
            Admin.RequestTestConnectionView();
            var view = Assert.IsType<AdminTestConnectionView>(RootWorkItem.Services.Get<IStateService>().CurrentView);
            var steps = view.Controls.OfType<ImageButton>().Single(b => b.Multiline);
            // the steps' lines end with a line break, the result does not
            for (int i = 0; i < 600 && (string.IsNullOrEmpty(steps.LeftText) || steps.LeftText.EndsWith("\n")); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return steps.LeftText;
        }

        // Device Information -> Check for Update, asking the update stand-in on the update host name mapped to 127.0.0.1
        [Fact]
        public void UpdateAvailableShowsTheRestartView()
        {
            const string updates = "/tmp/pc600-admin-update-tests";
            if (!File.ReadAllText("/etc/hosts").Contains("www.swdistribution.example"))
                File.AppendAllText("/etc/hosts", "127.0.0.1 www.swdistribution.example www.test.swdistribution.example\n");
            // one update above any shell version, for every serial
            if (Directory.Exists(updates)) Directory.Delete(updates, true);
            Directory.CreateDirectory(updates + "/99.0.0.0");
            File.WriteAllText(updates + "/99.0.0.0/PC600.cab", "cab");
            var server = updateserver::UpdateServer.Program.Serve(updates, "http://www.swdistribution.example:80/");
            try
            {
                Admin.CheckForSoftwareUpdates();
                Assert.IsType<UpdateAvailableRebootView>(RootWorkItem.Services.Get<IStateService>().CurrentView);
            }
            finally
            {
                server.Close();
            }
        }
    }
}

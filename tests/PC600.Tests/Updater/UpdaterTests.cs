/*
 * Runs the updater against a local update server and checks the install state it ends in, the
 * files it installs or restores, and the ini entry it switches. Some tests join UpdateService in
 * this process through RunUpdate; others start PC600.Updater.exe as its own process with
 * StartUpdater and end it by tapping its button with xdotool. Serve rebuilds the server's folder
 * for each test that needs an update, with a cabinet built by Cab. Paths under /FlashDisk (the
 * log, the ini, the PC600 folder) carry over between tests, so tests delete their marker files
 * before they run.
 */
extern alias updater;
extern alias updateserver;
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using OpenNETCF.IoC;
using PC600.Infrastructure.Shared;
using updater::PC600.Updater.Constants;
using updater::PC600.Updater.Interfaces;
using updater::PC600.Updater.Services;
using Xunit;

namespace PC600.Tests.Updater
{
    // The updater (013) as ./start.sh updater lays it out: the CE paths under /FlashDisk (MONO_IOMAP=all),
    // \Windows\wceload.exe (stubs/wceload), the update host name mapped to the stand-in server (stubs/UpdateServer).
    public class UpdaterTests
    {
        /// <summary>
        /// Root of the server's files; the same text prefixes the updater processes' output file,
        /// which sits beside this folder rather than inside it.
        /// </summary>
        const string Updates = "/tmp/pc600-updater-tests";
        static readonly string Bin = Path.GetDirectoryName(typeof(UpdaterTests).Assembly.Location);

        /// <summary>
        /// Runs once before the class's first test; the hosts line is added only when missing, so
        /// repeated runs don't append it again.
        /// </summary>
        static UpdaterTests()
        {
            if (!File.ReadAllText("/etc/hosts").Contains("www.swdistribution.example"))
                File.AppendAllText("/etc/hosts", "127.0.0.1 www.swdistribution.example www.test.swdistribution.example\n");
            Directory.CreateDirectory("/Windows");
            // Overwritten each time, so the updater's \Windows\wceload.exe is always the copy
            // built with these tests.
            File.Copy(Path.Combine(Bin, "wceload.exe"), "/Windows/wceload.exe", true);
            Directory.CreateDirectory("/FlashDisk/PC600");
        }

        [Fact]
        public void UpdateFromTheServerIsDownloadedAndInstalled()
        {
            // Removed first, so the check after the run shows that this run installed the file and
            // not an earlier one.
            File.Delete("/FlashDisk/PC600/UpdaterTest.txt");
            using (Serve(null))
            {
                Assert.Equal(InstallState.InstallComplete, RunUpdate());
            }
            // The cabinet's PC600\UpdaterTest.txt lands under /FlashDisk holding the text Serve
            // gave it.
            Assert.Equal("installed", File.ReadAllText("/FlashDisk/PC600/UpdaterTest.txt"));
            Assert.Contains("Install completed successfully", File.ReadAllText("/FlashDisk/updater.log"));
            Assert.False(Directory.Exists("/FlashDisk/Files"));
        }

        [Fact]
        public void UpdateForOtherSerialsLeavesTheClockUpToDate()
        {
            File.Delete("/FlashDisk/PC600/UpdaterTest.txt");
            using (Serve("SOME-OTHER-CLOCK"))
            {
                // serials.txt names only another serial, so this clock ends UpToDate and nothing
                // is written.
                Assert.Equal(InstallState.UpToDate, RunUpdate());
            }
            Assert.False(File.Exists("/FlashDisk/PC600/UpdaterTest.txt"));
        }

        [Fact]
        public void UpdateWithAnUnreadableScriptEndsInRecoveryFailed()
        {
            using (Serve(null))
            {
                File.WriteAllText(Updates + "/10.0.0.0/UpdateScript.xml", "<UpdateScript><Database>"); // not well-formed
                Assert.Equal(InstallState.RecoveryFailed, RunUpdate());
            }
        }

        [Fact]
        public void UsbUpdateScriptRunsItsSteps()
        {
            File.Delete("/FlashDisk/PC600/UsbTest.txt");
            File.Delete("/FlashDisk/UpdaterTest.sdf");
            Directory.CreateDirectory("/Hard Disk");
            // The cab holds PC600\UsbTest.txt, and the script's Execute step names it under
            // \FlashDisk\Files, not \Hard Disk; the file check at the end shows it was installed
            // from there.
            File.WriteAllBytes("/Hard Disk/usb.cab", Cab(@"PC600\UsbTest.txt", "from usb"));
            // The two Database steps create and then fill a table, so they must run in script
            // order; the query at the end reads the inserted row back.
            File.WriteAllText("/Hard Disk/UpdateScript.xml", @"<UpdateScript>
  <Database target=""\FlashDisk\UpdaterTest.sdf"">CREATE TABLE Steps (Name nvarchar(20))</Database>
  <Database target=""\FlashDisk\UpdaterTest.sdf"">INSERT INTO Steps (Name) VALUES ('database')</Database>
  <Execute file=""wceload.exe"" args=""/noaskdest /noui &quot;\FlashDisk\Files\usb.cab&quot;"" />
</UpdateScript>");
            // Saved and restored in finally, and the USB folder removed, so later tests neither
            // run from / nor find a USB update.
            string cwd = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = "/"; // the code's "Hard Disk" is \Hard Disk
                Assert.Equal(InstallState.InstallComplete, RunUpdate());
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete("/Hard Disk", true);
            }
            Assert.Equal("from usb", File.ReadAllText("/FlashDisk/PC600/UsbTest.txt"));
            using (var cn = new SqlCeConnection(@"Data Source=\FlashDisk\UpdaterTest.sdf"))
            using (var cmd = new SqlCeCommand("SELECT Name FROM Steps", cn))
            {
                cn.Open();
                Assert.Equal("database", cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void IniStartsTheUpdaterWhileTheShellRunsAndTheClockAfterwards()
        {
            // The ini names the clock app; while a process named CT7X.Shell.exe runs, the updater
            // must rewrite it to its own path.
            File.WriteAllLines(UpdateConstants.PC600IniFileName, new[] { "[PC600]", "APP_NAME=" + UpdateConstants.ClockAppPath });
            // a program run as "mono CT7X.Shell.exe": the stand-in server, idle on a spare port
            Directory.CreateDirectory(Updates);
            File.Copy(Path.Combine(Bin, "UpdateServer.exe"), Updates + "/CT7X.Shell.exe", true);
            var shell = Process.Start(new ProcessStartInfo("mono", Updates + "/CT7X.Shell.exe /tmp http://127.0.0.1:18613/") { UseShellExecute = false });
            try
            {
                using (var updater = StartUpdater())
                {
                    // The first run has to end within 30 s, having switched the ini to the
                    // updater.
                    Assert.True(updater.WaitForExit(30000));
                }
                Assert.Contains("APP_NAME=" + UpdateConstants.UpdaterAppPath, File.ReadAllLines(UpdateConstants.PC600IniFileName));
            }
            finally
            {
                // Killed and reaped before the second run, so that run finds no shell process.
                shell.Kill();
                shell.WaitForExit();
            }
            // With no shell running, the ini must switch back to the clock app; the loop polls at
            // most 60 × 500 ms = 30 s.
            using (var updater = StartUpdater())
            {
                for (int i = 0; i < 60 && !File.ReadAllLines(UpdateConstants.PC600IniFileName).Contains("APP_NAME=" + UpdateConstants.ClockAppPath); i++)
                    Thread.Sleep(500);
                // The updater must still be running after the switch; it is killed here rather
                // than awaited.
                Assert.False(updater.HasExited);
                updater.Kill();
            }
            Assert.Contains("APP_NAME=" + UpdateConstants.ClockAppPath, File.ReadAllLines(UpdateConstants.PC600IniFileName));
        }

        [Fact]
        public void ShellExeIsRestoredWhenTheUpdaterCrashes()
        {
            // The exe is moved to the _saved name, or a small file is written under that name when
            // there is no exe, and any existing config is set aside.
            const string exe = "/FlashDisk/PC600/CT7X.Shell.exe", config = exe + ".config";
            bool hadExe = File.Exists(exe), hadConfig = File.Exists(config);
            if (hadExe) File.Move(exe, exe + "_saved"); else File.WriteAllText(exe + "_saved", "exe");
            if (hadConfig) File.Move(config, config + ".kept");
            File.WriteAllText(config, "<configuration><unclosed>"); // read by UpdateService.Start on a pool thread
            try
            {
                using (var updater = StartUpdater())
                {
                    Assert.True(updater.WaitForExit(30000));
                }
                // After the crash the exe is back under its own name, no _saved copy is left, and
                // the log holds the unhandled exception.
                Assert.True(File.Exists(exe));
                Assert.False(File.Exists(exe + "_saved"));
                Assert.Contains("Unhandled Exception", File.ReadAllText("/FlashDisk/updater.log"));
            }
            finally
            {
                // Puts back any config that was set aside and removes the exe when there was none
                // before the test.
                File.Delete(config);
                if (hadConfig) File.Move(config + ".kept", config);
                if (!hadExe) File.Delete(exe);
            }
        }

        [Fact]
        public void RestartNowEndsTheUpdater()
        {
            // With only another serial listed, the updater reaches the up-to-date state, where its
            // button restarts.
            using (Serve("SOME-OTHER-CLOCK"))
            using (var updater = StartUpdater())
            {
                Assert.True(TapUntilExit(updater)); // UpdateView's "restart now", shown once the clock is up to date
            }
        }

        [Fact]
        public void RollbackAfterAnInstallErrorRestoresTheBackupAndEndsTheUpdater()
        {
            using (Serve(null))
            {
                File.Delete(Updates + "/10.0.0.0/PC600.cab"); // an update whose script fails: event:InstallError, ErrorView
                File.WriteAllText(Updates + "/10.0.0.0/UpdateScript.xml", @"<UpdateScript><Database target=""\FlashDisk\UpdaterTest.sdf"">NOT SQL</Database></UpdateScript>");
                File.Delete("/FlashDisk/updater.log"); // one of an earlier update
                using (var updater = StartUpdater())
                {
                    // the install has given up and deleted its own backups; then a backup of the app to roll back to
                    for (int i = 0; i < 60 && !(File.Exists("/FlashDisk/updater.log") && File.ReadAllText("/FlashDisk/updater.log").Contains("Deleting backup") && !Directory.Exists("/FlashDisk/Files")); i++)
                        Thread.Sleep(500);
                    // Written only once the log shows the backups deleted and \FlashDisk\Files
                    // gone (at most 60 × 500 ms), so the install's own cleanup can't remove this
                    // backup; the nested Sounds folder checks that Rollback copies subfolders.
                    Directory.CreateDirectory("/FlashDisk/Backups/PC600bak");
                    File.WriteAllText("/FlashDisk/Backups/PC600bak/RolledBack.txt", "backup");
                    Directory.CreateDirectory("/FlashDisk/Backups/PC600bak/Sounds");
                    File.WriteAllText("/FlashDisk/Backups/PC600bak/Sounds/Cue.txt", "cue");

                    Assert.True(TapUntilExit(updater)); // ErrorView's Rollback
                }
            }
            // Rollback copied the backup, its subfolder included, into /FlashDisk/PC600 and
            // removed the backup folder.
            Assert.Equal("backup", File.ReadAllText("/FlashDisk/PC600/RolledBack.txt"));
            Assert.Equal("cue", File.ReadAllText("/FlashDisk/PC600/Sounds/Cue.txt"));
            Assert.False(Directory.Exists("/FlashDisk/Backups/PC600bak"));
        }

        // taps the updater's one button (the views' btnRestart or btnRollback, at 223,297 203x49 on the borderless form at 0,0) until the
        // updater ends, at most 30 s
        static bool TapUntilExit(Process updater)
        {
            // At most 30 taps, one second apart; the point 324,321 is the button's centre: 223 +
            // 203/2 and 297 + 49/2, rounded down.
            for (int i = 0; i < 30 && !updater.HasExited; i++)
            {
                Process.Start(new ProcessStartInfo("xdotool", "mousemove 324 321 click 1") { UseShellExecute = false }).WaitForExit();
                updater.WaitForExit(1000);
            }
            // Returns true only when the updater has exited within 5 s more with exit code 0.
            if (!updater.HasExited) updater.Kill();
            return updater.WaitForExit(5000) && updater.ExitCode == 0;
        }

        static Process StartUpdater()
        {
            // exec turns the sh process into mono, so the returned Process is the updater itself
            // and Kill, HasExited and ExitCode reach it; output goes to
            // /tmp/pc600-updater-tests.out, which Serve's delete leaves alone.
            string run = "exec mono --debug PC600.Updater.exe >> " + Updates + ".out 2>&1";
            return Process.Start(new ProcessStartInfo("sh", "-c '" + run + "'") { UseShellExecute = false, WorkingDirectory = Bin });
        }

        // UpdateService joined as the updater's MainForm joins it; returns the state it ends in
        static InstallState RunUpdate()
        {
            // The services UpdateService is joined with are added before it; LocalDeviceService is
            // created by reflection from its name in the updater assembly.
            RootWorkItem.Services.Add(typeof(ILogService), new LogService(@"\FlashDisk\updater.log"));
            RootWorkItem.Services.Add(typeof(updater::PC600.IDeviceService),
                Activator.CreateInstance(typeof(UpdateService).Assembly.GetType("PC600.Updater.Services.LocalDeviceService")));
            RootWorkItem.Services.AddNew<DataService, IDataService>();
            var service = RootWorkItem.Services.AddNew<UpdateService, IUpdateService>();
            // The state returned is the one read as soon as Start returns.
            service.Start();
            return service.CurrentState;
        }

        // the stand-in server with one update, version 10.0.0.0 (above any shell here), for the serials given (null: all)
        static IDisposable Serve(string serials)
        {
            // Each call starts from an empty folder, so a script or cab changed by one test does
            // not reach the next.
            if (Directory.Exists(Updates)) Directory.Delete(Updates, true);
            Directory.CreateDirectory(Updates + "/10.0.0.0");
            File.WriteAllBytes(Updates + "/10.0.0.0/PC600.cab", Cab(@"PC600\UpdaterTest.txt", "installed"));
            // Without serials.txt the update is offered to every serial.
            if (serials != null) File.WriteAllText(Updates + "/10.0.0.0/serials.txt", serials);
            return updateserver::UpdateServer.Program.Serve(Updates, "http://www.swdistribution.example:80/", "http://www.test.swdistribution.example:80/");
        }

        // a cabinet holding one stored (uncompressed) file
        static byte[] Cab(string name, string text)
        {
            // n is the name with a closing NUL. files = 44 follows the 36-byte header and the
            // 8-byte folder entry, and dataStart adds the 16-byte fixed part of the file entry
            // plus the name. Example: "PC600\UpdaterTest.txt" is 21 characters, 22 with the NUL,
            // so dataStart = 44 + 16 + 22 = 82; with "installed" (9 bytes) the cabinet length
            // written in the header is 82 + 8 + 9 = 99, the full length of ms.
            byte[] data = Encoding.UTF8.GetBytes(text), n = Encoding.ASCII.GetBytes(name + "\0");
            int files = 36 + 8, dataStart = files + 16 + n.Length;
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(Encoding.ASCII.GetBytes("MSCF")); w.Write(0); w.Write(dataStart + 8 + data.Length); w.Write(0); w.Write(files); w.Write(0);
            w.Write((byte)3); w.Write((byte)1); w.Write((short)1); w.Write((short)1); w.Write((short)0); w.Write((short)0); w.Write((short)0);
            w.Write(dataStart); w.Write((short)1); w.Write((short)0);
            w.Write(data.Length); w.Write(0); w.Write((short)0); w.Write((short)0); w.Write((short)0); w.Write((short)0x20); w.Write(n);
            // The single data block: an 8-byte header whose two lengths are both data.Length,
            // because the bytes are stored as they are.
            w.Write(0); w.Write((short)data.Length); w.Write((short)data.Length); w.Write(data);
            return ms.ToArray();
        }
    }
}

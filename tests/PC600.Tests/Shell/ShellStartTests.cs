using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using OpenNETCF.IoC;
using OpenNETCF.Threading;
using PC600.Infrastructure.Services;
using PC600.Shell;
using Xunit;

namespace PC600.Tests.Shell
{
    // The shell's start path (Program.Main without the message loop): modules from ProfileCatalog.xml,
    // MainForm made by the container, then OnApplicationRun, where this test looks at the screen and closes it.
    public class ShellStartTests : IDisposable
    {
        // as the program does once its form has closed
        public void Dispose()
        {
            RootWorkItem.Services.Clear();
            RootWorkItem.Items.Clear();
        }

        class TestProgram : Program
        {
            public object ActiveView;
            public Exception Error;

            public override void OnApplicationRun(Form form)
            {
                form.Show();
                PrebuiltViews.Wait();
                ActiveView = RootWorkItem.Services.Get<IStateService>().CurrentView;
                form.Close();
            }

            public override void OnUnhandledException(Exception ex) { Error = ex; }
        }

        [Fact]
        public void StartsToDefaultViewWithTheDatabaseCreated()
        {
            var program = new TestProgram();
            ShellStart.Start(program, true);

            Assert.Null(program.Error);
            Assert.IsType<DefaultView>(program.ActiveView);
            Assert.True(File.Exists("/FlashDisk/PC600.sdf"));
            Assert.NotNull(RootWorkItem.Services.Get<IDataService>().GetSystemInfo());
        }

        [Fact]
        public void ShutdownEventEndsTheRunningProgram()
        {
            var started = new EventWaitHandle(false, EventResetMode.AutoReset, "PC600_STARTED_EVENT");
            System.Threading.Thread.Sleep(1100); // an earlier test's shell sets it 1 s after its first paint
            started.Reset();
            var shell = Process.Start(new ProcessStartInfo("mono", "--debug CT7X.Shell.exe") { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(typeof(Program).Assembly.Location) });
            try
            {
                Assert.True(started.WaitOne(60000, false));
                new EventWaitHandle(false, EventResetMode.AutoReset, "PC600_SHUTDOWN_EVENT").Set();
                Assert.True(shell.WaitForExit(20000));
            }
            finally
            {
                if (!shell.HasExited) shell.Kill();
            }
        }
    }
}

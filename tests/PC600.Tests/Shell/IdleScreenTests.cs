using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenNETCF.IoC;
using OpenNETCF.Threading;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell;
using Xunit;

namespace PC600.Tests.Shell
{
    // The idle screen on the shell as Program.Main runs it, OnApplicationRun included: its message
    // filters, ScreenIdlePresenter, the shutdown-event thread and the message loop. The job runs once the form is
    // shown; then PC600_SHUTDOWN_EVENT ends the program as a launcher ends it.
    public class IdleScreenTests
    {
        class TestProgram : Program
        {
            public Action<Form> Job;
            public Exception Error;

            public override void OnApplicationRun(Form form)
            {
                form.Shown += delegate
                {
                    PrebuiltViews.Wait();
                    // the time service ticks first 1 s after it starts; a program ended before that gets the tick
                    // after its views are gone
                    for (DateTime end = DateTime.Now.AddSeconds(1.5); DateTime.Now < end; System.Threading.Thread.Sleep(10))
                        Application.DoEvents();
                    try { Job(form); }
                    catch (Exception e) { Error = e; }
                    new EventWaitHandle(false, EventResetMode.AutoReset, "PC600_SHUTDOWN_EVENT").Set();
                };
                base.OnApplicationRun(form);
            }

            public override void OnUnhandledException(Exception ex) { Error = Error ?? ex; }
        }

        static void Run(Action<Form> job)
        {
            var program = new TestProgram { Job = job };
            ShellStart.Start(program, false);
            if (program.Error != null)
                ExceptionDispatchInfo.Capture(program.Error).Throw();
        }

        static object CurrentView
        {
            get { return RootWorkItem.Services.Get<IStateService>().CurrentView; }
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void LogoTapShowsTheIdleScreenAndATapDismissesIt()
        {
            Run(form =>
            {
                Assert.IsType<DefaultView>(CurrentView);
                Touch.Click(Field<Control>(form, "m_iconLogo"));
                Assert.Equal("IdleView", CurrentView.GetType().Name); // internal to the shell

                Touch.Down((Control)CurrentView);
                Assert.IsType<DefaultView>(CurrentView);
            });
        }

        [Fact]
        public void Pin528436TogglesTheIdleScreen()
        {
            Run(form =>
            {
                // closed after each read: Mono keeps an open key's values, and a later test reads what another process writes
                Func<int> enabled = () => { using (var key = Registry.LocalMachine.OpenSubKey(@"Software\Ralnenex\PC600")) return (int)key.GetValue("IdleScreenEnabled"); };
                int before = enabled();
                for (int i = 1; i <= 2; i++)
                {
                    RootWorkItem.Services.Get<IDefaultPresenter>().RequestPINEntry();
                    var pin = Assert.IsType<PINEntryView>(CurrentView);
                    foreach (char digit in "528436")
                        Touch.Down(Field<Control>(pin, "pin" + digit));
                    Touch.Down(Field<Control>(pin, "pinEnter"));

                    Assert.Equal(i == 1 ? 1 - before : before, enabled());
                }
            });
        }
    }
}

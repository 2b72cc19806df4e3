extern alias updateserver;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using OpenNETCF.IoC;
using OpenNETCF.Schedule;
using PC600.Infrastructure;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell;
using Xunit;

namespace PC600.Tests.Admin
{
    // A2: Device Information -> Check for Update through AdminMenuPresenter on the real program path, asking the
    // update stand-in (stubs/UpdateServer) on the update host name mapped to 127.0.0.1.
    public class SoftwareUpdateCheckTests : IDisposable
    {
        const string Updates = "/tmp/pc600-admin-update-tests";
        Form m_form;

        class TestProgram : Program
        {
            public Form Form;
            public override void OnApplicationRun(Form form)
            {
                form.Show();
                Application.DoEvents();
                Form = form;
            }
        }

        public SoftwareUpdateCheckTests()
        {
            if (!File.ReadAllText("/etc/hosts").Contains("www.swdistribution.example"))
                File.AppendAllText("/etc/hosts", "127.0.0.1 www.swdistribution.example www.test.swdistribution.example\n");
            Directory.CreateDirectory("/FlashDisk");
            File.Delete("/FlashDisk/PC600.sdf");
            RootWorkItem.Services.Clear();
            RootWorkItem.Items.Clear();
            RootWorkItem.Services.Add<IDrawingService>(RootWorkItem.Services.AddNew(typeof(Program).Assembly.GetType("PC600.Shell.Services.DrawingService", true)));
            var program = new TestProgram();
            program.Start();
            m_form = program.Form;
        }

        public void Dispose()
        {
            var schedule = RootWorkItem.Services.Get<IScheduleService>() as IDisposable;
            if (schedule != null) schedule.Dispose();
            m_form.Close();
            RootWorkItem.Services.Clear();
            RootWorkItem.Items.Clear();
        }

        [Fact]
        public void UpdateAvailableShowsTheRestartView()
        {
            // one update above any shell version, for every serial
            if (Directory.Exists(Updates)) Directory.Delete(Updates, true);
            Directory.CreateDirectory(Updates + "/99.0.0.0");
            File.WriteAllText(Updates + "/99.0.0.0/PC600.cab", "cab");
            var server = updateserver::UpdateServer.Program.Serve(Updates, "http://www.swdistribution.example:80/");
            try
            {
                RootWorkItem.Services.Get<IAdminMenuPresenter>().CheckForSoftwareUpdates();
                Assert.IsType<UpdateAvailableRebootView>(RootWorkItem.Services.Get<IStateService>().CurrentView);
            }
            finally
            {
                server.Close();
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Microsoft.Win32;
using OpenNETCF.IoC;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell;
using TerminalHost;
using Xunit;

namespace PC600.Tests.Sync
{
    // The program's modules (011's, PC600.Configuration, PC600.DAL, PC600.WCF) on an empty /FlashDisk, against the
    // terminal host stand-in (stubs/TerminalHost) on https://127.0.0.1 (App.config: hostedWebServer; HTTPS port 443), which
    // knows this terminal by its serial. One database and one host for the class.
    public class SyncFixture : IDisposable
    {
        public const int Port = 443;
        public readonly string DataFile, StoreFile;
        public Host Host;
        public readonly SyncEvents Events;

        public SyncFixture()
        {
            // the DNS watchdog writes the host's entry only when the address differs from the last one it wrote in
            // this process (a static), and each new WCFDataService first removes the entry: start as a new process does
            typeof(PC600.WCF.Module).Assembly.GetType("PC600.WCF.Entities.WCFDataService", true)
                .GetField("LastIpAddress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Modules.Start(new PC600.Infrastructure.Module(), new PC600.Configuration.Module(), new PC600.DAL.Module(), new PC600.WCF.Module());
            Events = RootWorkItem.Items.AddNew<SyncEvents>();
            // as MainForm registers it: Admin -> Sync Now calls its DoHostSync
            RootWorkItem.Services.AddNew<AdminMenuPresenter, IAdminMenuPresenter>();

            string dir = Path.Combine(Path.GetTempPath(), "terminalhost-test");
            Directory.CreateDirectory(dir);
            DataFile = Path.Combine(dir, "HostData.xml");
            StoreFile = Path.Combine(dir, "HostStore.xml");
            File.Delete(StoreFile);
            WriteData(false);
            Host = new Host(Port, DataFile, StoreFile);
        }

        // the shipped data file, with this terminal (its serial is the device MAC) as the one the host knows
        public void WriteData(bool liveResults)
        {
            var serializer = new XmlSerializer(typeof(HostData));
            HostData data;
            using (var stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HostData.xml")))
                data = (HostData)serializer.Deserialize(stream);
            data.Terminals = new[] { RootWorkItem.Services.Get<IDataService>().GetSystemInfo().DeviceSerialNumber };
            data.Settings.UseLiveResultMode = liveResults;
            using (var stream = File.Create(DataFile))
                serializer.Serialize(stream, data);
        }

        // Admin -> Sync Now, then wait for HostUpdateSync to finish a run
        public void Sync()
        {
            for (int attempt = 0; attempt < 3; attempt++)
            {
                Events.Finished.Reset();
                // HostUpdateSync arms its timer once the stores are registered (it polls every 5 s)
                for (int i = 0; i < 100 && !Events.SyncNow(); i++)
                    Thread.Sleep(100);
                if (Events.Finished.WaitOne(60000) && RootWorkItem.Services.Get<IDataService>().GetSystemInfo().LastSyncDateTime != null)
                    return;
                // the first run on a new database takes the host's mode (DataMux -> LiveSync), which drops the
                // connection state, and the client trusts its last probe for 4 s (WCFCanConnect): that run stops
                Thread.Sleep(5000);
            }
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    public class SyncEvents
    {
        public readonly ManualResetEvent Finished = new ManualResetEvent(false);

        // what the Sync Now button calls; false while HostUpdateSync has no timer yet (its handler throws)
        public bool SyncNow()
        {
            try
            {
                RootWorkItem.Services.Get<IAdminMenuPresenter>().DoHostSync();
                return true;
            }
            catch (NullReferenceException)
            {
                return false;
            }
        }

        [EventSubscription("event:HostUpdateSyncFinished", ThreadOption.Caller)]
        public void OnFinished(object sender, EventArgs e)
        {
            Finished.Set();
        }
    }

    public class HostSyncTests : IClassFixture<SyncFixture>
    {
        readonly SyncFixture m_fixture;
        readonly IDataService m_data = RootWorkItem.Services.Get<IDataService>();

        public HostSyncTests(SyncFixture fixture)
        {
            m_fixture = fixture;
        }

        static bool WaitFor(Func<bool> condition, int seconds)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                if (condition())
                    return true;
                Thread.Sleep(100);
            }
            return condition();
        }

        object SentToHost(IPunch punch)
        {
            using (var cmd = RootWorkItem.Services.Get<IDataProvider>().GetDatabaseConnection().CreateCommand())
            {
                cmd.CommandText = "SELECT SentToHost FROM Punches WHERE GUID = @guid";
                var guid = cmd.CreateParameter();
                guid.ParameterName = "@guid";
                guid.Value = punch.GUID;
                cmd.Parameters.Add(guid);
                return cmd.ExecuteScalar();
            }
        }

        bool HostHas(IPunch punch)
        {
            return m_fixture.Host.Store.Punches.ToArray().Any(p => p.PunchGuid == punch.GUID.ToString());
        }

        IPunch NewPunch(int employeeId, DateTime time)
        {
            return m_data.CreateRegistrationForEmployee(m_data.GetEmployeeByID(employeeId), time, 0, TransactionTypes.Punch);
        }

        void SyncWith(bool liveResults)
        {
            if (m_data.GetSystemInfo().UseLiveResultMode != liveResults || m_data.GetEmployeeList().Length == 0)
            {
                m_fixture.WriteData(liveResults);
                m_fixture.Sync();
            }
            Assert.Equal(liveResults, m_data.GetSystemInfo().UseLiveResultMode);
        }

        [Fact]
        public void FullHostSyncFillsTheLocalTablesFromTheHostData()
        {
            m_fixture.WriteData(false);
            m_fixture.Sync();

            var info = m_data.GetSystemInfo();
            Assert.NotNull(info.LastSyncDateTime);
            Assert.Equal(30000, info.HostDataCheckInterval);
            Assert.Equal(new[] { "Ann", "Bob", "Cara", "Sue" }, m_data.GetEmployeeList().Select(e => e.FirstName).OrderBy(n => n).ToArray());
            Assert.Equal("Bakery", m_data.GetEmployeeByID(101).Department.DepartmentName);
            Assert.Equal(EmployeeClassification.Supervisor, m_data.GetEmployeeByID(109).EmployeeClass.EmployeeClassID);
            Assert.Equal(3, m_data.GetDepartmentsByID(0).Length);
            Assert.Equal("Transfer", m_data.GetTransactionTypeByID(1).TransactionTypeDisplay);
            Assert.Equal(new[] { "Hourly", "Salaried" }, m_data.GetPayClassesByID(0).Select(p => p.PayClassName).OrderBy(n => n).ToArray());
            Assert.Equal("Harbor Bakery", m_data.GetCompany().CompanyName);
            // the host took the end of the sync (FinalizeSync) and now answers that no update is required
            var terminal = m_fixture.Host.Store.Terminals.Single();
            Assert.NotEqual(DateTime.MinValue, terminal.LastSync);
            bool exists;
            Assert.False(RootWorkItem.Items.Get<IDataService>("item:REMOTE_DATA_STORE").UpdateRequired(out exists));
            Assert.True(exists);
            // the DNS watchdog keeps the host's address in the device's hosts table
            using (var key = Registry.LocalMachine.OpenSubKey(@"Comm\Tcpip\Hosts\127.0.0.1"))
                Assert.Equal(new byte[] { 127, 0, 0, 1 }, (byte[])key.GetValue("ipaddr"));
        }

        [Fact]
        public void QueuedPunchIsSentAndStampedSentToHost()
        {
            SyncWith(false);
            var now = DateTime.Now;
            var punch = NewPunch(101, now.AddMinutes(-30));

            m_data.AddPunch(punch);

            Assert.True(WaitFor(() => HostHas(punch), 60), "the host got no punch");
            Assert.True(WaitFor(() => SentToHost(punch) is DateTime, 20), "SentToHost not stamped");
            Assert.DoesNotContain(m_data.GetPendingPunches(), p => p.GUID == punch.GUID);
            // Ann punches again; the next sync brings her totals: the host pairs the two punches as In and Out
            var outPunch = NewPunch(101, now.AddMinutes(-12));
            m_data.AddPunch(outPunch);
            Assert.True(WaitFor(() => HostHas(outPunch), 60), "the host got no second punch");
            m_fixture.Sync();
            Assert.Equal(0.3m, m_data.WorkedHoursForUser(m_data.GetEmployeeByID(101).GetID()));
        }

        [Fact]
        public void LiveResultPunchTakesTheHostsAnswer()
        {
            SyncWith(true);
            try
            {
                var first = NewPunch(102, DateTime.Now.AddMinutes(-20));
                // the host gets the time as punched; the local store then strips the seconds off the punch
                var firstTime = first.RecordedOn;
                var firstAnswer = m_data.AddPunch(first);
                Assert.True(HostHas(first));
                Assert.Equal(PunchStatus.In, firstAnswer.LastPunchType);

                var second = NewPunch(102, DateTime.Now.AddMinutes(-10));
                var secondAnswer = m_data.AddPunch(second);

                // the host decided Out (Bob's second punch it holds) and reported the first as the previous punch
                Assert.Equal(PunchStatus.Out, secondAnswer.LastPunchType);
                Assert.Equal(firstTime, secondAnswer.LastPunchTime, TimeSpan.FromSeconds(1));
                Assert.Equal((short)1, m_fixture.Host.Store.Punches.Single(p => p.PunchGuid == second.GUID.ToString()).VerifiedDirection);
            }
            finally
            {
                m_fixture.WriteData(false);
                m_fixture.Sync();
            }
        }

        [Fact]
        public void HostDownLeavesPunchesQueuedUntilItIsBack()
        {
            SyncWith(false);
            m_fixture.Host.Dispose();
            Thread.Sleep(5000); // past the 4 s in which the client trusts its last probe
            IPunch punch;
            try
            {
                punch = NewPunch(103, DateTime.Now.AddMinutes(-40));
                m_data.AddPunch(punch);
                Thread.Sleep(8000);

                Assert.False(HostHas(punch));
                Assert.IsType<DBNull>(SentToHost(punch));
                Assert.Contains(m_data.GetPendingPunches(), p => p.GUID == punch.GUID);
            }
            finally
            {
                m_fixture.Host = new Host(SyncFixture.Port, m_fixture.DataFile, m_fixture.StoreFile);
            }
            Assert.True(WaitFor(() => HostHas(punch), 90), "the queued punch did not go up");
            Assert.True(WaitFor(() => SentToHost(punch) is DateTime, 20), "SentToHost not stamped");
        }
    }
}

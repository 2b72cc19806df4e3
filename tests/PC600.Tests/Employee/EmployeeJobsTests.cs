using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using OpenNETCF.IoC;
using OpenNETCF.Schedule;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell;
using PC600.Tests.Shell;
using Xunit;

namespace PC600.Tests.Employee
{
    // The employee jobs at the clock through the presenters as MainForm registers them, on the real
    // program path: modules from ProfileCatalog.xml, MainForm, \FlashDisk\PC600.sdf (kept between tests: a file
    // deleted under the services of an earlier test breaks SQLite) loaded inside a data transaction as the web
    // handlers load it; each test counts the rows it adds. The badge reader reads one end of a socat pty pair made here
    // (App.config: ProxReader commPort /tmp/ttyBadgeTestA, delimiter 0x0D).
    public class EmployeeJobsTests : IDisposable
    {
        Form m_form;
        Process m_socat;
        IDataService Data;
        IPINPresenter Pin;
        IDefaultPresenter Home;
        IActiveEmployeePresenter Active;

        public EmployeeJobsTests()
        {
            File.Delete("/tmp/ttyBadgeTestA"); // links left by an earlier pair
            File.Delete("/tmp/ttyBadgeTestB");
            m_socat = Process.Start(new ProcessStartInfo("socat", "-T 60 pty,raw,echo=0,link=/tmp/ttyBadgeTestA pty,raw,echo=0,link=/tmp/ttyBadgeTestB") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists("/tmp/ttyBadgeTestA") && File.Exists("/tmp/ttyBadgeTestB")); i++) Thread.Sleep(100);
            Thread.Sleep(500); // socat makes the ptys raw after it has linked them
            try
            {
                m_form = ShellStart.Start(false);
                Data = RootWorkItem.Services.Get<IDataService>();
                Pin = RootWorkItem.Services.Get<IPINPresenter>();
                Home = RootWorkItem.Services.Get<IDefaultPresenter>();
                Active = RootWorkItem.Services.Get<IActiveEmployeePresenter>();
                Load();
            }
            catch
            {
                m_socat.Kill();
                throw;
            }
        }

        // as the program ends (DefaultView.ApplicationExit: time, device and badge services stop, event:Shutdown stops
        // the host queues and closes MainForm), then as the program does once its form has closed
        public void Dispose()
        {
            Home.StopRunningServices();
            var schedule = RootWorkItem.Services.Get<IScheduleService>() as IDisposable;
            if (schedule != null) schedule.Dispose();
            m_form.Close();
            RootWorkItem.Services.Clear();
            RootWorkItem.Items.Clear();
            if (!m_socat.HasExited) m_socat.Kill();
        }

        static string Emp(int id, string pin, string badge, int cls, string first)
        {
            return "<entity><EmployeeID>" + id + "</EmployeeID><GUID>" + Guid.NewGuid() + "</GUID><EmployeePIN>" + pin + "</EmployeePIN><BadgeNumber>" + badge +
                "</BadgeNumber><EmployeeClassID>" + cls + "</EmployeeClassID><DepartmentID>1</DepartmentID><FirstName>" + first + "</FirstName><LastName>Test</LastName>" +
                "<EnvironmentID>1</EnvironmentID><SupportedUserValidationTypes>3</SupportedUserValidationTypes><AllowAccess>true</AllowAccess><OverrideNextPunch>false</OverrideNextPunch></entity>";
        }

        static string Lockout(int id, int employeeId, DateTime day, double hour, int type)
        {
            return "<entity><LockoutID>" + id + "</LockoutID><EmployeeID>" + employeeId + "</EmployeeID><LockoutDate>" + day.ToString("s") + "</LockoutDate><LockoutTime>" +
                day.AddHours(hour).ToString("s") + "</LockoutTime><LockoutType>" + type + "</LockoutType></entity>";
        }

        // employees 1-7 (one per test), supervisor 9 (PIN 9999); employee 3 is locked out for the rest of today,
        // employee 7 may punch from 8 to 10, 11 to 12 and 13 to 17 (Start 1, End 2)
        void Load()
        {
            DateTime today = RootWorkItem.Services.Get<ITimeService>().CurrentTime.Date;
            HostTables.Load(
                "<table name=\"EmployeeClasses\"><entity><EmployeeClassID>1</EmployeeClassID><EmployeeClassName>Employee</EmployeeClassName></entity><entity><EmployeeClassID>2</EmployeeClassID><EmployeeClassName>Supervisor</EmployeeClassName></entity></table>",
                "<table name=\"Departments\"><entity><DepartmentID>1</DepartmentID><DepartmentName>Bakery</DepartmentName></entity><entity><DepartmentID>2</DepartmentID><DepartmentName>Front counter</DepartmentName></entity></table>",
                "<table name=\"TransactionTypes\"><entity><TransactionTypeID>0</TransactionTypeID><TransactionTypeDisplay>Punch</TransactionTypeDisplay></entity><entity><TransactionTypeID>1</TransactionTypeID><TransactionTypeDisplay>Transfer</TransactionTypeDisplay></entity></table>",
                "<table name=\"Environments\"><entity><EnvironmentID>1</EnvironmentID><InAudioCueID>0</InAudioCueID><OutAudioCueID>0</OutAudioCueID><LanguageCultureName>en-us</LanguageCultureName><InMessage>Welcome</InMessage><OutMessage>Goodbye</OutMessage><UseRanges>false</UseRanges></entity></table>",
                "<table name=\"Employees\">" + Emp(1, "1111", "0000000001", 1, "Ann") + Emp(2, "2222", "0000000002", 1, "Bob") + Emp(3, "3333", "0000000003", 1, "Cara") +
                    Emp(4, "4444", "0000000004", 1, "Dan") + Emp(5, "5555", "0000000005", 1, "Eve") + Emp(6, "6666", "0000000006", 1, "Fay") + Emp(7, "7777", "0000000007", 1, "Gil") +
                    Emp(9, "9999", "0000000009", 2, "Sue") + "</table>",
                "<table name=\"EmployeeAllowedDepartments\"><entity><EmployeeID>5</EmployeeID><DepartmentID>1</DepartmentID></entity><entity><EmployeeID>5</EmployeeID><DepartmentID>2</DepartmentID></entity></table>",
                "<table name=\"Lockouts\">" + Lockout(1, 3, today, 86399 / 3600.0, 1) + Lockout(2, 7, today, 8, 1) + Lockout(3, 7, today, 10, 2) +
                    Lockout(4, 7, today, 11, 1) + Lockout(5, 7, today, 12, 2) + Lockout(6, 7, today, 13, 1) + Lockout(7, 7, today, 17, 2) + "</table>",
                "<table name=\"WorkedHours\"><entity><EmployeeID>1</EmployeeID><HoursThisPeriod>12.5</HoursThisPeriod><HoursLastPeriod>38.5</HoursLastPeriod><AsOf>" + today.ToString("s") + "</AsOf></entity></table>");
            Data.GetSystemInfo().SupportedUserValidationTypes = (int)(UserValidationTypes.PIN | UserValidationTypes.ProxBadge);
        }

        object View
        {
            get { return RootWorkItem.Services.Get<IStateService>().CurrentView; }
        }

        // pumps the UI thread until the condition holds (at most 10 s); the local store writes punches on its own thread
        static bool Until(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

        int Punches(int id)
        {
            return Data.GetPunchesByID(id).Length;
        }

        void Punch(string pin)
        {
            Home.RequestPINEntry();
            Pin.PINEntered(pin, UserValidationTypes.PIN);
        }

        [Fact]
        public void PinPunchWritesAPunchAndShowsTheConfirmation()
        {
            int before = Punches(1);
            Punch("1111");

            Assert.IsType<UserConfirmationView>(View);
            Assert.Equal("Ann", Active.ActiveEmployee.FirstName);
            // queued for the host (sync mode): the confirmation takes the layout of a punch whose direction is unknown here
            Assert.Equal(PunchStatus.Synchronized, Active.ActiveEmployee.PunchStatus);
            Assert.True(Until(() => Punches(1) == before + 1));
            // the PIN view shown again after the full-screen confirmation has the header above it
            Home.RequestPINEntry();
            Assert.True(Until(() => ((Control)RootWorkItem.Items.Get("workspace:Main")).Top > 0));
        }

        [Fact]
        public void AccessPunchPulsesTheRelay()
        {
            RootWorkItem.Services.Get<IAdminMenuPresenter>().RelayMode = RelayMode.SignalDurationAccessGranted;
            int before = PC600.Tests.Admin.AdminJobsTests.RelayPulses();
            Punch("9999");

            Assert.IsType<UserConfirmationView>(View);
            Assert.Equal(before + 1, PC600.Tests.Admin.AdminJobsTests.RelayPulses());
        }

        [Fact]
        public void BadgeSwipeOnTheSerialReaderPunches()
        {
            int before = Punches(2);
            Home.RequestDefaultView();
            Assert.IsType<DefaultView>(View);

            using (var badge = new FileStream("/tmp/ttyBadgeTestB", FileMode.Open, FileAccess.Write))
            {
                byte[] swipe = Encoding.ASCII.GetBytes("0000000002\r");
                badge.Write(swipe, 0, swipe.Length);
            }

            Assert.True(Until(() => Punches(2) == before + 1));
            Assert.True(Until(() => View is UserConfirmationView));
            Assert.Equal("Bob", Active.ActiveEmployee.FirstName);
        }

        [Fact]
        public void UnknownPinShowsNotFound()
        {
            Punch("4321");

            Assert.IsType<NotFoundView>(View);
            Assert.Equal(StopUserErrorType.UserInfoNotFound, RootWorkItem.Services.Get<INotFoundPresenter>().DisplayMode);
        }

        [Fact]
        public void PunchAgainInTheSameMinuteIsRefused()
        {
            // both punches inside one clock minute
            while (DateTime.Now.Second > 50) Thread.Sleep(500);
            int before = Punches(4);
            Punch("4444");
            Assert.True(Until(() => Punches(4) == before + 1));

            Punch("4444");

            Assert.IsType<NotFoundView>(View);
            Assert.Equal(StopUserErrorType.AddedAsDuplicate, RootWorkItem.Services.Get<INotFoundPresenter>().DisplayMode);
            Thread.Sleep(500);
            Assert.Equal(before + 1, Punches(4));
        }

        [Fact]
        public void LockedOutEmployeePunchesAfterSupervisorOverride()
        {
            int before = Punches(3);
            Punch("3333");
            Assert.IsType<UserLockoutView>(View);
            Assert.Equal(before, Punches(3));

            // UserLockoutView's Override button, then the supervisor's PIN
            Active.SupervisorOverridePIN(false);
            Assert.IsType<PINEntryView>(View);
            Pin.PINEntered("9999", UserValidationTypes.PIN);

            Assert.IsType<UserConfirmationView>(View);
            Assert.True(Until(() => Punches(3) == before + 1));
            Assert.Equal(9, Data.GetPunchesByID(3).OrderBy(p => p.TransactionID).Last().SupervisorOverrideID);

            // at 11:30, after the day's second Start, employee 7 punches; at 12:30, after the second End, he is locked out
            var time = RootWorkItem.Services.Get<ITimeService>();
            DateTime today = time.CurrentTime.Date;
            try
            {
                time.CurrentTime = today.AddHours(11.5);
                Punch("7777");
                Assert.IsType<UserConfirmationView>(View);
                time.CurrentTime = today.AddHours(12.5);
                Punch("7777");
                Assert.IsType<UserLockoutView>(View);
            }
            finally
            {
                OpenNETCF.WindowsCE.DateTimeHelper.SystemTime = DateTime.UtcNow;
            }
        }

        [Fact]
        public void TotalsShowTheWorkedHours()
        {
            Home.RequestPINThenTotals();
            Pin.PINEntered("1111", UserValidationTypes.PIN);

            Assert.IsType<ViewTotalsView>(View);
            Assert.Equal(12.5m, Active.WorkedHoursForUser());
        }

        [Fact]
        public void TransferWritesThePunchWithTheNewDepartment()
        {
            int before = Punches(5);
            Home.RequestPINThenTransfer();
            Pin.PINEntered("5555", UserValidationTypes.PIN);
            Assert.IsType<EmployeeTransferDepartmentView>(View);

            Active.SetDepartmentAndConfirm(Active.GetDepartments().Single(d => d.DepartmentID == 2));

            Assert.IsType<EmployeeTransferDeptConfirmView>(View);
            Assert.True(Until(() => Punches(5) == before + 1));
            Assert.Equal(2, Data.GetPunchesByID(5).OrderBy(p => p.TransactionID).Last().Department.DepartmentID);
        }

        [Fact]
        public void TipWritesATipsRow()
        {
            int before = Data.GetTipsByID(Data.GetEmployeeByID(6).GetID()).Length;
            Home.RequestPINThenTips();
            Pin.PINEntered("6666", UserValidationTypes.PIN);
            var entry = Assert.IsType<EmployeeAmountEntryView>(View);

            // the keys 1 2 5 0 and Enter (two decimals, as the new device's SystemInfo has it)
            foreach (string key in new[] { "amount1", "amount2", "amount5", "amount0", "amountEnter" })
                Touch.Down(entry.Controls[key]);

            Assert.IsType<EmployeeAmountEntryConfirmView>(View);
            var tips = Data.GetTipsByID(Data.GetEmployeeByID(6).GetID());
            Assert.Equal(before + 1, tips.Length);
            Assert.Contains(tips, t => t.Amount == 12.5m);
        }

        // Enter amounts, then home by the header logo or by the "Not found" of an unknown PIN: the supervisor's PIN
        // opens the employee list, not the amount view
        [Fact]
        public void GoingHomeDropsThePendingAmountEntry()
        {
            Home.RequestPINThenTips();
            Touch.Click((Control)m_form.GetType().GetField("m_iconLogo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form));
            Assert.IsType<DefaultView>(View);
            Home.RequestDeviceSupervisor();
            Pin.PINEntered("9999", UserValidationTypes.PIN);
            Assert.IsType<EmployeeListView>(View);

            Home.RequestPINThenTips();
            Pin.PINEntered("4321", UserValidationTypes.PIN);
            Touch.Click((Control)View);
            Assert.IsType<DefaultView>(View);
            Home.RequestDeviceSupervisor();
            Pin.PINEntered("9999", UserValidationTypes.PIN);
            Assert.IsType<EmployeeListView>(View);
        }
    }
}

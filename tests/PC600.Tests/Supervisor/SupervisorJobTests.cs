/*
 * Drives each supervisor job through the running shell, then checks the database rows it changed
 * and the screen it leaves. Run hands ShellStart a TestProgram whose OnApplicationRun shows the
 * form and waits for the pre-built views. It then runs the job, stops the running services and
 * closes the form. Any exception it catches is rethrown once ShellStart.Start returns. Every job
 * first loads the fixture tables plus a lockout for Bob and lets the supervisor in. The message
 * loop is pumped between steps so queued UI work and writes from other threads can land. Dispose
 * empties the container for the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using OpenNETCF.IoC;
using OpenNETCF.Schedule;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell;
using PC600.Shell.Views;
using Xunit;

namespace PC600.Tests.Supervisor
{
    // The supervisor jobs on the running shell: the program started as Program.Main starts it
    // (fresh /FlashDisk/PC600.sdf), the tables loaded as POST /Update + POST /{Table} load them (IDataTransactionService),
    // the supervisor (PIN 9999) let in by DefaultPresenter/PINPresenter, each job driven through EmployeeAdminPresenter
    // as its views call it and confirmed with MessageView's OK button. All of it runs on the form's thread.
    public class SupervisorJobTests : IDisposable
    {
        /// <summary>
        /// Fixture rows loaded into the fresh database. Employees 101 and 102 are in class 1, and
        /// 109 is in class 2, the row named Supervisor.
        /// </summary>
        static readonly string[] Tables =
        {
            "<table name=\"EmployeeClasses\"><entity><EmployeeClassID>1</EmployeeClassID><EmployeeClassName>Employee</EmployeeClassName></entity><entity><EmployeeClassID>2</EmployeeClassID><EmployeeClassName>Supervisor</EmployeeClassName></entity></table>",
            "<table name=\"Departments\"><entity><DepartmentID>1</DepartmentID><DepartmentName>Bakery</DepartmentName></entity></table>",
            "<table name=\"PayClasses\"><entity><PayClassID>1</PayClassID><PayClassName>Hourly</PayClassName></entity></table>",
            "<table name=\"EmployeeTypes\"><entity><EmployeeTypeID>1</EmployeeTypeID><EmployeeTypeName>Full time</EmployeeTypeName></entity></table>",
            "<table name=\"Environments\"><entity><EnvironmentID>1</EnvironmentID><InAudioCueID>0</InAudioCueID><InMessage>Welcome</InMessage><OutAudioCueID>0</OutAudioCueID><OutMessage>Goodbye</OutMessage><UseRanges>false</UseRanges></entity></table>",
            "<table name=\"MessageList\"><entity><MessageID>1</MessageID><MessageText>See Sue today</MessageText></entity></table>",
            "<table name=\"TransactionTypes\"><entity><TransactionTypeID>0</TransactionTypeID><TransactionTypeDisplay>Punch</TransactionTypeDisplay></entity><entity><TransactionTypeID>2</TransactionTypeID><TransactionTypeDisplay>PunchAsSupervisor</TransactionTypeDisplay></entity></table>",
            "<table name=\"Employees\">" + Employee(101, "Ann", 1, "1111") + Employee(102, "Bob", 1, "2222") + Employee(109, "Sue", 2, "9999") + "</table>"
        };

        /// <summary>
        /// Builds one Employees entity with a new GUID on each call. The badge is "000000", the ID,
        /// then "0", so 101 gives 0000001010.
        /// </summary>
        static string Employee(int id, string name, int classId, string pin)
        {
            return "<entity><EmployeeID>" + id + "</EmployeeID><GUID>" + Guid.NewGuid() + "</GUID><FirstName>" + name + "</FirstName><LastName>Test</LastName><EmployeeClassID>" + classId +
                "</EmployeeClassID><EmployeePIN>" + pin + "</EmployeePIN><BadgeNumber>000000" + id + "0</BadgeNumber><EmployeeStatus>1</EmployeeStatus><DepartmentID>1</DepartmentID><PayClassID>1</PayClassID>" +
                "<EmployeeTypeID>1</EmployeeTypeID><EnvironmentID>1</EnvironmentID><SupportedUserValidationTypes>3</SupportedUserValidationTypes><OverrideNextPunch>false</OverrideNextPunch></entity>";
        }

        class TestProgram : Program
        {
            /// <summary>
            /// Set by Run; called once from OnApplicationRun.
            /// </summary>
            public Action Job;
            /// <summary>
            /// Keeps the first failure only: `Error ?? e` stops a later unhandled exception from
            /// hiding the job's own assertion.
            /// </summary>
            public Exception Error;

            public override void OnApplicationRun(Form form)
            {
                form.Show();
                PC600.Tests.Shell.PrebuiltViews.Wait();
                // Caught so the services below still stop and the form still closes when the job
                // fails.
                try { Job(); }
                catch (Exception e) { Error = Error ?? e; }
                // as the program ends (DefaultView.ApplicationExit): time, device and badge services stop, event:Shutdown
                RootWorkItem.Services.Get<IDefaultPresenter>().StopRunningServices();
                // Disposed only when the registered schedule service implements IDisposable;
                // otherwise `as` yields null and the step is skipped.
                var schedule = RootWorkItem.Services.Get<IScheduleService>() as IDisposable;
                if (schedule != null) schedule.Dispose();
                form.Close();
            }

            public override void OnUnhandledException(Exception ex) { Error = Error ?? ex; }
        }

        // as the program does once its form has closed (and the web server let go of its port)
        public void Dispose()
        {
            // Stop is called only when a web data service is registered.
            var web = RootWorkItem.Services.Get<IWebDataService>();
            if (web != null) web.Stop();
            RootWorkItem.Services.Clear();
            RootWorkItem.Items.Clear();
        }

        static T Get<T>() { return RootWorkItem.Services.Get<T>(); }
        static IEmployeeAdminPresenter Admin { get { return Get<IEmployeeAdminPresenter>(); } }
        static IDataService Data { get { return Get<IDataService>(); } }
        static object CurrentView { get { return Get<IStateService>().CurrentView; } }

        /// <summary>
        /// Runs DoEvents every 10 ms for the given time, 300 ms by default, so work posted to the
        /// form's thread gets done.
        /// </summary>
        static void Pump(int ms = 300)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
        }

        /// <summary>
        /// At most 100 rounds of 50 ms, about 5 s. It returns quietly when time runs out, so the
        /// caller's next assertion reports the failure.
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Pump(50);
        }

        // start the program, load the tables, let the supervisor in, then run the job
        static void Run(Action job)
        {
            var program = new TestProgram
            {
                Job = () =>
                {
                    // Lets the just-shown form settle before the tables are loaded.
                    Pump();
                    // Bob may not punch after 00:01 today
                    HostTables.Load(Tables.Concat(new[] { "<table name=\"Lockouts\"><entity><LockoutID>1</LockoutID><EmployeeID>102</EmployeeID><LockoutDate>" +
                        Get<ITimeService>().CurrentTime.Date.ToString("s") + "</LockoutDate><LockoutTime>2000-01-01T00:01:00</LockoutTime><LockoutType>2</LockoutType></entity></table>" }).ToArray());
                    // Gives work queued by the load a chance to run before the supervisor signs
                    // in.
                    Pump();
                    SupervisorIn();
                    job();
                }
            };
            // A fresh database, so each test sees only these tables and the rows its own job adds.
            ShellStart.Start(program, true);
            // ExceptionDispatchInfo rethrows the job's exception with its original stack trace, so
            // xUnit reports the failing line.
            if (program.Error != null)
                ExceptionDispatchInfo.Capture(program.Error).Throw();
        }

        // Supervisor on the home screen, then Sue's PIN: the employee list
        static void SupervisorIn()
        {
            // The PIN goes straight to the presenter instead of through the keypad view.
            Get<IDefaultPresenter>().RequestDeviceSupervisor();
            Pump();
            Get<IPINPresenter>().PINEntered("9999", UserValidationTypes.PIN);
            Pump();
            // Failing here points at setup, such as the tables or the PIN, rather than at the job
            // under test.
            Assert.IsType<EmployeeListView>(CurrentView);
        }

        // the list view's tap on an employee
        static void Pick(int employeeId)
        {
            // Single throws if the employee is missing from the list or appears twice.
            Admin.ViewEmployeeDetails(Admin.GetEmployeeList(EmployeeSortOrder.ByNameAscending).Single(e => e.EmployeeID == employeeId));
            Pump();
        }

        // the message view's single OK button
        static void OK()
        {
            // The view holds several ImageButtons; the job's confirmation must leave exactly one
            // visible, or Single throws.
            var view = Assert.IsType<MessageView>(CurrentView);
            var ok = view.Controls.OfType<ImageButton>().Single(b => b.Visible);
            PC600.Tests.Shell.Touch.Click(ok);
            // Longer than the default pump, since the confirmation's write and the next view both
            // follow the tap.
            Pump(700);
        }

        [Fact]
        public void AddEmployee()
        {
            Run(() =>
            {
                // The test expects the new row to take ID 110, one above the highest loaded ID
                // 109.
                Admin.AddNewEmployeePrompt();
                Pump();
                OK();

                var added = Data.GetEmployeeByID(110);
                Assert.Contains("110", added.FirstName);
                Assert.Equal(EmployeeClassification.Regular, added.EmployeeClass.EmployeeClassID);
                Assert.IsType<EmployeeDetailView>(CurrentView);
            });
        }

        [Fact]
        public void DeleteAPunch()
        {
            Run(() =>
            {
                var ann = Data.GetEmployeeByID(101);
                // A punch 30 minutes before the clock's time, so it falls on today unless the test
                // runs just after midnight.
                Data.AddPunch(Data.CreateRegistrationForEmployee(ann, Get<ITimeService>().CurrentTime.AddMinutes(-30), 0, TransactionTypes.Punch));
                // Waited for, because the punch shows up in the database only some time after
                // AddPunch.
                PumpUntil(() => Data.GetPunchesByID(101).Length == 1);
                Pick(101);
                Admin.PunchListRequested();
                Pump();
                // listed in the clock's 12-hour time
                Assert.Matches(@"^\d\d:\d\d [AP]M$", Assert.IsType<PunchListView>(CurrentView).Controls.OfType<ImageButton>().Single(b => b.Visible && b.Tag is PC600.Infrastructure.BusinessEntities.IPunch).CenterText);

                // Today's list holds only that one punch, so Single picks it.
                Admin.PromptDeletePunch(Admin.GetPunchListForAdministeredEmployee(Get<ITimeService>().CurrentTime.Date).Single());
                Pump();
                OK();

                PumpUntil(() => Data.GetPunchesByID(101).Length == 0);
                Assert.Empty(Data.GetPunchesByID(101));
                Assert.IsType<PunchListView>(CurrentView);
            });
        }

        [Fact]
        public void AddAMissedPunch()
        {
            Run(() =>
            {
                // The missed punch is at 09:07 yesterday, the day the list is stepped back to
                // below.
                DateTime today = Get<ITimeService>().CurrentTime.Date, time = today.AddDays(-1).AddHours(9).AddMinutes(7);
                Pick(101);
                // the punch list's day back, then its Add punch
                Admin.PunchListRequested();
                Pump();
                var list = Assert.IsType<PunchListView>(CurrentView);
                // Down then Up at once, so the held button stops repeating after its first step.
                PC600.Tests.Shell.Touch.Down(list.Controls["btnDayDown"]);
                PC600.Tests.Shell.Touch.Up(list.Controls["btnDayDown"]);
                PC600.Tests.Shell.Touch.Click(list.Controls["btnAddPunch"]);
                Pump();
                // The time the supervisor enters on the add-punch screen.
                Admin.PromptAddPunch(time);
                Pump();
                OK();

                PumpUntil(() => Data.GetPunchesByID(101).Length == 1);
                var punch = Data.GetPunchesByID(101).Single();
                Assert.Equal(time, punch.RecordedOn);
                // Punches entered by the supervisor take the Missed transaction type, not the
                // Punch type the clock records.
                Assert.Equal((int)TransactionTypes.Missed, punch.TransactionType.TransactionTypeID);

                // back on the list the added punch's day is kept; after a screen timeout the next visit starts on today
                Func<string> shown = () => ((ImageButton)list.Controls["lblDate"]).CenterText;
                Assert.Same(list, CurrentView);
                // With this format, a punch on Tuesday 5 March 2024 shows as "Tue 3/5/24".
                Assert.Equal(time.ToString("ddd %M/%d/yy"), shown());
                // Called directly, as the shell's timeout would call it; the view leaves the admin
                // screens.
                list.OnScreenTimeout();
                Pump();
                // The timeout signed the supervisor out, so the supervisor is let in again.
                SupervisorIn();
                Pick(101);
                Admin.PunchListRequested();
                Pump();
                Assert.Equal(today.ToString("ddd %M/%d/yy"), shown());
            });
        }

        [Fact]
        public void OverrideALockout()
        {
            Run(() =>
            {
                // The Lockouts row loaded in Run blocks Bob from 00:01 today.
                Assert.False(Data.EmployeeCanPunch(Data.GetEmployeeByID(102)));
                Pick(102);

                Admin.PromptEmployeeLockoutOverride(false);
                Pump();
                OK();

                // The override sets the flag on the employee row, which EmployeeCanPunch then
                // honours.
                Assert.True(Data.GetEmployeeByID(102).OverrideNextPunch);
                Assert.True(Data.EmployeeCanPunch(Data.GetEmployeeByID(102)));
            });
        }

        [Fact]
        public void ChangePINAndADuplicateIsRefused()
        {
            Run(() =>
            {
                Pick(101);
                Admin.PINRegistrationRequested();
                Pump();

                // 2222 is Bob's PIN, so it is refused and Ann keeps 1111.
                Admin.ValidateAndPromptNewPIN("2222");
                Pump();
                Assert.IsType<NotFoundView>(CurrentView);
                Assert.Equal("1111", Data.GetEmployeeByID(101).EmployeePIN);

                Admin.ValidateAndPromptNewPIN("4444");
                Pump();
                OK();
                Assert.Equal("4444", Data.GetEmployeeByID(101).EmployeePIN);
                // Single also shows that no other employee shares the new PIN.
                Assert.Equal(101, Data.GetEmployeeByPIN("4444").Single().EmployeeID);
            });
        }

        [Fact]
        public void ChangeBadgeBySwipe()
        {
            Run(() =>
            {
                Pick(101);
                Admin.EmployeeSettingsBadgeRequested();
                Pump();
                Admin.PromptSwipeBadge();
                Pump();

                // Stands in for a badge held to the reader: the presenter receives it as a swiped
                // badge.
                Get<IProxBadgeService>().RaiseBadgePresented("0000005555");
                Pump();
                OK();

                Assert.Equal("0000005555", Data.GetEmployeeByID(101).BadgeNumber);
                Assert.IsType<EmployeeSettingsView>(CurrentView);
            });
        }

        [Fact]
        public void NextPunchTextMessageShowsAtTheNextPunch()
        {
            Run(() =>
            {
                Pick(101);
                Admin.EmployeeSendTextMessageRequested();
                Pump();
                // The message list holds one row, so Single picks it.
                Admin.PromptSetTextMessage(Admin.GetMessageList().Single());
                Pump();
                OK();

                // Ann signs in at the clock with her PIN, as an employee would.
                Get<IDefaultPresenter>().RequestPINEntry();
                Pump();
                Get<IPINPresenter>().PINEntered("1111", UserValidationTypes.PIN);
                Pump();
                var confirmation = Assert.IsType<UserConfirmationView>(CurrentView);
                // Read by reflection from the confirmation view's private field.
                Assert.Equal("See Sue today", typeof(UserConfirmationView).GetField("m_textMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(confirmation));
            });
        }
    }
}

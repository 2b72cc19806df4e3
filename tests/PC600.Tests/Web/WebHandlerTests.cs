/*
 * Drives the terminal's built-in web server over HTTP on the loopback address and checks both what
 * its handlers answer and what they change in the local data service. The fixture starts the
 * modules once for the class, and every test shares that server and database, so counts are read
 * before and after an action rather than assumed from zero. Send is the single request path, and
 * Get and Ok wrap it with status assertions. Employee and PostEmployees build the XML table bodies
 * the handlers take, and Punch adds punches through IDataService and then polls until they are
 * stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.WindowsCE;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using Xunit;

namespace PC600.Tests.Web
{
    // The program's modules (011's, PC600.DAL, PC600.Padarn) on an empty /FlashDisk; PC600.Padarn's WebDataService
    // starts the web server from the test run's config (App.config: WebServer on port 18089). One database for the
    // class: the handlers keep the data provider in statics.
    public class WebFixture : IDisposable
    {
        /// <summary>
        /// xUnit builds this once for WebHandlerTests through IClassFixture, so every test in the
        /// class talks to the server and database started here.
        /// </summary>
        public WebFixture()
        {
            Modules.Start(new PC600.Infrastructure.Module(), new PC600.DAL.Module(), new PC600.Padarn.Module());
        }

        /// <summary>
        /// Called by xUnit after the class's last test; it stops the server that starting the
        /// modules brought up.
        /// </summary>
        public void Dispose()
        {
            RootWorkItem.Services.Get<IWebDataService>().Stop();
        }
    }

    /// <summary>
    /// Created through RootWorkItem.Items so the container wires its EventSubscription. Received is
    /// static so a test can read it without holding the instance that AddNew made.
    /// </summary>
    public class SystemInfoSubscriber
    {
        public static ISystemInfo Received;

        /// <summary>
        /// ThreadOption.Caller runs the handler on the publishing thread, which the test relies on
        /// when it reads Received right after Ok returns, with no wait.
        /// </summary>
        [EventSubscription("event:SystemInfoChanged", ThreadOption.Caller)]
        public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> e)
        {
            Received = e.Value;
        }
    }

    public class WebHandlerTests : IClassFixture<WebFixture>
    {
        /// <summary>
        /// GetResponse throws a WebException for error statuses. The filter keeps that error
        /// response so its status and body come back like a success: GET /NoSuchTable returns 404
        /// in status instead of throwing. A WebException with no response, such as a refused
        /// connection, still propagates.
        /// </summary>
        static string Send(string verb, string path, string body, out HttpStatusCode status)
        {
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:18089" + path);
            request.Method = verb;
            // Sends the loopback request directly rather than through any system proxy.
            request.Proxy = null;
            // A null body opens no request stream, so GET requests go out without one.
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                status = response.StatusCode;
                return reader.ReadToEnd();
            }
        }

        static string Get(string path)
        {
            HttpStatusCode status;
            string body = Send("GET", path, null, out status);
            Assert.Equal(HttpStatusCode.OK, status);
            return body;
        }

        /// <summary>
        /// Puts the status and the server's answer into the failure message, so a rejected body
        /// shows why.
        /// </summary>
        static void Ok(string verb, string path, string body)
        {
            HttpStatusCode status;
            string answer = Send(verb, path, body, out status);
            Assert.True(status == HttpStatusCode.OK, status + ": " + answer);
        }

        /// <summary>
        /// Only the ID and GUID vary; the name and class are fixed. The GUID is what a punch
        /// follows when the host renumbers employees.
        /// </summary>
        static string Employee(int employeeId, Guid guid)
        {
            return "<entity><EmployeeID>" + employeeId + "</EmployeeID><GUID>" + guid +
                "</GUID><FirstName>Ann</FirstName><LastName>Lee</LastName><EmployeeClassID>1</EmployeeClassID></entity>";
        }

        // the tables come inside a transaction, as the host sends them (Complete rebuilds the caches)
        static void PostEmployees(params string[] employees)
        {
            Ok("POST", "/Update", "<update action=\"Start\" />");
            Ok("POST", "/TransactionTypes", "<table name=\"TransactionTypes\"><entity><TransactionTypeID>0</TransactionTypeID><TransactionTypeDisplay>Punch</TransactionTypeDisplay></entity></table>");
            Ok("POST", "/Environments", "<table name=\"Environments\"><entity><EnvironmentID>1</EnvironmentID><InAudioCueID>0</InAudioCueID><OutAudioCueID>0</OutAudioCueID></entity></table>");
            Ok("POST", "/Employees", "<table name=\"Employees\">" + string.Concat(employees) + "</table>");
            Ok("POST", "/Update", "<update action=\"Complete\" />");
        }

        /// <summary>
        /// Each call replaces the Employees table with just this one employee, so earlier employees
        /// drop out of the table. Their punches stay, as the renumbering test shows for Cy.
        /// </summary>
        static IPunch AddPunch(int employeeId, DateTime time)
        {
            PostEmployees(Employee(employeeId, Guid.NewGuid()));
            return Punch(employeeId, time);
        }

        /// <summary>
        /// The wait is bounded at 100 polls of 100 ms, about 10 s, and returns even if nothing was
        /// stored. It ends as soon as the employee has any punch, so an earlier punch for the same
        /// ID ends it at once.
        /// </summary>
        static IPunch Punch(int employeeId, DateTime time)
        {
            var data = RootWorkItem.Services.Get<IDataService>();
            var punch = data.CreateRegistrationForEmployee(data.GetEmployeeByID(employeeId), time, 0, TransactionTypes.Punch);
            data.AddPunch(punch);
            // the local store writes the punch on its own thread
            for (int i = 0; i < 100 && data.GetPunchesByID(employeeId).Length == 0; i++)
                Thread.Sleep(100);
            return punch;
        }

        [Fact]
        public void StatusPageShowsTheMacAndTheDeviceTime()
        {
            Assert.Contains("MAC: " + RootWorkItem.Services.Get<IDeviceService>().MACAddress + "<br>Current Device Time: " + DateTime.Now.ToString("MM/dd/yyyy"), Get("/"));
        }

        [Fact]
        public void PolicyFilesAllowEveryDomain()
        {
            Assert.Contains("<domain uri=\"*\"/>", Get("/crossdomain.xml"));
            Assert.Contains("<domain uri=\"*\"/>", Get("/clientaccesspolicy.xml"));
        }

        [Fact]
        public void TableNamesListsTheDatabaseTables()
        {
            string xml = Get("/TableNames");

            Assert.StartsWith("<?xml", xml);
            Assert.Contains("<Table Name=\"Employees\" />", xml);
            Assert.Contains("<Table Name=\"Punches\" />", xml);
        }

        [Fact]
        public void TableComesAsXmlAndAnUnknownTableIs404()
        {
            Ok("POST", "/TransactionTypes", "<table name=\"TransactionTypes\"><entity><TransactionTypeID>1</TransactionTypeID><TransactionTypeDisplay>Transfer</TransactionTypeDisplay></entity></table>");

            Assert.Contains("Transfer", Get("/TransactionTypes"));
            HttpStatusCode status;
            Send("GET", "/NoSuchTable", null, out status);
            Assert.Equal(HttpStatusCode.NotFound, status);
        }

        [Fact]
        public void NewPunchIsCountedAndListedAsNewOnly()
        {
            // Read first because the shared database already holds punches from other tests.
            int before = int.Parse(Get("/Punches/count"));
            var punch = AddPunch(7, DateTime.Today.AddHours(8));

            Assert.Equal(before + 1, int.Parse(Get("/Punches/count")));
            Assert.Contains(punch.GUID.ToString(), Get("/Punches/NewOnly"), StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void MarkAsSentTakesThePunchOutOfNewOnly()
        {
            var punch = AddPunch(8, DateTime.Today.AddHours(9));
            int before = int.Parse(Get("/Punches/count"));

            // The command's guidList carries the punch's TransactionID. The count then drops by
            // one, so /Punches/count counts only punches not yet marked as sent.
            Ok("PUT", "/Punches", "<command name=\"MarkAsSent\"><guidList>" + punch.TransactionID + "</guidList></command>");

            Assert.Equal(before - 1, int.Parse(Get("/Punches/count")));
            Assert.DoesNotContain(punch.GUID.ToString(), Get("/Punches/NewOnly"), StringComparison.OrdinalIgnoreCase);
        }

        // the host renumbers Ann 61 -> 62 and Bob 62 -> 63, and leaves Cy (65) out once: each punch follows its
        // employee's GUID, and Cy's keeps his number for when he is sent again
        [Fact]
        public void RenumberedEmployeesKeepTheirOwnPunches()
        {
            Guid ann = Guid.NewGuid(), bob = Guid.NewGuid(), cy = Guid.NewGuid();
            PostEmployees(Employee(61, ann), Employee(62, bob), Employee(65, cy));
            var annPunch = Punch(61, DateTime.Today.AddHours(6));
            var bobPunch = Punch(62, DateTime.Today.AddHours(7));
            var cyPunch = Punch(65, DateTime.Today.AddHours(8));

            // Cy is left out here, so he is missing from the Employees table while his punch stays
            // stored under 65 until the next post sends him again.
            PostEmployees(Employee(62, ann), Employee(63, bob));

            // the table as stored (the punch cache is not reloaded by Complete)
            string punches = Get("/Punches");
            Assert.Contains("<EmployeeID>62</EmployeeID><GUID>" + annPunch.GUID + "</GUID>", punches);
            Assert.Contains("<EmployeeID>63</EmployeeID><GUID>" + bobPunch.GUID + "</GUID>", punches);

            PostEmployees(Employee(62, ann), Employee(63, bob), Employee(65, cy));
            Assert.Contains("<EmployeeID>65</EmployeeID><GUID>" + cyPunch.GUID + "</GUID>", Get("/Punches"));
        }

        [Fact]
        public void TableReplacedInsideATransactionIsThereAfterComplete()
        {
            Ok("POST", "/Update", "<update action=\"Start\" />");
            Ok("POST", "/Employees", "<table name=\"Employees\"><entity><EmployeeID>42</EmployeeID><GUID>" + Guid.NewGuid() +
                "</GUID><FirstName>Zed</FirstName><LastName>Moe</LastName><EmployeeClassID>1</EmployeeClassID></entity></table>");
            Ok("POST", "/Update", "<update action=\"Complete\" />");

            Assert.Equal("Zed", RootWorkItem.Services.Get<IDataService>().GetEmployeeByID(42).FirstName);
            Assert.Contains("Zed", Get("/Employees"));
        }

        [Fact]
        public void PutDeviceTimeSetsTheClockAndAnUnparsableOneIs400()
        {
            try
            {
                // Sets the device clock through the handler; the year read back from
                // DateTimeHelper.SystemTime shows the body was parsed and applied.
                Ok("PUT", "/DeviceTime", "<Time>2030-01-02T03:04:05</Time>");
                Assert.Equal(2030, DateTimeHelper.SystemTime.Year);

                HttpStatusCode status;
                // An unparsable time gives 400 rather than leaving the clock at some default.
                Send("PUT", "/DeviceTime", "<Time>not a time</Time>", out status);
                Assert.Equal(HttpStatusCode.BadRequest, status);
            }
            finally
            {
                // Runs even when an assertion fails, so later tests that compare against
                // DateTime.Now, such as the status page's date, do not see a clock set to 2030.
                DateTimeHelper.SystemTime = DateTime.UtcNow;
            }
        }

        [Fact]
        public void PutSystemInfoRaisesSystemInfoChanged()
        {
            // Received is cleared after registering, so a value left by an earlier
            // SystemInfoChanged event cannot make the assertions pass.
            RootWorkItem.Items.AddNew<SystemInfoSubscriber>();
            SystemInfoSubscriber.Received = null;

            // The body holds only IdleMessageTimeout. The asserts check that both the event's
            // value and the stored system info carry 7000.
            Ok("PUT", "/SystemInfo", "<table name=\"SystemInfo\"><entity><IdleMessageTimeout>7000</IdleMessageTimeout></entity></table>");

            Assert.NotNull(SystemInfoSubscriber.Received);
            Assert.Equal(7000, SystemInfoSubscriber.Received.IdleMessageTimeout);
            Assert.Equal(7000, RootWorkItem.Services.Get<IDataService>().GetSystemInfo().IdleMessageTimeout);
        }
    }
}

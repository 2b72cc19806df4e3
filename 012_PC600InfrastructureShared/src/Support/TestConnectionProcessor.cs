/*
 * Runs a fixed chain of network checks on a background thread and reports each step and the final
 * outcome through events. Start launches ProcessTests at most once at a time per instance. Each
 * step runs only if the one before succeeded: resolve and connect to a public host, then resolve
 * and connect to the service host on port 443, then the two caller-supplied checks. The finally
 * block always picks a diagnostic message, fires TestComplete and clears IsRunning so Start works
 * again; Stop and Dispose cancel by aborting the thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PC600.Infrastructure.Shared.Support.Models;
using System.Linq;

namespace PC600.Infrastructure.Shared.Support
{
    public class TestConnectionProcessor : IDisposable
    {
        #region Members ====================================================

        /// <summary>
        /// Static, so one lock object is shared by every instance even though IsRunning belongs to
        /// each instance.
        /// </summary>
        private static object Synclock = new object();
        /// <summary>
        /// A DNS answer whose first address equals this is treated as a failed resolution.
        /// </summary>
        private const string BadIpAddress = "0.0.0.0";
        private bool StopProcessing = false;
        private Thread ProcessThread = null;
        private const string GoogleAddress = @"www.google.com";
        private string PcoHostAddress;
        private const int PcoHostPort = 443;
        /// <summary>
        /// ProcessTests keeps looping while the numeric value of the step is below this limit;
        /// values the switch does not name fall to its default branch and do nothing.
        /// </summary>
        private const int StepLimit = 7;

        /// <summary>
        /// Caller-supplied checks for the last two steps, set once by the constructor and cleared
        /// by Dispose.
        /// </summary>
        private Func<bool> TestIsAvailable;
        private Func<bool> TestDoesTerminalExist;

        #endregion

        #region Events ====================================================

        /// <summary>
        /// Handlers for both events run on the worker thread, not on the thread that called Start.
        /// </summary>
        public event ProgressUpdateDelegate ProgressUpdate;
        public event TestCompleteDelegate TestComplete;

        #endregion

        public TestConnectionProcessor(string inPcoHostAddress, Func<bool> IsAvailableFunc, Func<bool> TerminalExistsFunc)
        {
            // An empty host is rejected as well as a null one, since IsNullOrEmpty covers both.
            if(string.IsNullOrEmpty(inPcoHostAddress))
            {
                throw new ArgumentNullException("inHostAddress");
            }

            if (IsAvailableFunc == null)
            {
                throw new ArgumentNullException("IsAvailableFunc");
            }

            if (TerminalExistsFunc == null)
            {
                throw new ArgumentNullException("TerminalExistsFunc");
            }

            //
            // Set Parameters
            //
            PcoHostAddress = inPcoHostAddress;
            TestIsAvailable = IsAvailableFunc;
            TestDoesTerminalExist = TerminalExistsFunc;
        }

        private bool IsRunning = false;
        public void Start()
        {
            var startProcessThread = false;

            // Checking and setting IsRunning under the lock means two overlapping Start calls
            // start only one thread; the second returns without doing anything.
            lock (Synclock)
            {
                startProcessThread = !IsRunning;
                if (startProcessThread)
                {
                    IsRunning = true;
                }
            }

            if (startProcessThread)
            {
                //
                // Spin up thread to process test
                //
                ProcessThread = new Thread(new ThreadStart(ProcessTests))
                {
                    IsBackground = true
                };
                // The thread was marked as background, so it does not keep the process alive if
                // the app exits mid-test.
                ProcessThread.Start();
            }
        }

        public void Stop()
        {
            StopProcessing = true;

            if (ProcessThread != null)
            {
                try
                {
                    // Abort raises ThreadAbortException on the worker, which ProcessTests maps to
                    // ProcessCanceled; its finally block then still tags the result and fires
                    // TestComplete.
                    ProcessThread.Abort();
                }
                catch
                {
                    // Eat
                }
            }
        }

        private void ProcessTests()
        {
            var TestResult = new TestConnectionResult();

            try
            {
                // Process Tests in order
                for (var step = TestConnectionStep.GoogleDns; (int)step < StepLimit; step++)
                {
                    // Each case reads the flag set by the case before it, so once one step fails
                    // every later flag is set false without running its test or firing
                    // ProgressUpdate. For example, if the Google DNS lookup fails, the run fires a
                    // single progress event and ends with the five later flags false.
                    switch (step)
                    {
                        case TestConnectionStep.GoogleDns:
                        {
                            TestResult.GoogleDnsResolution = FireStep(TestConnectionStep.GoogleDns, () => TestDnsResolution(GoogleAddress));
                            break;
                        }

                        case TestConnectionStep.GooglePing:
                        {
                            // Port 80 is tried on the public host, whereas the service host is
                            // tried on PcoHostPort.
                            TestResult.GooglePing = (TestResult.GoogleDnsResolution) ? FireStep(TestConnectionStep.GooglePing, () => TestPortPing(GoogleAddress, 80)) : false;
                            break;
                        }

                        case TestConnectionStep.PCODns:
                        {
                            TestResult.PCOServiceDnsResolution = (TestResult.GooglePing) ? FireStep(TestConnectionStep.PCODns, () => TestDnsResolution(PcoHostAddress)) : false;
                            break;
                        }

                        case TestConnectionStep.PCOPortPing:
                        {
                            TestResult.PCOServicePortPing = (TestResult.PCOServiceDnsResolution) ? FireStep(TestConnectionStep.PCOPortPing, () => TestPortPing(PcoHostAddress, PcoHostPort)) : false;
                            break;
                        }

                        case TestConnectionStep.PCOIsAvailable:
                        {
                            TestResult.PCOServiceAvailable = (TestResult.PCOServicePortPing) ? FireStep(TestConnectionStep.PCOIsAvailable, () => TestPcoIsAvailable()) : false;
                            break;
                        }

                        case TestConnectionStep.TerminalExists:
                        {
                            TestResult.TerminalExists = (TestResult.PCOServiceAvailable) ? FireStep(TestConnectionStep.TerminalExists, () => TestTerminalExistsInPco()) : false;
                            break;
                        }

                        default:
                        {
                            /* Eat things we don't care about */
                            break;
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // A cancel keeps the flags as far as the run got; steps not yet reached keep their
                // default false.
                TestResult.ProcessCanceled = true;
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, goes to ErrorMessage, and the
                // flags reached so far are kept.
                TestResult.ErrorMessage = ex.ToString();

                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
            finally
            {
                // Runs on success, failure and cancel alike, in this order: the message is set
                // first so TestComplete handlers see it, and IsRunning is reset last.
                TagResult(TestResult);
                FireTestComplete(TestResult);

                //
                // Reset flag
                //
                IsRunning = false;
            }
        }

        /// <summary>
        /// Picks the message for the first failed flag in chain order and stops there; when every
        /// flag is true, Result is left unset. ProcessCanceled is not checked, so a run canceled
        /// after the two Google steps reports "Service not found. Check DNS".
        /// </summary>
        private void TagResult(TestConnectionResult Result)
        {
            if (!Result.GoogleDnsResolution)
            {
                Result.Result = "Check network and DNS settings";
                return;
            }

            if (!Result.GooglePing)
            {
                Result.Result = "Check network connectivity";
                return;
            }

            if (!Result.PCOServiceDnsResolution)
            {
                Result.Result = "Service not found. Check DNS";
                return;
            }

            if (!Result.PCOServicePortPing)
            {
                Result.Result = "Port 443 not available";
                return;
            }

            if (!Result.PCOServiceAvailable)
            {
                Result.Result = "Service not responding";
                return;
            }

            if (!Result.TerminalExists)
            {
                Result.Result= "Clock not setup in PCO";
                return;
            }
        }

        /// <summary>
        /// The test runs to completion before the progress event fires, and the event reports the
        /// same value that is returned.
        /// </summary>
        private bool FireStep(TestConnectionStep Step, Func<bool> RunTest)
        {
            var success = RunTest.Invoke();
            FireProgressUpdate(Step, success);

            return success;
        }

        private bool TestDnsResolution(string Address)
        {
            var isAvailable = false;

            try
            {
                var result = Dns.GetHostEntry(Address);
                // Only the first address in the list is judged; any lookup exception, an unknown
                // host included, counts as not resolved.
                if (result != null && result != null && result.AddressList.Length > 0)
                {
                    var address = result.AddressList.First().ToString();
                    isAvailable = (address.Equals(BadIpAddress)) ? false : true;
                }
            }
            catch (ThreadAbortException)
            {
                // Squash
            }
            catch
            {
                // Squash
            }

            return isAvailable;
        }

        /// <summary>
        /// No exceptions are caught here, so a failed lookup propagates to TestPortPing. An empty
        /// address list returns null, and a list with no IPv4 entry makes FirstOrDefault yield
        /// null, so the ToString call throws. Either way TestPortPing's catch turns the outcome
        /// into false.
        /// </summary>
        private string GetDnsAddress(string Host)
        {
            var Result = (string)null;

            var result = Dns.GetHostEntry(Host);
            if (result != null && result != null && result.AddressList.Length > 0)
            {
                Result = result.AddressList.FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork).ToString();
            }

            return Result;
        }

        private bool TestPcoIsAvailable()
        {
            var Available = false;

            try
            {
                Available = TestIsAvailable.Invoke();
            }
            catch (ThreadAbortException)
            {
                // Eat
            }
            catch
            {
                // Eat
            }

            return Available;
        }

        private bool TestTerminalExistsInPco()
        {
            var Exists = false;

            try
            {
                Exists = TestDoesTerminalExist.Invoke();
            }
            catch (ThreadAbortException)
            {
                // Eat
            }
            catch
            {
                // Eat
            }

            return Exists;
        }

        private bool TestPortPing(string Address, int Port)
        {
            var Success = false;

            TcpClient socket = null;

            try
            {
                socket = new TcpClient();
                socket.NoDelay = true;
                // Success means only that a TCP connection to the first IPv4 address was accepted;
                // any failure to resolve, parse or connect leaves it false.
                socket.Connect(IPAddress.Parse(GetDnsAddress(Address)), Port);
                Success = true;
            }
            catch (ThreadAbortException)
            {
                // Squash
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
            finally
            {
                // The client is closed on every path, a canceled run included.
                if (socket != null)
                {
                    socket.Close();
                }
            }

            return Success;
        }

        private bool TestWebRequest(string Address)
        {
            var Success = false;

            try
            {
                var webRequest = WebRequest.Create(@"https://" + Address) as HttpWebRequest;
                webRequest.Method = "GET";
                webRequest.Proxy = null;

                var response = webRequest.GetResponse() as HttpWebResponse;
                response.Close();

                Success = (response != null && response.StatusCode == HttpStatusCode.OK);
            }
            catch (ThreadAbortException)
            {
                // Squash
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            return Success;
        }

        private void FireTestComplete(TestConnectionResult Result)
        {
            // Handler exceptions are swallowed, so a failing subscriber cannot skip the IsRunning
            // reset that follows in ProcessTests.
            if (TestComplete != null)
            {
                try
                {
                    TestComplete.Invoke(Result);
                }
                catch
                {
                    // Squash
                }
            }
        }

        private void FireProgressUpdate(TestConnectionStep Step, bool Success)
        {
            // Swallowing handler exceptions keeps a failing subscriber from ending the run through
            // the general catch in ProcessTests.
            if (ProgressUpdate != null)
            {
                try
                {
                    ProgressUpdate.Invoke(Step, Success);
                }
                catch
                {
                    // Squash
                }
            }
        }

        #region Dispose Pattern ============================================

        public void Dispose()
        {
            // Subscribers and checks are cleared before the abort, so an aborted run that reaches
            // FireTestComplete afterwards finds no TestComplete subscribers.
            ProgressUpdate = null;
            TestComplete = null;

            TestIsAvailable = null;
            TestDoesTerminalExist = null;

            if (ProcessThread != null)
            {
                try
                {
                    ProcessThread.Abort();
                }
                catch
                {
                    // Eat
                }
            }
        }

        #endregion
    }
}

/*
 * Entry point of the updater. It hooks an unhandled-exception logger and opens a log file on
 * flash. If the shell process is already running, it arranges for the updater to start at boot and
 * hard-resets the device instead of continuing. Otherwise it starts a background thread that,
 * after two seconds, calls UpdateHelper.StartClockAppOnBoot and logs any failure, then runs the
 * form application.
 */
using System;
using System.Windows.Forms;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using OpenNETCF.WindowsCE;
using PC600Update.Presenters;
using PC600.Updater.Services;
using System.Linq;
using OpenNETCF.ToolHelp;
using PC600.Updater.Entities;
using System.Threading;
using PC600.Infrastructure.Shared;
using PC600.Infrastructure.Shared.Models.Updates;
using PC600.Updater.Interfaces;

namespace PC600.Updater
{
    class Program : SmartClientApplication<MainForm>
    {
        [MTAThread()]
        static void Main(string[] args)
        {
            // Hooked first so that failures during the rest of startup are also logged.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            var log = new Services.LogService(@"\FlashDisk\updater.log");
            // Registered under ILogService so the crash handler can look it up.
            RootWorkItem.Services.Add(typeof(ILogService), log);

            if (IsShellRunning())
            {
                UpdateHelper.StartUpdaterOnBoot();
                PowerManagement.HardReset();
                return;
            }

            // Runs in parallel with the form application; its result only reaches the log.
            new Thread(new ThreadStart(
                           () =>
                           {
                               Thread.Sleep(2000);
                               UpdateStartupAppResult result = UpdateHelper.StartClockAppOnBoot();
                               if (!result.Success)
                               { 
                                    log.WriteLine(result.ErrorMessage);   
                               }
                           })).Start();

            new Program().Start();
        }

        /// <summary>
        /// Logs the exception if a log service is registered, then always tries RestoreExe in the
        /// finally block, even if logging itself throws.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ILogService log = null;
            try
            {
                log = RootWorkItem.Services.Get<ILogService>();
                if (log != null)
                {
                    string exceptionMessage = "Unhandled Exception";
                    if (e != null && e.ExceptionObject != null)
                    {
                        exceptionMessage = exceptionMessage + ": " + e.ExceptionObject.ToString();
                    }

                    log.WriteLine(exceptionMessage);
                }
            }
            catch (Exception ex)
            {
                if (log != null)
                {
                    log.WriteLine(ex.ToString());
                }
            }
            finally
            {
                RestoreExe();
            }
        }

        /// <summary>
        /// Swallows every exception, since it runs inside the crash handler and must not throw
        /// again.
        /// </summary>
        private static void RestoreExe()
        {
            try
            {
                IUpdateService updateService = RootWorkItem.Services.Get<IUpdateService>();
                if (updateService != null)
                {
                    updateService.RestoreExe();
                }
            }
            catch { }
        }

        private static bool IsShellRunning()
        {
            // Case-insensitive substring match on each running process's executable name.
            return ProcessEntry.GetProcesses().Any(x => x.ExeFile.ToLower().Contains("ct7x.shell"));
        }

        /// <summary>
        /// Override this method to return a valid ModuleInfoStore
        /// </summary>
        /// <returns><see cref="IModuleInfoStore"/></returns>
        public override IModuleInfoStore GetModuleInfoStore()
        {
            // Returns null, so no module information store is supplied.
            return null;
        }
    }
}

/*
 * Decides whether an update is available and switches which program the device starts at boot.
 * CheckForUpdates first looks for an update script in a USB folder. Only when none is found does
 * it ask the update web service, sending the installed app's version and the serial number.
 * StartUpdaterOnBoot and StartClockAppOnBoot both rewrite the APP_NAME entry of the ini file
 * through UpdateStartupApp, pointing it at the updater or the main app.
 */
using System;
using System.IO;
using System.Reflection;
using PC600.Infrastructure.Shared.RalnenexUpdateService;
using PC600.Infrastructure.Shared.Models;
using PC600.Infrastructure.Shared.Models.Updates;
using System.Collections.Generic;

namespace PC600.Infrastructure.Shared
{
    public static class UpdateHelper
    {
        /// <summary>
        /// Same path as UpdateConstants.ClockAppPath; used both as the boot target and as the
        /// assembly whose version is reported.
        /// </summary>
        public const string MainAppPath = @"\FlashDisk\PC600\CT7X.Shell.exe";
        public static readonly string MainAppBackupPath = @"\FlashDisk\PC600\CT7X.Shell.exe_saved";

        public static UpdateCheckResult CheckForUpdates(string SerialNumber)
        {
            var Result = new UpdateCheckResult();

            try
            {
                Result.FileName = GetUSBUpdateFileName();
                if (!string.IsNullOrEmpty(Result.FileName))
                {
                    Result.IsThumbDriveUpdate = true;
                    Result.IsUpdateAvailable = true;
                    Result.UpdatePath = GetUSBSourceFolder();
                }
                else
                {
                    var proxy = GetProxy();
                    // The web result replaces the object wholesale, so no USB fields carry over;
                    // WebUpdateAvailable reports its own service errors as ConnectionError.
                    Result = WebUpdateAvailable(SerialNumber, proxy);
                }
            }
            catch (Exception ex)
            {
                // Reached, for example, when the installed app's version cannot be read, since
                // that happens outside the try in WebUpdateAvailable; ConnectionError then stays
                // false.
                Result.ErrorMessage = ex.ToString();
            }

            return Result;
        }

        public static UpdateStartupAppResult StartUpdaterOnBoot()
        {
            return UpdateStartupApp(UpdateConstants.UpdaterAppPath);
        }

        public static UpdateStartupAppResult StartClockAppOnBoot()
        {
            return UpdateStartupApp(MainAppPath);
        }

        /// <summary>
        /// Returns the first folder that holds the update script, or an empty string;
        /// GetUSBUpdateFileName walks the same folders but returns the script's full path or null.
        /// </summary>
        public static string GetUSBSourceFolder()
        {
            foreach (var source in GetUSBFolderNames())
            {
                // Only a thrown exception leads to another attempt, up to five per folder; a
                // missing folder, or one without the script, ends the attempts at once through a
                // break.
                for (int retries = 0; retries < 5; retries++)
                {
                    try
                    {
                        if (Directory.Exists(source))
                        {
                            string updateScriptPath = Path.Combine(source, UpdateConstants.UpdateScriptFileName);
                            if (File.Exists(updateScriptPath))
                            {
                                return source;
                            }
                            break;
                        }
                    }
                    catch
                    {
                        continue;
                    }
                    break;
                }
            }
            return string.Empty;
        }

        private static UpdateWebService GetProxy()
        {
            var proxy = new UpdateWebService
            {
                Url = UpdateConstants.UpdateServiceUri
            };

            return proxy;
        }

        private static UpdateCheckResult WebUpdateAvailable(string SerialNumber, UpdateWebService Proxy)
        {
            var Result = new UpdateCheckResult();

            var currentVersion = GetCurrentApplicationVersion();
            var serialNumber = SerialNumber;
            var fileName = string.Empty;

            try
            {
                // Ignore return value as we're evaluating the ref param
                Proxy.ApplicationUpdateAvailable(currentVersion, 
                                                 serialNumber, 
                                                 UpdateConstants.ProgramCode, 
                                                 UpdateConstants.ApplicationCode, 
                                                 false, 
                                                 ref fileName);

                // A null or empty name means no update; on a connection error the catch leaves
                // IsUpdateAvailable null.
                Result.FileName = fileName;
                Result.IsThumbDriveUpdate = false;
                Result.IsUpdateAvailable = !string.IsNullOrEmpty(fileName);
            }
            catch (Exception)
            {
                Result.ConnectionError = true;
            }

            return Result;
        }

        private static string GetUSBUpdateFileName()
        {
            foreach (var source in GetUSBFolderNames())
            {
                for (int retries = 0; retries < 5; retries++)
                {
                    try
                    {
                        if (Directory.Exists(source))
                        {
                            string updateScriptPath = Path.Combine(source, UpdateConstants.UpdateScriptFileName);
                            if (File.Exists(updateScriptPath))
                            {
                                return updateScriptPath;
                            }
                            break;
                        }
                    }
                    catch
                    {
                        continue;
                    }
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// The single folder probed by both USB searches.
        /// </summary>
        private static string[] GetUSBFolderNames()
        {
            return new string[]
            {
                "Hard Disk"
            };
        }

        /// <summary>
        /// Returns the main application's version as "Major.Minor.Build.Revision", or "9.9.9.9" when it is not installed.
        /// </summary>
        /// <returns>string, with format  "Major.Minor.Build.Revision"</returns>
        private static string GetCurrentApplicationVersion()
        {
            Assembly assembly = null;
            if (File.Exists(MainAppPath))
            {
                // LoadFrom loads the assembly into the running process just to read its version;
                // if loading throws, the exception leaves this method.
                assembly = Assembly.LoadFrom(MainAppPath);
            }
            if (assembly == null)
            {
                return "9.9.9.9";
            }

            return assembly.GetName().Version.ToString(4);
        }

        /// <summary>
        /// Returns "File not found" without touching anything when the path is empty or the ini
        /// file is missing; otherwise Success is set only after the file has been fully rewritten.
        /// </summary>
        private static UpdateStartupAppResult UpdateStartupApp(string Path)
        {
            var Result = new UpdateStartupAppResult();

            if (!string.IsNullOrEmpty(Path) && File.Exists(UpdateConstants.PC600IniFileName))
            {
                try
                {
                    var lines = new List<string>();
                    using (var reader = new StreamReader(new FileStream(UpdateConstants.PC600IniFileName, FileMode.Open, FileAccess.Read)))
                    {
                        while (!reader.EndOfStream)
                        {
                            // Every line is trimmed, so leading and trailing whitespace on all
                            // lines is dropped in the rewritten file.
                            var line = reader.ReadLine().Trim();

                            // Any line beginning with APP_NAME is replaced, even if more letters
                            // follow. With Path "\FlashDisk\PC600\CT7X.Shell.exe" the line becomes
                            // "APP_NAME=\FlashDisk\PC600\CT7X.Shell.exe". A file with no such line
                            // is written back with no entry added.
                            if (line.StartsWith(UpdateConstants.AppNameHeader))
                            {
                                line = string.Format("{0}={1}", UpdateConstants.AppNameHeader, Path);
                            }

                            lines.Add(line);
                        }
                    }

                    // The whole file has been read and the reader closed before FileMode.Create
                    // truncates and rewrites the same file.
                    using (var writer = new StreamWriter(new FileStream(UpdateConstants.PC600IniFileName, FileMode.Create, FileAccess.Write)))
                    {
                        lines.ForEach(x => writer.WriteLine(x));
                        writer.Flush();
                    }

                    Result.Success = true;
                }
                catch(Exception ex)
                {
                    Result.ErrorMessage = @"Unexpected error: " + ex.ToString();

                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                }
            }
            else
            {
                Result.ErrorMessage = "File not found";
            }

            return Result;
        }
    }
}

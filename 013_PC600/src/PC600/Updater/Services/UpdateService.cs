/*
 * Runs the device update sequence. It checks for an update, backs up the main executable, gathers
 * the update files from a USB folder or by HTTP download into the temp folder, and applies them.
 * Applying means running the steps of UpdateScript.xml or, if there is no script, installing each
 * top-level .cab with wceload.exe. Start guards entry and calls BeginInstallation, which drives
 * ResetUpdateProcess and ProcessCabFile and then up to two more passes in RetryInstall. Progress
 * goes out through three published events: a state change on every CurrentState assignment, error
 * messages, and downloaded byte counts. A registry flag marks an update as in progress, and the
 * finally block restores the executable and removes backups and the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Shared;
using OpenNETCF;
using PC600.Infrastructure.Shared.Models;
using OpenNETCF.Extensions;
using OpenNETCF.IoC;
using OpenNETCF.WindowsCE;
using PC600.Installer.Desktop.Entities;
using PC600.Updater.Interfaces;
using PC600.Updater.Constants;
using PC600.Updater.Entities;
using System.Xml.Linq;

namespace PC600.Updater.Services
{
    public class UpdateService : IUpdateService
    {
        #region Events
        /// <summary>
        /// Raised from the CurrentState setter on every assignment, even when the new value equals
        /// the old one.
        /// </summary>
        [EventPublication("event:InstallStateChanged")]
        public event EventHandler<GenericEventArgs<InstallState>> StateChanged; 

        /// <summary>
        /// Carries a readable message for each failed CAB, script step, download, backup or
        /// unexpected exception. Raising it does not by itself stop the install.
        /// </summary>
        [EventPublication("event:InstallError")]
        public event EventHandler<GenericEventArgs<string>> InstallError;

        /// <summary>
        /// Raised after each buffer written in PerformDownload, with the running byte total for
        /// that one file rather than a percentage.
        /// </summary>
        [EventPublication("event:CopyProgress")]
        public event EventHandler<GenericEventArgs<CopyProgressInfo>> CopyProgress; 

        #endregion

        #region Private Properties and Fields 
        /// <summary>
        /// Supplies the serial number passed to UpdateHelper.CheckForUpdates.
        /// </summary>
        [ServiceDependency]
        private IDataService DataService { get; set; }

        /// <summary>
        /// Handed to every script step and CAB ExecuteStep as their execution context.
        /// </summary>
        [ServiceDependency]
        private IDeviceService DeviceService { get; set; }

        /// <summary>
        /// Receives the progress log, in which lines starting with '*' mark failures.
        /// </summary>
        [ServiceDependency]
        private ILogService LogService { get; set; }

        /// <summary>
        /// Written only through the CurrentState setter, so every change reaches StateChanged
        /// subscribers.
        /// </summary>
        private InstallState m_state;
        #endregion

        #region Constructor 
        /// <summary>
        /// Makes sure the Backups folder on flash storage exists before any update work begins.
        /// </summary>
        public UpdateService()
        {
            //if backups folder doesn't exist, create one

            if (!Directory.Exists("\\FlashDisk\\Backups\\"))
            {
                Directory.CreateDirectory("\\FlashDisk\\Backups\\");
            }
        }
        #endregion

        public Uri NetworkLocation { get; private set; }

        /// <summary>
        /// The setter is private, so only this class moves the install through its states.
        /// </summary>
        public InstallState CurrentState
        {
            get { return m_state; }
            private set
            {
                m_state = value; 
                RaiseInstallStateChange(m_state);
            }
        }

        /// <summary>
        /// Test-only flag that is copied onto every ExecuteStep before a script runs. In test mode
        /// it is set when a marker file is present on the USB drive, and it is cleared after the
        /// first failed attempt when a second marker file exists.
        /// </summary>
        private bool SimulateFailure { get; set; }

        /// <summary>
        /// The guard relies on the declared order of InstallState. Any state after Starting means a
        /// run has already begun or finished, so later calls return without doing anything.
        /// Subscribers see StoppingPC600 before test-mode detection and the installation run, both
        /// of which happen synchronously on the caller's thread.
        /// </summary>
        public void Start()
        {
            if (CurrentState > InstallState.Starting)
                return;

            CurrentState = InstallState.StoppingPC600;

            //update our variable to turn on test mode, or not
            CheckArgsForTestMode();

            //start our installation process
            BeginInstallation();
        }

        /// <summary>
        /// Reads the shell's config file and turns test mode on if the first hostedWebServer
        /// element contains ".test." or ".next-test.". For example, a value of server.test.local
        /// matches. Because the result is ORed with the current value, this can only switch test
        /// mode on. A missing file or element leaves the mode unchanged.
        /// </summary>
        private void CheckArgsForTestMode()
        {
            if (File.Exists(@"\FlashDisk\PC600\CT7X.Shell.exe.config"))
            {
                var xmlDoc = 
                    XDocument.Load(XmlReader.Create(@"\FlashDisk\PC600\CT7X.Shell.exe.config"));
                var server = xmlDoc.Descendants("hostedWebServer").FirstOrDefault();
                if (server != null)
                {
                    //if we ever switch to .test or next-test, make sure we also check for that!
                    UpdateConstants.IsTestMode =
                        UpdateConstants.IsTestMode || server.Value.Contains(".test.") ||
                        server.Value.Contains(".next-test.");
                }
            }
        }

        /// <summary>
        /// Removes the whole temp folder tree. Failures are swallowed, so the caller goes on to
        /// acquire files either way.
        /// </summary>
        private void CleanTempFolder()
        {
            try
            {
                if (Directory.Exists(SystemNames.PC600UpdateTempFolder))
                {
                    Directory.Delete(SystemNames.PC600UpdateTempFolder, true);
                }
            }
            catch
            {
            }
        }

        private void RaiseInstallError(string error)
        {
            if (InstallError != null)
                InstallError(this, new GenericEventArgs<string>(error));
        }

        /// <summary>
        /// Forwards a step's error message to InstallError subscribers.
        /// </summary>
        void step_ErrorOccurred(object sender, GenericEventArgs<string> e)
        {
            RaiseInstallError(e.Value);
        }

        private void RaiseInstallStateChange(InstallState State)
        {
            if(StateChanged != null)
                StateChanged(this, new GenericEventArgs<InstallState>(State));
        }

        /// <summary>
        /// The event value pairs the local file path with the cumulative bytes written so far.
        /// </summary>
        private void RaiseCopyProgress(string fileName, int bytes)
        {
            if(CopyProgress != null)
            {
                CopyProgress(this, new GenericEventArgs<CopyProgressInfo>(
                    new CopyProgressInfo
                    {
                        FileName = fileName,
                        BytesCopied = bytes
                    }));
            }
        }

        /// <summary>
        /// Convenience overload that always backs up the existing executable first.
        /// </summary>
        public void BeginInstallation()
        {
            BeginInstallation(true);
        }

        public void BeginInstallation(bool createBackup)
        {
            try
            {
                // Puts the executable back first, in case an earlier run left it at the backup
                // path.
                RestoreExe();

                //check for new updates
                CurrentState = InstallState.CheckingForUpdates;
                // This one check result is reused for every later attempt, so retries acquire the
                // same files again.
                var result = UpdateHelper.CheckForUpdates(DataService.GetDeviceSerialNumber());
                // A null IsUpdateAvailable counts as no update. The registry flag is cleared so
                // the device is not treated as mid-update.
                if (!result.IsUpdateAvailable.GetValueOrDefault(false))
                {
                    MarkUpdateAsInProgress(false);
                    RestoreExe();
                    CurrentState = InstallState.UpToDate;
                    return;
                }
            
                //back up previous installation
                if (createBackup)
                {
                    LogService.WriteLine("Backing up existing install");
                    // A failed backup returns without changing CurrentState, which stays
                    // BackupExisting. The finally block still runs its cleanup.
                    if(!BackupExistingInstall())
                    {
                        LogService.WriteLine("*Backup failed.");
                        RestoreExe();
                        return;
                    }
                }

                //allow simulated failures if we look for file on USB stick
                if(UpdateConstants.IsTestMode)
                {
                    if(File.Exists(@"\Hard Disk\Updates\MakeUpdatesFail.txt"))
                        SimulateFailure = true;
                }

                //get latest install files and process
                var scriptFile = ResetUpdateProcess(result);
                // ResetUpdateProcess returns null when file acquisition fails, and ProcessCabFile
                // treats null as failure, so acquisition failures also lead to retries.
                if(!ProcessCabFile(scriptFile))
                {
                    // Only when the recovery marker file exists is the simulated failure dropped,
                    // which lets the retries succeed.
                    if(UpdateConstants.IsTestMode)
                    {
                        if(SimulateFailure &&
                            File.Exists(@"\Hard Disk\Updates\AllowRecovery.txt"))
                        {
                            //allow updates to succeed on retry
                            SimulateFailure = false;
                        }
                    }

                    //no success, try retries
                    if(!RetryInstall(result))
                    {
                        CurrentState = InstallState.RecoveryFailed;
                        MarkUpdateAsInProgress(false);
                        RestoreExe();
                        return;
                    }

                }

                // Reached after the first pass succeeds or after a retry succeeds. The flag set by
                // ProcessCabFile is cleared here.
                MarkUpdateAsInProgress(false);
                CurrentState = InstallState.InstallComplete;
                LogService.WriteLine("Install completed successfully");
            }
            catch (Exception ex)
            {
                // Any exception from the steps above ends up here. The full exception goes to the
                // log, and only its message goes to InstallError.
                LogService.WriteLine("Unexpected error occurred: " + ex.ToString());
                RaiseInstallError(ex.Message);
                // Wrapped so that a registry failure cannot stop the state from being set to
                // RecoveryFailed.
                try
                {
                    MarkUpdateAsInProgress(false);
                }
                catch { }
                CurrentState = InstallState.RecoveryFailed;
            }
            finally
            {
                //make sure to restore our exe to the installation folder when done
                RestoreExe();

                //remove our backups now that we've either failed, or succeeded in updating
                LogService.WriteLine("Deleting backup");
                // Runs on every exit, including the early returns. RestoreExe has already run just
                // before it, so the backup executable is moved back into place before this call
                // deletes backup copies.
                DeleteExistingBackup();
                // Uses the per-file recursive delete, which skips files that cannot be removed
                // instead of failing on the whole tree.
                DeleteDirectoryRecursive(SystemNames.PC600UpdateTempFolder);
            }
        }

        /// <summary>
        /// Moves the backup back only when the main executable is missing, so an executable
        /// installed by the update is never replaced by the old one. It is called at many exit
        /// points and does nothing once the backup is gone.
        /// </summary>
        public void RestoreExe()
        {
            //make sure our executable is put back where it was
            if (File.Exists(UpdateHelper.MainAppBackupPath) &&
                !File.Exists(@"\FlashDisk\PC600\CT7X.Shell.exe"))
            {
                File.Move(UpdateHelper.MainAppBackupPath, @"\FlashDisk\PC600\CT7X.Shell.exe");
            }
        }

        /// <summary>
        /// Each pass clears the temp folder, acquires the files again and reapplies them. If both
        /// passes fail, the clock app is set to start on boot and false is returned.
        /// </summary>
        private bool RetryInstall(UpdateCheckResult Result)
        {
            //retry last install
            bool success = false;
            string scriptFile = null;
            for (int i = 0; i < 2; i++)
            {
                scriptFile = ResetUpdateProcess(Result);
                success = ProcessCabFile(scriptFile);
                if (success)
                    break;
            }

            if (!success)
            {
                UpdateHelper.StartClockAppOnBoot();
                LogService.WriteLine("*Update recovery failed");
            }

            return success;
        }

        /// <summary>
        /// Returns the expected script path even when that file is absent; ProcessCabFile then
        /// falls back to the CAB files. Returns null only when file acquisition fails.
        /// </summary>
        private string ResetUpdateProcess(UpdateCheckResult Result)
        {
            //clean our temp folder and get ready for install
            LogService.WriteLine("Clearing temp folder");
            CleanTempFolder();


            //copy downloaded files to temp folder
            CurrentState = InstallState.CopyFiles;
            if (!AcquireUpdateFiles(Result))
            {
                RaiseInstallError("Unable to get Update file");
                RestoreExe();
                return null;
            }

            //run the cab file we have in the temp folder
            return Path.Combine(SystemNames.PC600UpdateTempFolder, "UpdateScript.xml");
        }

        /// <summary>
        /// Chooses the source from the check result. It returns false without raising an error when
        /// no update is flagged.
        /// </summary>
        private bool AcquireUpdateFiles(UpdateCheckResult Result)
        {
            bool success = false;
            if (Result.IsUpdateAvailable.GetValueOrDefault(false))
            {
                if (Result.IsThumbDriveUpdate)
                {
                    LogService.WriteLine("Install from USB");
                    //we have folder with all files in it, copy to temp folder
                    success = CopyFilesFromUSB(Result);
                }
                else
                {
                    LogService.WriteLine("Install from Network");
                    //we need to download everything
                    success = CopyFilesFromWeb(Result.FileName);
                }
            }

            return success;
        }

        /// <summary>
        /// Sets the in-progress registry flag before changing anything on the device. Failures do
        /// not stop processing: every CAB is tried and every script step runs. The result is false
        /// if any of them failed.
        /// </summary>
        private bool ProcessCabFile(string ScriptFile)
        {
            //make sure we have a valid file name
            if (string.IsNullOrEmpty(ScriptFile))
                return false;

            bool hasError = false;

            //find and run the CAB file
            MarkUpdateAsInProgress(true);
            CurrentState = InstallState.InstallCABs;

            if (!File.Exists(ScriptFile))
            {
                LogService.WriteLine("No script file");
                //find .cab files in the update folder and automatically install them ourselves:
                string[] cabList = Directory.GetFiles(SystemNames.PC600UpdateTempFolder, "*.cab");
                if (cabList.Length > 0)
                {
                    CurrentState = InstallState.InstallCABs;
                    Thread.Sleep(10);
                    foreach (string file in cabList)
                    {
                        LogService.WriteLine("Installing CAB " + file);
                        string error;
                        if (!InstallCab(file, out error))
                        {
                            LogService.WriteLine("*CAB install failed");
                            RaiseInstallError("Error installing CAB: " + error);
                            hasError = true;
                        }
                    }
                }
                else
                {
                    LogService.WriteLine("*No CAB files found");
                    RaiseInstallError("Invalid Update File");
                    hasError = true;
                }
            }
            else
            {
                LogService.WriteLine("Using script " + ScriptFile);
                //run our script file here
                string scriptText = null;
                using(var sr = new StreamReader(File.OpenRead(ScriptFile)))
                {
                    scriptText = sr.ReadToEnd();
                }

                // Before any step runs, every ExecuteStep parsed from the script receives the
                // current SimulateFailure value.
                var parser = new ScriptParser(scriptText);

                // set the test data
                parser.Steps
                    .OfType<ExecuteStep>()
                    .ToList()
                    .ForEach(x => x.SimulateFailure = SimulateFailure);

                // A step counts as failed either through ErrorState, which also raises its
                // message, or, for an ExecuteStep only, through ValidationFailed, which fails the
                // run without raising a message.
                foreach (var step in parser.Steps)
                {
                    LogService.WriteLine("Executing " + step.GetType().Name);
                    step.Execute(DeviceService, null);
                    if (step.ErrorState)
                    {
                        LogService.WriteLine(string.Format("*{0} failed", step.GetType().Name));
                        RaiseInstallError(step.ErrorMessage);
                        hasError = true;
                    }
                    else if (step is ExecuteStep)
                    {
                        var exec = (ExecuteStep)step;
                        if (exec.ValidationFailed)
                            hasError = true;
                    }
                }
            }
            return !hasError;
        }

        /// <summary>
        /// Runs wceload.exe with /noaskdest and /noui so the CAB installs to its default location
        /// without prompting. The quotes keep a path containing spaces as one argument, so \Temp\a
        /// b.cab becomes /noaskdest /noui "\Temp\a b.cab".
        /// </summary>
        private bool InstallCab(string fileName, out string error)
        {
            ExecuteStep step = new ExecuteStep("wceload.exe", string.Format("/noaskdest /noui \"{0}\"", fileName));
            step.Execute(DeviceService, null);

            error = step.ErrorMessage;

            return !step.ErrorState;
        }

        /// <summary>
        /// Writes a DWORD of 1 or 0 under HKEY_LOCAL_MACHINE, creating the key if it is absent.
        /// </summary>
        private void MarkUpdateAsInProgress(bool inProgress)
        {
            using (var key = Registry.LocalMachine.CreateSubKey("Software\\Ralnenex\\PC600"))
            {
                key.SetValue("UpdateInProgress", inProgress ? 1 : 0, RegistryValueKind.DWord);
                key.Close();
            }
        }

        /// <summary>
        /// Returns true once the recursive copy finishes, even if some individual files failed,
        /// because CopyDirectoryRecursive swallows per-file errors. A missing folder returns false
        /// without an error message, while a null or empty path raises one.
        /// </summary>
        private bool CopyFilesFromUSB(UpdateCheckResult Result)
        {
            bool status = false;

            try
            {
                //use our path from our update results
                string updatePath = Result.UpdatePath;

                //if we don't have a path from our results, report it
                if (String.IsNullOrEmpty(updatePath))
                {
                    RaiseInstallError("USB Folder Missing");
                }
                else
                {
                    if (Directory.Exists(updatePath))
                    {
                        CopyDirectoryRecursive(updatePath, SystemNames.PC600UpdateTempFolder);
                        status = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return status;
        }

        /// <summary>
        /// The string is a '|'-separated list of file names relative to
        /// UpdateConstants.UpdateFileRootUri, and empty entries are dropped. For example,
        /// "a.cab||UpdateScript.xml" gives two downloads: root plus "a.cab" and root plus
        /// "UpdateScript.xml".
        /// </summary>
        private bool CopyFilesFromWeb(string WebUpdateString)
        {
            bool retVal = false;
            string[] files = null;
            //make sure we have a valid update string
            if (!String.IsNullOrEmpty(WebUpdateString))
            {
                try
                {
                    //break it out by '|' characters
                    string[] fileStrings = WebUpdateString.Split('|');

                    files =
                        (from f in fileStrings
                        where !string.IsNullOrEmpty(f)
                        select f).ToArray();


                    //download all files (for now)
                    var downloadError = false;
                    foreach (var file in files)
                    {
                        try
                        {
                            var address =
                                string.Format("{0}{1}",
                                    UpdateConstants.UpdateFileRootUri,                                        
                                    file);

                            // If a download returns failure, the loop stops. If one throws, its
                            // message is raised and the loop moves on to the next file. In both
                            // cases the method returns false.
                            DownloadResult downloadResult = DownloadRemoteFile(new Uri(address));
                            if(!downloadResult.Success)
                            {
                                downloadError = true;
                                break;
                            }
                        }
                        catch (Exception x)
                        {
                            // if anything goes wrong with any of the downloads, don't allow
                            //  us to continue
                            RaiseInstallError(x.Message);
                            downloadError = true;
                        }
                    }

                    retVal = !downloadError;
                }
                catch (Exception ex)
                {
                    RaiseInstallError(ex.Message);
                }
            }
            else
            {
                RaiseInstallError("Unable to get Update file");
            }
            return retVal;
        }

        #region Object Copiers
        /// <summary>
        /// The local name is the last segment of the URL path, placed under the temp folder. There
        /// are up to ten attempts with a 2-second pause after each failure, so ten failures add 20
        /// seconds on top of the request time.
        /// </summary>
        private DownloadResult DownloadRemoteFile(System.Uri source)
        {
            var Result = new DownloadResult();
            var filename = Path.GetFileName(source.AbsolutePath);
            Result.FileName = Path.Combine(SystemNames.PC600UpdateTempFolder, filename);

            LogService.WriteLine(string.Format("Downloading file {0}...", source.ToString()));

            for (int i = 0; i < 10; i++) // make ten attempts
            {
                if (i != 0)
                {
                    LogService.WriteLine("Retrying download...");
                }

                if (!PerformDownload(source, Result.FileName))
                {
                    LogService.WriteLine("Download failed.");

                    Thread.Sleep(2000); // wait 2 seconds between retries on failure
                }
                else
                {
                    LogService.WriteLine("Download succeeded");

                    Result.Success = true;
                    break;
                }
            }

            return Result;
        }

        /// <summary>
        /// Any exception, including an HTTP error status raised by GetResponse, gives false. If the
        /// temp folder already exists, an earlier copy of the file is deleted first. Progress is
        /// raised after the next read, with the total written so far. For a 150000-byte file whose
        /// reads fill the buffer, the events report 65536, 131072 and 150000.
        /// </summary>
        private bool PerformDownload(System.Uri source, string fileName)
        {
            bool retVal = false;
            try
            {

                //retrieve the response to our request
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(source);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                //make sure our destination folder exists, create it if we need to
                if (!Directory.Exists(SystemNames.PC600UpdateTempFolder))
                {
                    Directory.CreateDirectory(SystemNames.PC600UpdateTempFolder);
                }
                else // if the file exists, delete it
                {
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }

                // open the response stream
                using (Stream s = response.GetResponseStream())
                {
                    // create a file stream to save the response
                    using (FileStream f = File.Create(fileName))
                    {
                        // define a 64K read buffer
                        byte[] buff = new byte[65536];

                        int bytesTotal = 0;

                        // perform the first read
                        int bytesRead = s.Read(buff, 0, buff.Length);

                        // loop until done
                        while (bytesRead > 0)
                        {
                            // write to the file
                            f.Write(buff, 0, bytesRead);
                            bytesTotal += bytesRead;

                            // read more data
                            bytesRead = s.Read(buff, 0, buff.Length);

                            // raise a progress event
                            RaiseCopyProgress(fileName, bytesTotal);
                        }

                        retVal = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        /// <summary>
        /// An older backup is cleared first so that File.Copy, which does not overwrite, cannot
        /// fail on an existing backup file. Only the main executable is copied. If it is absent,
        /// the method still returns true.
        /// </summary>
        private bool BackupExistingInstall()
        {
            try
            {
                CurrentState = InstallState.BackupExisting;

                DeleteExistingBackup();

                // backup the application executable

                if (File.Exists(@"\FlashDisk\PC600\CT7X.Shell.exe"))
                {
                    File.Copy(@"\FlashDisk\PC600\CT7X.Shell.exe", UpdateHelper.MainAppBackupPath);
                }

                return true;
            }
            catch
            {
                try
                {
                    DeleteExistingBackup();
                }
                catch { }

                RaiseInstallError("Unable to back up existing files");
                return false;
            }
        }

        /// <summary>
        /// Removes the database backup, the application backup folder and the executable backup.
        /// Only the folder deletion ignores errors; the two file deletions can throw to the caller.
        /// </summary>
        private void DeleteExistingBackup()
        {
            if (File.Exists(UpdateConstants.DatabaseBackupName))
            {
                File.Delete(UpdateConstants.DatabaseBackupName);
            }

            if (Directory.Exists(UpdateConstants.AppBackupFolder))
            {
                try
                {
                    Directory.Delete(UpdateConstants.AppBackupFolder, true);
                }
                catch { }
            }

            if (File.Exists(UpdateHelper.MainAppBackupPath))
            {
                File.Delete(UpdateHelper.MainAppBackupPath);
            }
        }

        /// <summary>
        /// Restores the saved database and application, clears the in-progress flag and then calls
        /// SoftReset. When a debugger is attached, execution pauses before the flag is cleared.
        /// </summary>
        public void Rollback()
        {
            RestorePreviousInstall();

            if (Debugger.IsAttached)
                Debugger.Break();

            MarkUpdateAsInProgress(false);

            SoftReset();
        }

        /// <summary>
        /// The existing database is deleted before the move because File.Move fails when the target
        /// exists. The install folder is removed entirely before the backup is copied in, and then
        /// the backup folder is deleted.
        /// </summary>
        private void RestorePreviousInstall()
        {
            //We need to do two things
            //1. Get the db back in the right spot from UpdateConstants.DatabaseBackupName
            if (File.Exists(UpdateConstants.DatabaseBackupName))
            {
                if (File.Exists(@"\FlashDisk\PC600.sdf"))
                    File.Delete(@"\FlashDisk\PC600.sdf");

                File.Move(UpdateConstants.DatabaseBackupName, @"\FlashDisk\PC600.sdf");
            }

            //2. Move the application from UpdateConstants.AppBackupFolder to the install folder
            if (Directory.Exists(UpdateConstants.AppBackupFolder))
            {
                if (Directory.Exists(@"\FlashDisk\PC600"))
                    DeleteDirectoryRecursive(@"\FlashDisk\PC600");
                CopyDirectoryRecursive(UpdateConstants.AppBackupFolder, @"\FlashDisk\PC600");

                DeleteDirectoryRecursive(UpdateConstants.AppBackupFolder);
            }
        }

        /// <summary>
        /// Deletes bottom-up: files first, then each subfolder, then the folder itself. Every error
        /// is ignored, so if anything inside cannot be deleted, the folder and its remaining
        /// contents stay in place.
        /// </summary>
        private void DeleteDirectoryRecursive(string destination)
        {
            //make sure our folder exists before deleting
            if (!Directory.Exists(destination)) return;

            //get our list of files in the folder
            string[] fileList = Directory.GetFiles(destination);

            //delete all the files
            foreach (var file in fileList)
            {
                try
                {
                    File.Delete(file);
                }
                catch { }
            }

            //get our list of directories in the folder
            string[] subDirectoryList = Directory.GetDirectories(destination);

            //recursively delete each directory on the list
            foreach (var directory in subDirectoryList)
            {
                DeleteDirectoryRecursive(directory);
            }

            try
            {
                Directory.Delete(destination);
            }
            catch { }
        }

        /// <summary>
        /// The destination is created even when the source is missing. File.Copy does not
        /// overwrite, so a file already present at the destination is kept and the failure is
        /// swallowed.
        /// </summary>
        private void CopyDirectoryRecursive(string source, string destination)
        {
            //make sure we have a destination
            if (!Directory.Exists(destination))
                Directory.CreateDirectory(destination);

            //make sure our source exists before copying
            if (!Directory.Exists(source)) return;

            //get our list of files on the source folder
            string[] fileList = Directory.GetFiles(source);

            //copy all the files to our destination    
            foreach (var file in fileList)
            {
                var fileName = Path.GetFileName(file);
                var destFile = Path.Combine(destination, fileName);
                try
                {
                    File.Copy(file, destFile);
                }
                catch { }
            }

            //recursively copy each subdirectory to our destination
            foreach (var directory in Directory.GetDirectories(source))
            {
                CopyDirectoryRecursive(directory, Path.Combine(destination, Path.GetFileName(directory)));
            }
        }

        /// <summary>
        /// Calls PowerManagement.HardReset; Rollback is its only caller here.
        /// </summary>
        private void SoftReset()
        {
            PowerManagement.HardReset();
        }
        #endregion
    }

    /// <summary>
    /// FileName holds the local temp path and is set before any attempt. Success becomes true only
    /// after a complete download.
    /// </summary>
    internal class DownloadResult
    {
        public bool Success { get; set; }
        public string FileName { get; set; }
    }
}

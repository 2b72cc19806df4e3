/*
 * Checks whether a software update is available, swaps in a newly delivered updater folder, and
 * starts an update by setting the updater to run on boot and then soft-resetting the device.
 * Initialize sets the test-mode flag from the configured terminal web server. It then runs the
 * update check and the folder swap, each on its own background thread, so neither delays startup
 * and they are not ordered against each other. The data service is looked up lazily from the root
 * work item, while the device service is injected. Two published events ask other parts to change
 * the user message or to switch screen timeouts.
 */
using System;
using System.Threading;
using System.IO;
using OpenNETCF;
using OpenNETCF.IoC;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Shared;
using PC600.Infrastructure.Shared.Models;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Infrastructure.Services
{
    class UpdateService : IUpdateService
    {
        /// <summary>
        /// The OpenNETCF IoC container fills this in; BeginUpdate calls through it for the soft
        /// reset.
        /// </summary>
        [ServiceDependency]
        private IDeviceService DeviceService { get; set; }

        private event EventHandler<GenericEventArgs<string>> m_requestUserMessageChange;
        private event EventHandler<GenericEventArgs<bool>> m_requestEnableScreenTimeouts;

        #region local private services
        private IDataService m_dataService;
        /// <summary>
        /// Fetched from the root work item on first read and cached; a null lookup is retried on
        /// the next read.
        /// </summary>
        private IDataService DataService
        {
            get
            {
                if ( m_dataService == null )
                {
                    m_dataService = RootWorkItem.Services.Get<IDataService>();
                }
                return m_dataService;
            }
        }
        #endregion

        [EventPublication( "event:RequestUserMessageChange" )]
        public event EventHandler<GenericEventArgs<string>> RequestUserMessageChange
        {
            // Add and remove are Synchronized so that concurrent subscribers can't lose each
            // other's handler while the delegate is combined.
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
            add { m_requestUserMessageChange += value; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
            remove { m_requestUserMessageChange -= value; }
        } /* end of event RequestUserMessageChange */

        private void RaiseRequestUserMessageChange( string message )
        {
            // The null-conditional call skips raising when there are no subscribers, and it reads
            // the delegate only once.
            m_requestUserMessageChange?.Invoke(this, new GenericEventArgs<string>(message));
        }

        [EventPublication( "event:RequestEnableScreenTimeout" )]
        public event EventHandler<GenericEventArgs<bool>> RequestEnableScreenTimeouts
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
            add { m_requestEnableScreenTimeouts += value; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
            remove { m_requestEnableScreenTimeouts -= value; }
        } /* end of event RequestEnableScreenTimeouts */

        private void RaiseRequestEnableScreenTimeouts( bool timeoutEnabled )
        {
            m_requestEnableScreenTimeouts?.Invoke(this, new GenericEventArgs<bool>(timeoutEnabled));
        }

        #region IUpdateService Members

        /// <summary>
        /// CheckForTestMode runs synchronously before the threads start, so
        /// UpdateConstants.IsTestMode is already set when the background check runs.
        /// </summary>
        public void Initialize()
        {
            //Detect the environment and enable test mode if applicable.
            CheckForTestMode();

            //Perform the Update Check in the background; we don't want it to slow down our startup.
            new Thread( () => 
            {
                // The status is discarded here; callers that need it call IsUpdateAvailable
                // themselves.
                IsUpdateAvailable();
            } ) { IsBackground = true }.Start();
            
            //Perform the Updater Upgrade in the background; we don't want it to slow down our startup.
            new Thread( () =>
            {
                UpdaterUpgradeCheckProc();
            } ) { IsBackground = true }.Start();
        }

        private void CheckForTestMode()
        {
            bool isUpdateTestMode = false;
            IConfigurationService configService = RootWorkItem.Services.Get<IConfigurationService>();
            if ( configService != null )
            {
                IEnvironmentConfiguration env = configService.GetEnvironmentConfiguration();
                if ( env != null )
                {
                    // Lowercasing makes the match case-insensitive, and the dots around each
                    // marker mean only a whole dot-delimited label matches.
                    isUpdateTestMode = env.TerminalWebServer.ToLower().Contains( ".test." )
                        || env.TerminalWebServer.ToLower().Contains( ".ntext-test." );
                }
            }
            // A missing service or configuration leaves the flag false, so only a positive match
            // turns test mode on.
            UpdateConstants.IsTestMode = isUpdateTestMode;
        }

        public UpdateAvailableStatus IsUpdateAvailable()
        {
            // Starting at failure means a null system info also reports UpdateCheckFailure.
            UpdateAvailableStatus status = UpdateAvailableStatus.UpdateCheckFailure;
            ISystemInfo sysInfo = DataService.GetSystemInfo();
            if ( sysInfo != null )
            {
                UpdateCheckResult result = UpdateHelper.CheckForUpdates( sysInfo.DeviceSerialNumber );
                // A connection error wins over any availability answer in the result.
                if ( result.ConnectionError )
                {
                    status = UpdateAvailableStatus.UpdateCheckFailure;
                }
                else if ( !( result.IsUpdateAvailable ?? false ) )
                {
                    // Reached when IsUpdateAvailable is false or null, so a missing answer counts
                    // as no updates rather than failure.
                    status = UpdateAvailableStatus.NoUpdatesAvailable;
                }
                else 
                {
                    status = UpdateAvailableStatus.UpdatesAvailable;
                }
            }
            return status;
        }

        /// <summary>
        /// Screen timeouts are disabled first, and the updater is registered for boot before the
        /// soft reset, because the reset restarts the device.
        /// </summary>
        public void BeginUpdate()
        {
            // Keep the screen from timing out while the update is started.
            RaiseRequestEnableScreenTimeouts( false );

            //Now we are going to reboot
            UpdateHelper.StartUpdaterOnBoot();
            DeviceService.SoftReset();
        }

        /// <summary>
        /// Replaces the updater folder with Updater_new when it exists, and does nothing otherwise.
        /// </summary>
        private void UpdaterUpgradeCheckProc()
        {
            if ( Directory.Exists( "\\FlashDisk\\Updater_new" ) )
            {
                // we are live and have a new folder for updater....
                try
                {
                    // The old folder is deleted first because Directory.Move fails when the target
                    // exists. If a file inside couldn't be deleted, the folder stays, Move throws,
                    // the catch swallows it, and Updater_new remains for the next check.
                    DeleteDirectoryRecursive( "\\FlashDisk\\Updater" );
                    Directory.Move( "\\FlashDisk\\Updater_new", "\\FlashDisk\\Updater" );
                }
                catch ( Exception )
                {
                    // ok, last failure, maybe the update fired off, just fail.
                }
            }
        }

        /// <summary>
        /// Deletes the files, then recurses into subfolders, then removes the now-empty folder,
        /// because a non-recursive Directory.Delete fails on a folder that still has contents. A
        /// missing path returns at once.
        /// </summary>
        private void DeleteDirectoryRecursive( string destination )
        {
            if ( !Directory.Exists( destination ) ) return;

            string[] files = Directory.GetFiles( destination );
            foreach ( string file in files )
            {
                // Each file's failure is ignored so that one locked file doesn't stop the others
                // from being deleted.
                try
                {
                    File.Delete( file );
                }
                catch 
                {
                    //don't fail
                }
            }

            string[] directories = Directory.GetDirectories( destination );
            foreach ( string dir in directories )
            {
                DeleteDirectoryRecursive( dir );
            }

            try
            {
                // This fails silently if anything inside survived, which leaves the folder in
                // place.
                Directory.Delete( destination );
            }
            catch
            {
                //don't fail
            }


        }
        #endregion
    }
}

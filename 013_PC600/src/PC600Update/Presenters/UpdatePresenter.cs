/*
 * Mediates between the update service and the update views. It subscribes to event-broker topics
 * for copy progress, install state, install source and install errors. It turns them into
 * user-facing strings and republishes them through plain events that views attach to. An install
 * error stores its text and then requests ErrorView through the ViewChangeRequest topic that
 * MainForm handles. It also exposes commands to start the service, roll back and hard-reset the
 * device.
 */
namespace PC600Update.Presenters
{
    using System;
    using OpenNETCF;
    using OpenNETCF.IoC;
    using OpenNETCF.WindowsCE;
    using PC600.Updater.Constants;
    using PC600.Updater.Entities;
    using PC600.Updater.Interfaces;
    using PC600.Updater.Services;
    using PC600.Updater.Views;
    using PC600Update.Interfaces;
    using System.Threading;
    using PC600;
    using System.Windows.Forms;
    using System.IO;
    using OpenNETCF.IoC.UI;

    class UpdatePresenter : IUpdatePresenter
    {
        /// <summary>
        /// The attribute ties this event to the broker topic that MainForm.OnRequestNewView
        /// subscribes to.
        /// </summary>
        [EventPublication("event:ViewChangeRequest")]
        public event EventHandler<GenericEventArgs<Type>> RequestNewView;
        public event EventHandler<GenericEventArgs<string>> MessageChanged;
        public event EventHandler<GenericEventArgs<InstallState>> InstallStateChanged;
        public event EventHandler<GenericEventArgs<string>> ErrorMessageChanged;
        public event EventHandler<GenericEventArgs<InstallSource>> SourceChanged;
        private string m_message;
        private string m_errorMessage;

        private IUpdateService UpdateService { get; set; }
        private IDeviceService DeviceService { get; set; }
        /// <summary>
        /// Becomes true on any ErrorMessage assignment, including the "Rolling Back" text set by
        /// RequestRollback.
        /// </summary>
        public bool ErrorOccurred { get; private set; }

        [InjectionConstructor()]
        public UpdatePresenter(
            [ServiceDependency] IUpdateService service,
            [ServiceDependency] IDeviceService devService)
        {
            this.ErrorOccurred = false;

            //This should exist in the Services collection
            this.UpdateService = service;
            
            //Get Dependencies
            this.DeviceService = devService;

        }

        public void StartService()
        {
            this.UpdateService.Start();
        }

        public string Message
        {
            get { return m_message; }
            set
            {
                m_message = value;
                if (this.MessageChanged != null)
                {
                    this.MessageChanged(this, new GenericEventArgs<string>(m_message));
                    // The Caller subscriptions run on the publisher's thread, so DoEvents lets the
                    // view repaint before control returns to the publisher; it runs only when a
                    // subscriber exists.
                    Application.DoEvents();
                }
            }
        }

        public string ErrorMessage
        {
            get { return m_errorMessage; }
            set
            {
                this.ErrorOccurred = true;
                m_errorMessage = value;
                if (this.ErrorMessageChanged != null)
                {
                    this.ErrorMessageChanged(this, new GenericEventArgs<string>(m_errorMessage));
                    Application.DoEvents();
                }
            }
        }

        [EventSubscription("event:CopyProgress", ThreadOption.Caller)]
        public void OnCopyProgressChanged(object sender, GenericEventArgs<CopyProgressInfo> info)
        {
            CopyProgressInfo cpi = info.Value;

            string file = cpi.FileName;
            int bytesCopied = info.Value.BytesCopied;

            string bytesRead;
            // Thresholds are decimal but the "k" form divides by 1024: 999 gives "999", 512000
            // gives "500k", 999999 gives "976k", and 2500000 gives "2.50M".
            if (bytesCopied < 1000)
            {
                bytesRead = bytesCopied.ToString();
            }
            else if (bytesCopied < 1000000)
            {
                bytesRead = (bytesCopied / 1024).ToString() + "k";
            }
            else
            {
                bytesRead = ((float)bytesCopied / 1000000).ToString("0.00M");
            }
            this.Message = string.Format("Copying File {0}: {1}", file, bytesRead);
        }

        [EventSubscription("event:InstallStateChanged", ThreadOption.Caller)]
        public void OnInstallStateChanged(object sender, GenericEventArgs<InstallState> state)
        {
            // States not listed leave Message unchanged, but InstallStateChanged is still raised
            // for them.
            switch (state.Value)
            {
                case InstallState.SelectSource:
                    this.Message = "Select Update Source";
                    break;
                case InstallState.BackupExisting:
                    this.Message = "Backing Up Existing Files";
                    break;
                case InstallState.CopyFiles:
                    this.Message = "Copying Update Files";
                    break;
                case InstallState.InstallCABs:
                    this.Message = "Unpacking Update";
                    break;
                case InstallState.InstallComplete:
                    this.Message = "Update Complete.";
                    break;
                case InstallState.RecoveryFailed:
                    this.Message = "The update has failed and your clock can’t recover. Please contact technical support.";
                    break;
            }
            this.RaiseInstallStateChanged(state.Value);
        }

        [EventSubscription("event:InstallSourceChanged", ThreadOption.Caller)]
        public void OnInstallSourceChanged(object sender, GenericEventArgs<InstallSource> source)
        {
            // Forwards the same event arguments it received, with this presenter as sender.
            if (SourceChanged == null) return;
            SourceChanged(this, source);
        }

        [EventSubscription("event:InstallError", ThreadOption.Caller)]
        public void OnInstallError(object sender, GenericEventArgs<string> source)
        {
            // The error text is stored before the view change so that ErrorView can read it when
            // shown.
            this.ErrorMessage = source.Value;
            this.RaiseRequestNewView(typeof(ErrorView));
        }

        protected void RaiseRequestNewView(Type viewType)
        {
            if (this.RequestNewView == null) return;
            this.RequestNewView(this, new GenericEventArgs<Type>(viewType));
        }

        protected void RaiseInstallStateChanged(InstallState state)
        {
            if (this.InstallStateChanged == null) return;
            this.InstallStateChanged(this, new GenericEventArgs<InstallState>(state));
        }

        public void RequestRollback()
        {
            this.ErrorMessage = "Rolling Back";
            this.UpdateService.Rollback();
        }

        public void RequestRestart()
        {
            this.Message = "Starting Clock...";
            Application.DoEvents();


            // The hard reset runs on a thread-pool thread after a 500 ms sleep, so the UI thread
            // keeps pumping messages in the meantime.
            ThreadPool.QueueUserWorkItem(
                delegate
                {
                    Thread.Sleep(500);
                    PowerManagement.HardReset();
                });
        }
    }
}

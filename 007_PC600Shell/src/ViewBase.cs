using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OpenNETCF.ComponentModel;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using OpenNETCF;
using System.Threading;
using NETLogger;
using PC600.Infrastructure;

namespace PC600.Shell
{
	/// <summary>
	/// Base for shell views: paints the background image, publishes header visibility, and tracks
	/// the shared online state.
	/// </summary>
	public class ViewBase : SmartPart, IBackgroundPaintProvider, IPC600View
    {
		// NOTE: these are numbers specific to the way the shell expects you to
		// build your views. If you want to change the way you build your views,
		// we would need a more flexible method of telling the shell about your 
		// custom views. - 20080721
        private const int WORKSPACE_HEIGHT_WITH_HEADER      = 262;
        /// <summary>
        /// 320 is the full screen height; 262 is used when the header is shown.
        /// </summary>
        private const int WORKSPACE_HEIGHT_WITHOUT_HEADER   = 320;

		private System.ComponentModel.IContainer components = null;

		private bool m_headerHidden;
		private PC600.Infrastructure.Constants.AccessMode _currentAccessMode;
        /// <summary>
        /// Gets and Sets the StringService utility for the current environment.
        /// </summary>
		protected PC600.Infrastructure.Services.IStringService StringService { get; set; }

        private PC600.Infrastructure.Services.IDeviceService m_deviceService;
        /// <summary>
        /// Gets the PC600 device service.
        /// </summary>
        protected PC600.Infrastructure.Services.IDeviceService DeviceService
        {
            get
            {
                if (m_deviceService == null)
                    m_deviceService = RootWorkItem.Services.Get<PC600.Infrastructure.Services.IDeviceService>();

                return m_deviceService;
            }
        }

        /// <summary>
        /// Gets and Sets the connectivity utilities and whether we are online.
        /// </summary>
        protected static PC600.Infrastructure.Services.IConnectivityService ConnectivityService { get; set; }

        /// <summary>
        /// Gets and Sets the access level of the individual view.
        /// </summary>
		public virtual PC600.Infrastructure.Constants.AccessMode AccessMode {
			get
			{

				return _currentAccessMode; 
            }
			set { _currentAccessMode = value; }
		}

        /// <summary>
        /// Shared by all views; the last connection state change from any view sets it.
        /// </summary>
        static bool online = false;   
        /// <summary>
        /// Returns true if the connectivity service monitoring the device and server
        /// connectivity is connected to a valid server.
        /// </summary>
        protected static bool IsOnline { get { return online; } }

        static DateTime onlineDateTime = DateTime.MinValue;  // last TOD sync time
        /// <summary>
        /// Returns DateTime with the last time that we synched connectivity service.
        /// If we are offline, we are picking up the connectivity service's last REST 
        /// update value. If we are online, we are using the last WCF update value.
        /// </summary>
        protected static DateTime LastTimeOnline
        {
            get
            {
                DateTime lastTimeOnline = DateTime.MinValue;

                // Online reads the last WCF update and offline the last REST update; a missing
                // value becomes DateTime.MinValue.
                if (online)
                {
                    lastTimeOnline = ConnectivityService.LastWCFUpdate ?? DateTime.MinValue;
                }
                else
                {
                    lastTimeOnline = ConnectivityService.LastRESTUpdate ?? DateTime.MinValue;
                }

                return lastTimeOnline;
            }
        }

        /// <summary>
        /// Gets and Sets the visibility state of the GUI components of the current view.
        /// </summary>
        protected bool ShowHeader 
        {
            get { return !m_headerHidden; }
            // The event argument means "header hidden", so it is the inverse of the assigned
            // value.
            set { m_headerHidden = !value; RaiseHeaderChanged(!value); }  // swap state of true/false 
        }

		#region constructors
        /// <summary>
        /// Constructor for large header image.
        /// </summary>
        /// <param name="fullScreen"></param>
		public ViewBase(bool fullScreen)
		{
			// Must be set before Create, which reads it to pick the full-screen height.
			m_headerHidden = fullScreen;
            BackgroundImage = PC600.Shell.Properties.Resources.lcd_bkgdLong;
			Create();
		}
        /// <summary>
        /// Constructor.
        /// </summary>
		public ViewBase()
		{
            BackgroundImage = PC600.Shell.Properties.Resources.lcd_bkgd;
			Create();
			AccessMode = AccessMode.None;
		}
		#endregion

        /// <summary>
        /// Triggered when the current view has focus.  Call the virtual method for any additional actions on focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void ViewBase_GotFocus(object sender, EventArgs e)
        {
			// Re-publishes this view's header state whenever it gains focus, so the shell header
			// follows the focused view.
			RaiseHeaderChanged(m_headerHidden);
        }

        /// <summary>
        /// Gets and Sets the background image for the current view.
        /// </summary>
		public Image BackgroundImage { get; set; }

		[EventPublication("event:HeaderShownChanged")]
        public event EventHandler<GenericEventArgs<bool>> HeaderChanged;


        /// <summary>
        /// Gets and Sets the time values service for the current environment.
        /// </summary>
        [ServiceDependency]
        internal ITimeService TimeService {get;set;}

        /// <summary>
        /// Event triggered when the PC600 Culture Settings have changed.  We want to add the action of redrawing
        /// strings in the view with the new culture's conversion.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        [EventSubscription("event:CultureChanged", ThreadOption.UserInterface)]
        public void CultureChanged(object sender, EventArgs args)
        {
            // First time though this method is on the main thread
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(CultureChanged), new object[] { sender, args });
                return;
            }


            // Redraw each string
            RedrawStrings();

            // Update all controls.
            foreach (Control c in Controls)
                c.Refresh();
		}

        /// <summary>
        /// Sets the indicator status and triggers the screen timeout of the current view while it is visible.
        /// </summary>
        [EventSubscription("event:SystemIdle", ThreadOption.UserInterface)]
        public virtual void OnSystemIdle()
        {
            if (this.InvokeRequired)
            {
                // Uses a blocking Invoke, unlike the other handlers, so the caller waits until the
                // view has handled idle.
                Invoke(new EventHandler(delegate(Object a, EventArgs d) { OnSystemIdle(); }));
                return;
            }

            try
            {
                // Hidden or already disposed views ignore the idle event.
                if (!this.Visible)
                    return;
            }
            catch (ObjectDisposedException)
            {
                return;
            }

            DeviceService.SetIndicatorStatus(ClockIndicatorStatus.Offline);

			OnScreenTimeout();
        }

        /// <summary>
        /// Method for painting the background based on the current view's image.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="targetRect"></param>
        /// <param name="sourceRect"></param>
		public void PaintBackground(Graphics g, Rectangle targetRect, Rectangle sourceRect)
		{
			g.DrawImage(BackgroundImage, targetRect, sourceRect, GraphicsUnit.Pixel);
		}

        /// <summary>
        /// Notifies our subscribers that our idle screen timeout has elapsed by publishing our RequestBadgeEnabled event,
        /// re-enabling badging request punch.
        /// </summary>
        protected void EnableBadging()
        {
            if (RequestBadgeEnabled != null)
                RequestBadgeEnabled(this, new GenericEventArgs<bool>(true));
        }

        /// <summary>
        /// Event determining what method to trigger after the view has timed out.
        /// </summary>
		public virtual void OnScreenTimeout()
        {
			EnableBadging();
		}

        /// <summary>
        /// Call when the view has been activated - triggers the ResetIdleTimerRequested event.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            if (ResetIdleTimerRequested != null)
                ResetIdleTimerRequested(this, null);
        }

        /// <summary>
        /// Publish Event for setting the request badge permission with the initial view.
        /// </summary>
		[EventPublication("event:SetBadgePunchEnabled")]
		public event EventHandler<GenericEventArgs<bool>> RequestBadgeEnabled;

        /// <summary>
        /// Publish Event for resetting the view idle timer.
        /// </summary>
		[EventPublication("event:ResetIdleTimerRequested")]
		public event EventHandler ResetIdleTimerRequested;


        /// <summary>
        /// Call at initialization - sets connection to the PC600's ConnectivityService.
        /// </summary>
        void Create()
        {
            InitializeComponent();

            // Every view instance adds its own handler to the shared service, so one change runs
            // once per created view.
            ConnectivityService = RootWorkItem.Services.Get<IConnectivityService>();

            ConnectivityService.ConnectionStateChanged += new EventHandler<GenericEventArgs<PC600.Infrastructure.Constants.ConnectionState>>(ConnectivityService_ConnectionStateChanged);

            // Add a handler to apply Focus on GotFocus
            GotFocus += new EventHandler(ViewBase_GotFocus);

            if (m_headerHidden)
            {
                base.Size = new System.Drawing.Size(base.Width, WORKSPACE_HEIGHT_WITHOUT_HEADER);
            }

        }

        /// <summary>
        /// Called when the ConnectivityService indicates the online state has changed.
        /// </summary>
        /// <param name="sender">Originating object</param>
        /// <param name="e">The new connection state</param>
        protected void ConnectivityService_ConnectionStateChanged( object sender, GenericEventArgs<ConnectionState> e)
        {

            // Any state other than Online counts as offline.
            online = e.Value == ConnectionState.Online;

            if (online)
            {
                if (TimeService == null)
                {
                    // When the injected TimeService is not set yet, a pool thread polls once a
                    // second and records the time when it appears.
                    ThreadPool.QueueUserWorkItem(delegate(object o)
                    {
                        // Wait for TimeService to be set, checking once a second.
                        do { Thread.Sleep(1000); }
                        while (TimeService == null);
                        onlineDateTime = TimeService.CurrentTime;

                    });
                }
                else
                {
                    onlineDateTime = TimeService.CurrentTime;
                }
            }
        }

		//Paint this particular view into a bitmap, then paint that bitmap to the View. Note that
        //this does *not* include the view's controls.
		protected override void OnPaint(PaintEventArgs e)
		{
			// Draws only the clip area of the background into a full-size bitmap, then copies that
			// bitmap to the screen.
			using (Bitmap bitmap = new Bitmap(base.Width, base.Height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					PaintBackground(g, e.ClipRectangle, e.ClipRectangle);
					e.Graphics.DrawImage(bitmap, 0, 0);
				}
			}
		}
		

        /// <summary>
        /// Override method to force the re-display of strings in per-culture format.  Call
        /// base.RedrawStrings() from this method.
        /// </summary>
		protected virtual void RedrawStrings()
		{
		}

		/// <summary>
		/// Raises the <see cref="ViewBase.HeaderChanged"/> event.
		/// </summary>
		/// <param name="fullScreen">Hide the topbar.</param>
		protected void RaiseHeaderChanged(bool fullScreen)
		{
			if (HeaderChanged == null)
            {
				return;
            }
			HeaderChanged(this, new GenericEventArgs<bool>(fullScreen));
		}


		/// <summary>
		/// Cleans up resources.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
            {
				components.Dispose();
            }
			base.Dispose(disposing);
		}

		#region INITIALIZE COMPONENTS
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ViewBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "ViewBase";
            this.Size = new System.Drawing.Size(240, WORKSPACE_HEIGHT_WITH_HEADER); 
			this.ResumeLayout(false);

		}
		#endregion
	}
}

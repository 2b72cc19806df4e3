/*
 * Shows an admin screen for the host link and the time settings: the host IP, a choice between a
 * server and an internet (NIST) time source, and live sync on/off with a sync-now button. Clicks
 * are passed to the injected admin presenter, which holds the settings. The view then repaints
 * each button pair so that the chosen option looks pressed. UpdateInfo runs on every activation.
 * It reads the host IP from the connectivity service, shows or hides the sync controls to match,
 * and rebuilds the background. A SystemInfoChanged subscription re-checks both settings and
 * repaints only when a cached state no longer matches.
 */
using System;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Windows.Forms;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;

namespace PC600.Shell
{
    /// <summary>
    /// Every control here is an ImageButton. The labels are disabled ImageButtons whose up image is
    /// a crop of the background.
    /// </summary>
    public class AdminNetworkDefineLocalView : ViewBaseAdmin
    {
        private System.Drawing.Image m_originalBackground;
        /// <summary>
        /// True when the connectivity service reported a host IP at the last UpdateInfo. It selects
        /// the background and decides whether the time and live sync controls are visible.
        /// </summary>
        private bool m_hostIPSet;
        /// <summary>
        /// Live sync state last painted by UpdateLiveSyncDisplay, compared with the new state so a
        /// repeat paint can be skipped.
        /// </summary>
        private bool m_liveSyncState;
        /// <summary>
        /// Stays false until the first live sync paint, so the first call always draws even when
        /// the constructor-seeded m_liveSyncState already matches.
        /// </summary>
        private bool m_hasDrawn;
        /// <summary>
        /// Whether the last painted time source was NIST; seeded in the constructor.
        /// </summary>
        private bool m_nistSync;
        /// <summary>
        /// Works like m_hasDrawn, but for the time source buttons.
        /// </summary>
        private bool m_hasDrawnTime;

        private System.ComponentModel.IContainer components;
        private ImageButton btnBack;
        private ImageButton lblHeader;
        private ImageButton btnTimeServer;
        private ImageButton btnTimeInternet;
        private ImageButton btnLiveSyncEnable;
        private ImageButton btnLiveSyncDisable;
        private ImageButton btnLiveSyncNow;
        private ImageButton lblSelectTimeSource;
        private ImageButton lblLiveSync;
        private ImageButton lblHostIP;
        private ImageButton btnHostIP;
        private string employeeName = string.Empty;

        /// <summary>
        /// Presenter and StringService must be set before RedrawStrings runs, because it reads
        /// StringService. InitializeComponent must come before it too, because it creates the
        /// controls RedrawStrings writes to. The six action buttons start with one shared image
        /// pair, font and text colours. The two display updaters later override the images and up
        /// colours of the selected option.
        /// </summary>
        [InjectionConstructor]
        public AdminNetworkDefineLocalView([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
            :
            base(true)
        {
            this.Presenter = presenter;
            this.m_liveSyncState = this.Presenter.LiveSync;
            this.m_nistSync = this.Presenter.TimeSyncType == TimeSource.NIST;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.StringService = stringService;
            this.InitializeComponent();
            this.RedrawStrings();

            this.btnBack.UpImage = Properties.Resources.BackButtonUP;
            this.btnBack.DownImage = Properties.Resources.BackButtonDWN;
            // Back returns to admin home through the presenter and saves nothing locally.
            this.btnBack.Click += (a, d) => this.Presenter.RequestAdminHome();

            this.btnHostIP.UpImage = (this.btnTimeServer.UpImage = this.btnTimeInternet.UpImage = this.btnLiveSyncEnable.UpImage = this.btnLiveSyncDisable.UpImage = this.btnLiveSyncNow.UpImage = Properties.Resources.Admin_NetB_ButtonsUP);

            this.btnHostIP.DownImage = (this.btnTimeServer.DownImage = this.btnTimeInternet.DownImage = this.btnLiveSyncEnable.DownImage = this.btnLiveSyncDisable.DownImage = this.btnLiveSyncNow.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN);

            this.btnHostIP.Font = (this.btnTimeServer.Font = this.btnTimeInternet.Font = this.btnLiveSyncEnable.Font = this.btnLiveSyncDisable.Font = this.btnLiveSyncNow.Font = this.GraphicsConfiguration.TitleTextFont);
            this.lblSelectTimeSource.Font = (this.lblLiveSync.Font = this.GraphicsConfiguration.StandardTextFont);
            this.lblHeader.Font = this.GraphicsConfiguration.ButtonTextFont;
            // Same face and style as the standard font, one size unit smaller; for example, a size
            // 10 standard font gives 9.
            this.lblHostIP.Font = new System.Drawing.Font(this.GraphicsConfiguration.StandardTextFont.Name, this.GraphicsConfiguration.StandardTextFont.Size - 1, this.GraphicsConfiguration.StandardTextFont.Style);

            this.btnHostIP.UpTextColor = (this.btnTimeServer.UpTextColor = this.btnTimeInternet.UpTextColor = this.btnLiveSyncEnable.UpTextColor = this.btnLiveSyncNow.UpTextColor = this.btnLiveSyncDisable.UpTextColor = this.GraphicsConfiguration.ButtonTextUpColor);

            this.btnHostIP.DownTextColor = (this.btnTimeServer.DownTextColor = this.btnTimeInternet.DownTextColor = this.btnLiveSyncEnable.DownTextColor = this.btnLiveSyncNow.DownTextColor = this.btnLiveSyncDisable.DownTextColor = this.GraphicsConfiguration.ButtonTextDownColor);

            this.lblHostIP.UpTextColor = this.lblHeader.UpTextColor = this.lblSelectTimeSource.UpTextColor = this.lblLiveSync.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
            // Starts hidden; UpdateLiveSyncDisplay shows it only while live sync is on and a host
            // IP exists.
            this.btnLiveSyncNow.Visible = false;

            // These disabled ImageButtons act as static labels and get no click handlers.
            this.lblHostIP.Enabled = this.lblHeader.Enabled = this.lblSelectTimeSource.Enabled = this.lblLiveSync.Enabled = false;

            this.btnHostIP.Click += new EventHandler(this.btnHostIP_Click);
            this.btnTimeServer.Click += new EventHandler(this.btnTimeServer_Click);
            this.btnTimeInternet.Click += new EventHandler(this.btnTimeInternet_Click);
            this.btnLiveSyncEnable.Click += new EventHandler(this.btnLiveSyncEnable_Click);
            this.btnLiveSyncDisable.Click += new EventHandler(this.btnLiveSyncDisable_Click);
            this.btnLiveSyncNow.Click += new EventHandler(this.btnLiveSyncNow_Click);
        }

        /// <summary>
        /// Set once in the constructor; every click handler and updater reads settings through it.
        /// </summary>
        private IAdminMenuPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        public override void OnActivated()
        {
            base.OnActivated();
            // Rereads the host IP, visibility and background each time the view becomes active.
            this.UpdateInfo();
        }

        public override void OnScreenTimeout()
        {
            // Timeouts raised while the view is hidden are ignored, so only a visible instance
            // asks the presenter to time out.
            if (!this.Visible)
                return;
            this.Presenter.ScreenTimeout();
        }

        private void UpdateBackground()
        {
            // m_hostIPSet chooses between two backgrounds. Wrapping the resource in a new Bitmap
            // gives a copy this method can draw into and assign.
            var bkgd = new System.Drawing.Bitmap(this.m_hostIPSet ? Properties.Resources.Admin_DefineHostBkgd : Properties.Resources.Admin_GatewayBkgd);
            using (var tint = new System.Drawing.SolidBrush(this.GraphicsConfiguration.SystemTextColorLight))
                using (var g = System.Drawing.Graphics.FromImage(bkgd))
            {
                var r = new System.Drawing.Rectangle(0, 0, bkgd.Width, bkgd.Height);
                // Draws the bitmap over itself through the configured Transparency image
                // attributes.
                g.DrawImage(bkgd, r, 0, 0, r.Width, r.Height, System.Drawing.GraphicsUnit.Pixel, this.GraphicsConfiguration.Transparency);
            }
            this.BackgroundImage = bkgd;

            // Each label without an up image gets the slice of background beneath its bounds. For
            // example, lblHostIP at (118, 55), sized 106x20, copies that rectangle. Because the
            // crop is taken only while UpImage is null, a label keeps its first slice even after
            // m_hostIPSet switches the background.
            foreach(var i in new System.Collections.Generic.List<ImageButton>(new [] { this.lblHostIP, this.lblLiveSync, this.lblSelectTimeSource }))
            {
                if (i.UpImage == null)
                {
                    var newImage = new System.Drawing.Bitmap(i.Width, i.Height);
                    using (System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(newImage))
                        g2.DrawImage(bkgd, 0, 0, new System.Drawing.Rectangle(i.Left, i.Top, i.Width, i.Height), System.Drawing.GraphicsUnit.Pixel);
                    i.UpImage = newImage;
                }
            }
        }

        private void btnHostIP_Click(object sender, EventArgs e)
        {
            // Navigation only; UpdateInfo reads the host IP again when this view is next
            // activated.
            this.Presenter.RequestNetworkSetupHostIPView();
        }

        private void btnTimeServer_Click(object sender, EventArgs e)
        {
            // Acts only on a real switch away from NIST, so pressing the button that is already
            // selected neither changes the setting nor repaints.
            if (this.Presenter.TimeSyncType == TimeSource.NIST)
            {
                this.Presenter.TimeSyncType = TimeSource.Server;

                this.UpdateTimeSyncDisplay();
            }
        }

        private void btnTimeInternet_Click(object sender, EventArgs e)
        {
            // Mirror of btnTimeServer_Click: acts only when Server is the current source.
            if (this.Presenter.TimeSyncType == TimeSource.Server)
            {
                this.Presenter.TimeSyncType = TimeSource.NIST;

                this.UpdateTimeSyncDisplay();
            }
        }

        private void btnLiveSyncEnable_Click(object sender, EventArgs e)
        {
            // The new value is passed as forcedState, so the buttons repaint for the value just
            // set without reading it back from the presenter.
            if (!this.Presenter.LiveSync)
            {
                this.Presenter.LiveSync = true;
                this.UpdateLiveSyncDisplay(true);
            }
        }

        private void btnLiveSyncDisable_Click(object sender, EventArgs e)
        {
            if (this.Presenter.LiveSync)
            {
                this.Presenter.LiveSync = false;
                this.UpdateLiveSyncDisplay(false);
            }
        }

        private void btnLiveSyncNow_Click(object sender, EventArgs e)
        {
            // Reachable only while the button is shown, which requires live sync on and a host IP
            // present.
            this.Presenter.ForceHostSyncNow();
        }

        private void UpdateInfo()
        {
            // A null HostIP shows the localized ZeroIPv4 string in its place.
            this.lblHostIP.LeftText = ViewBase.ConnectivityService.HostIP == null ? this.StringService.GetString("ZeroIPv4") : ViewBase.ConnectivityService.HostIP.ToString();

            // m_hostIPSet is assigned and tested in one step. With no host IP, the sync buttons
            // keep their previous look and are hidden below.
            if (this.m_hostIPSet = (ViewBase.ConnectivityService.HostIP != null))
            {
                this.UpdateLiveSyncDisplay();
                this.UpdateTimeSyncDisplay();
            }

            // One chain sets six controls to m_hostIPSet. btnLiveSyncNow is not in it;
            // UpdateLiveSyncDisplay controls its visibility.
            this.btnLiveSyncEnable.Visible = (this.btnLiveSyncDisable.Visible = (this.btnTimeInternet.Visible = (this.btnTimeServer.Visible = (this.lblLiveSync.Visible = (this.lblSelectTimeSource.Visible = this.m_hostIPSet)))));

            // Background and label crops are rebuilt after the visibility change, then Refresh
            // repaints the whole view.
            this.UpdateBackground();
            this.Refresh();
        }

        protected override void RedrawStrings()
        {
            // All visible text comes from string service keys; the base version runs after these
            // are assigned.
            this.lblHeader.CenterText = this.StringService.GetString("DefineHost");
            this.lblSelectTimeSource.CenterText = this.StringService.GetString("SelectTimeSource");
            this.lblLiveSync.CenterText = this.StringService.GetString("LiveSync");
            this.btnHostIP.CenterText = this.StringService.GetString("HostIP");
            this.btnTimeServer.CenterText = this.StringService.GetString("Server");
            this.btnTimeInternet.CenterText = this.StringService.GetString("Internet");
            this.btnLiveSyncEnable.CenterText = this.StringService.GetString("Enable");
            this.btnLiveSyncDisable.CenterText = this.StringService.GetString("Disable");
            this.btnLiveSyncNow.CenterText = this.StringService.GetString("SyncNow");
            base.RedrawStrings();
        }

        /// <summary>
        /// The subscription already targets the UI thread, but the work is still queued with
        /// BeginInvoke and skipped while the view is hidden.
        /// </summary>
        [EventSubscription("event:SystemInfoChanged", ThreadOption.UserInterface)]
        public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
        {
            this.BeginInvoke(new EventHandler((a, d) =>
                                               {
                                                   if (this.Visible)
                                                   {
                                                       var changed = this.UpdateLiveSyncDisplay();
                                                       // The conditional form ensures UpdateTimeSyncDisplay
                                                       // runs even if the live sync display already
                                                       // changed, unlike a short-circuiting or. Refresh
                                                       // follows if either one repainted.
                                                       changed = (this.UpdateTimeSyncDisplay() ? true : changed);

                                                       if (changed)
                                                           this.Refresh();
                                                   }
                                               }));
        }

        private bool UpdateLiveSyncDisplay()
        {
            // A null argument means the current state is read from the presenter.
            return this.UpdateLiveSyncDisplay(null);
        }

        private bool UpdateLiveSyncDisplay(bool? forcedState)
        {
            // Example: m_hasDrawn is true, the cached state is false, and the presenter now
            // reports true. There is no early return: Enable is painted selected and true is
            // returned. A second call with the same value returns false.
            var state = (forcedState.HasValue ? forcedState.Value : Presenter.LiveSync);
            if (this.m_hasDrawn && this.m_liveSyncState == state)
                return false;

            this.m_hasDrawn = true;
            this.m_liveSyncState = state;

            if (state)
            {
                // The selected button uses the down image for both states, plus light text, so it
                // stays looking pressed. The other button gets the normal up/down pair and dark
                // text.
                this.btnLiveSyncEnable.UpImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnLiveSyncEnable.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnLiveSyncEnable.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
                this.btnLiveSyncDisable.UpTextColor = this.GraphicsConfiguration.SystemTextColorDark;
                this.btnLiveSyncDisable.UpImage = Properties.Resources.Admin_NetB_ButtonsUP;
                this.btnLiveSyncDisable.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnLiveSyncNow.Visible = ViewBase.ConnectivityService.HostIP != null;
            }
            else
            {
                this.btnLiveSyncDisable.UpImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnLiveSyncDisable.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnLiveSyncEnable.UpTextColor = this.GraphicsConfiguration.SystemTextColorDark;
                this.btnLiveSyncDisable.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
                this.btnLiveSyncEnable.UpImage = Properties.Resources.Admin_NetB_ButtonsUP;
                this.btnLiveSyncEnable.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnLiveSyncNow.Visible = false;
            }
            return true;
        }

        private bool UpdateTimeSyncDisplay()
        {
            var nist = this.Presenter.TimeSyncType == TimeSource.NIST;
            // Only a NIST-to-NIST repeat is skipped. While Server stays selected, every call
            // repaints and returns true, so OnSystemInfoChanged refreshes each time in that state.
            // Example: cached NIST, now Server: repaint, cache false; the next Server call
            // repaints again.
            if (this.m_hasDrawnTime && this.m_nistSync)
            {
                if (nist)
                    return false;
            }

            this.m_hasDrawnTime = true;
            this.m_nistSync = nist;

            // Same pressed/unpressed pattern as the live sync pair, with the Internet button
            // standing for NIST.
            if (this.Presenter.TimeSyncType == TimeSource.NIST)
            {
                this.btnTimeInternet.UpImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnTimeInternet.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnTimeServer.UpImage = Properties.Resources.Admin_NetB_ButtonsUP;
                this.btnTimeServer.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnTimeInternet.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
                this.btnTimeServer.UpTextColor = this.GraphicsConfiguration.SystemTextColorDark;
            }
            else
            {
                this.btnTimeServer.UpImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnTimeServer.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnTimeInternet.UpImage = Properties.Resources.Admin_NetB_ButtonsUP;
                this.btnTimeInternet.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                this.btnTimeServer.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
                this.btnTimeInternet.UpTextColor = this.GraphicsConfiguration.SystemTextColorDark;
            }

            var ip = ViewBase.ConnectivityService.HostIP;
            // Server is enabled only when a host IP exists and its text differs from the localized
            // ZeroIPv4 string; a null IP disables it.
            this.btnTimeServer.Enabled = (ip != null ? ip.ToString() != this.StringService.GetString("ZeroIPv4") : false);

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is non-null; the base Control.Dispose handles
            // the rest.
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed layout for a 240x320 view, DPI-scaled relative to 96. The button pairs sit side by
        /// side at x 21 and 125, in rows at y 132 and 219.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new PC600.Shell.ImageButton();
            this.lblHeader = new PC600.Shell.ImageButton();
            this.btnTimeServer = new PC600.Shell.ImageButton();
            this.btnTimeInternet = new PC600.Shell.ImageButton();
            this.btnLiveSyncEnable = new PC600.Shell.ImageButton();
            this.btnLiveSyncDisable = new PC600.Shell.ImageButton();
            this.lblSelectTimeSource = new PC600.Shell.ImageButton();
            this.lblLiveSync = new PC600.Shell.ImageButton();
            this.btnLiveSyncNow = new PC600.Shell.ImageButton();
            this.lblHostIP = new PC600.Shell.ImageButton();
            this.btnHostIP = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 14;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(9, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(218, 20);
            this.lblHeader.TabIndex = 1;
            // 
            // btnTimeServer
            // 
            this.btnTimeServer.Location = new System.Drawing.Point(21, 132);
            this.btnTimeServer.Name = "btnTimeServer";
            this.btnTimeServer.Size = new System.Drawing.Size(94, 35);
            this.btnTimeServer.TabIndex = 15;
            // 
            // btnTimeInternet
            // 
            this.btnTimeInternet.Location = new System.Drawing.Point(125, 132);
            this.btnTimeInternet.Name = "btnTimeInternet";
            this.btnTimeInternet.Size = new System.Drawing.Size(94, 35);
            this.btnTimeInternet.TabIndex = 16;
            // 
            // btnLiveSyncEnable
            // 
            this.btnLiveSyncEnable.Location = new System.Drawing.Point(21, 219);
            this.btnLiveSyncEnable.Name = "btnLiveSyncEnable";
            this.btnLiveSyncEnable.Size = new System.Drawing.Size(94, 35);
            this.btnLiveSyncEnable.TabIndex = 17;
            // 
            // btnLiveSyncDisable
            // 
            this.btnLiveSyncDisable.Location = new System.Drawing.Point(125, 219);
            this.btnLiveSyncDisable.Name = "btnLiveSyncDisable";
            this.btnLiveSyncDisable.Size = new System.Drawing.Size(94, 35);
            this.btnLiveSyncDisable.TabIndex = 18;
            // 
            // btnLiveSyncNow
            // 
            this.btnLiveSyncNow.Location = new System.Drawing.Point(135, 276);
            this.btnLiveSyncNow.Name = "btnLiveSyncNow";
            this.btnLiveSyncNow.Size = new System.Drawing.Size(94, 35);
            this.btnLiveSyncNow.TabIndex = 19;
            // 
            // lblSelectTimeSource
            // 
            this.lblSelectTimeSource.Location = new System.Drawing.Point(16, 106);
            this.lblSelectTimeSource.Name = "lblSelectTimeSource";
            this.lblSelectTimeSource.Size = new System.Drawing.Size(208, 20);
            this.lblSelectTimeSource.TabIndex = 5;
            // 
            // lblLiveSync
            // 
            this.lblLiveSync.Location = new System.Drawing.Point(16, 193);
            this.lblLiveSync.Name = "lblLiveSync";
            this.lblLiveSync.Size = new System.Drawing.Size(208, 20);
            this.lblLiveSync.TabIndex = 4;
            // 
            // lblHostIP
            // 
            this.lblHostIP.Location = new System.Drawing.Point(118, 55);
            this.lblHostIP.Name = "lblHostIP";
            this.lblHostIP.Size = new System.Drawing.Size(106, 20);
            this.lblHostIP.TabIndex = 19;
            // 
            // btnHostIP
            // 
            this.btnHostIP.Location = new System.Drawing.Point(16, 47);
            this.btnHostIP.Name = "btnHostIP";
            this.btnHostIP.Size = new System.Drawing.Size(94, 35);
            this.btnHostIP.TabIndex = 20;
            // 
            // AdminNetworkDefineHostView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblHostIP);
            this.Controls.Add(this.btnHostIP);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblLiveSync);
            this.Controls.Add(this.lblSelectTimeSource);
            this.Controls.Add(this.btnLiveSyncDisable);
            this.Controls.Add(this.btnLiveSyncEnable);
            this.Controls.Add(this.btnLiveSyncNow);
            this.Controls.Add(this.btnTimeInternet);
            this.Controls.Add(this.btnTimeServer);
            this.Controls.Add(this.btnBack);
            this.Name = "AdminNetworkDefineHostView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Builds and runs the administrator home menu, a 240x320 screen of image buttons styled from the
 * injected graphics configuration, with each click handed to the injected presenter. The five menu
 * buttons form two pages: on the main page all five show, while on the second page only the top
 * two remain and take other labels and actions. The mainScreen flag records the current page; the
 * arrow buttons toggle it, and ResetView returns to the main page at construction and on every
 * activation. The constructor must run InitializeComponent before anything that touches a control,
 * and set StringService before RedrawStrings or ResetView read it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Net;
using OpenNETCF.Windows.Forms;
using OpenNETCF.Windows.Forms.Navigation;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Views;

namespace PC600.Shell
{
    public class AdminHomeView : ViewBaseAdmin
    {
        #region Constants
        /// <summary>
        /// Left text inset shared by the five menu buttons, applied as their LeftMargin.
        /// </summary>
        private const int BUTTON_MARGIN = 10;
        #endregion

        #region Instance Variables
        /// <summary>
        /// Captured on the first UpdateBackground call, so any later call composites onto the
        /// untouched artwork rather than onto the last result.
        /// </summary>
        private Image m_originalBackground;
        private string employeeName = string.Empty;
        /// <summary>
        /// The five menu buttons from top to bottom (y = 55, 96, 139, 182, 225); loops use it to
        /// show or hide a whole page at once.
        /// </summary>
        private ImageButton[] btnOpts = new ImageButton[5];
        /// <summary>
        /// True on the main page; the click handlers of btnRelaySettings and btnDeviceInfo read it
        /// when clicked to pick their action.
        /// </summary>
        private bool mainScreen = true;
        #endregion

        #region Constructor
        [InjectionConstructor]
        public AdminHomeView(
            [ServiceDependency] IAdminMenuPresenter presenter,
            [ServiceDependency] IStringService stringService,
            [ServiceDependency] IConfigurationService configService,
            [ServiceDependency] IWiFiService networkService)
            : base(true)
        {
            // StringService is assigned just below and must be set before RedrawStrings, which
            // reads it.
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;

            // Creates every control; all later lines in the constructor dereference them, so this
            // must come first.
            InitializeComponent();
            RedrawStrings();

            //Set the background image
            UpdateBackground();

            btnBack.UpImage = Properties.Resources.BackButtonUP;
            btnBack.DownImage = Properties.Resources.BackButtonDWN;
            // Back routes through OnScreenTimeout, so it acts like a timeout and does nothing
            // while the view is hidden.
            btnBack.Click += (a, d) =>
                                    {
                                        OnScreenTimeout();
                                    };

            btnDeviceInfo.UpImage = btnDateTimeSetup.UpImage = btnErrorLog.UpImage = btnNetworkSetup.UpImage = btnRelaySettings.UpImage = Properties.Resources.Admin_MainButtonUP;
            btnDeviceInfo.DownImage = btnDateTimeSetup.DownImage = btnErrorLog.DownImage = btnNetworkSetup.DownImage = btnRelaySettings.DownImage = Properties.Resources.Admin_MainButtonDWN;

            btnDeviceInfo.Font = btnDateTimeSetup.Font = btnErrorLog.Font = btnNetworkSetup.Font = btnRelaySettings.Font = GraphicsConfiguration.ButtonTextFont;
            btnDeviceInfo.LeftMargin = btnDateTimeSetup.LeftMargin = btnErrorLog.LeftMargin = btnNetworkSetup.LeftMargin = btnRelaySettings.LeftMargin = BUTTON_MARGIN;

            btnReset.UpImage = Properties.Resources.AddButtonUP;
            btnReset.DownImage = Properties.Resources.AddButtonDWN;
            btnReset.Font = GraphicsConfiguration.ButtonTextFont;

            btnUp.UpImage = Properties.Resources.uparrow_up;
            btnUp.DownImage = Properties.Resources.uparrow_down;
            btnDown.UpImage = Properties.Resources.dwnarrow_up;
            btnDown.DownImage = Properties.Resources.dwnarrow_dwn;

            // Relay settings and device info go first because the second page keeps only these two
            // visible.
            btnOpts[0] = btnRelaySettings;
            btnOpts[1] = btnDeviceInfo;
            btnOpts[2] = btnNetworkSetup;
            btnOpts[3] = btnDateTimeSetup;
            btnOpts[4] = btnErrorLog;

            // Both arrows start hidden; the ResetView call at the end of the constructor then
            // shows the down arrow.
            btnUp.Visible = false;
            btnDown.Visible = false;

            lblHeader.Font = GraphicsConfiguration.ButtonTextFont;

            btnDeviceInfo.UpTextColor = btnDateTimeSetup.UpTextColor = btnErrorLog.UpTextColor = btnNetworkSetup.UpTextColor = btnRelaySettings.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            btnDeviceInfo.DownTextColor = btnDateTimeSetup.DownTextColor = btnErrorLog.DownTextColor = btnNetworkSetup.DownTextColor = btnRelaySettings.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;
            lblHeader.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

            btnUp.Click += new EventHandler(scrollUpDown_Click);
            btnDown.Click += new EventHandler(scrollUpDown_Click);

            btnDateTimeSetup.Click += (a, d) =>
                                          {
                                              Presenter.RequestTimeSetupView();
                                          };

            btnErrorLog.Click += (a, d) =>
                                     {
                                         Presenter.RequestErrorLogView();
                                     };

            btnNetworkSetup.Click += (a, d) =>
                                         {
                                             // The network adapter state is refreshed before the
                                             // network setup view is requested.
                                             Presenter.UpdateNIC();
                                             Presenter.RequestNetworkSetupView();
                                         };

            btnReset.Click += (a, d) =>
                                  {
                                      Presenter.RequestResetClockView();
                                  };

            Presenter.GetSystemInfo();

            btnRelaySettings.Visible = true;
            // Main page (label "SyncNow") starts a host sync; second page (label "RelaySettings")
            // opens relay settings.
            btnRelaySettings.Click += (a, d) =>
                                          {
                                              if (!mainScreen)
                                              {
                                                  Presenter.RequestRelaySettings();
                                              }
                                              else
                                              {
                                                  Presenter.DoHostSync();
                                              }
                                          };
            
            btnDeviceInfo.Visible = true;
            // Main page opens device information; second page, labelled "TestConnectionButton",
            // opens the connection test.
            btnDeviceInfo.Click += (a, d) =>
                                       {
                                           if (!mainScreen)
                                             Presenter.RequestTestConnectionView();
                                           else
                                             Presenter.RequestDeviceInformationView();
                                       };

            // Leaves the view on the main page with the down arrow offered.
            ResetView();
        }


        /// <summary>
        /// Flips mainScreen on every call whichever arrow was pressed, then relabels and shows or
        /// hides by sender. Only one arrow is visible at a time, so presses alternate pages: from
        /// the main page, Down sets mainScreen false and hides three buttons; Up then sets it true
        /// and shows all five.
        /// </summary>
        private void scrollUpDown_Click(object sender, EventArgs e)
        {
            mainScreen = !mainScreen;

            if (sender == btnUp)  //Scroll Up
            {

                btnUp.Visible = false;
                btnDown.Visible = true;
                btnRelaySettings.LeftText = StringService.GetString("SyncNow");
                btnDeviceInfo.LeftText = StringService.GetString("DeviceInformation");

                foreach (ImageButton btn in btnOpts)
                    btn.Visible = true;
            }
            else if (sender == btnDown)  //Scroll Down
            {
                btnUp.Visible = true;
                btnDown.Visible = false;
                btnRelaySettings.LeftText = StringService.GetString("RelaySettings");
                btnDeviceInfo.LeftText = StringService.GetString("TestConnectionButton");
                // Hides the lower three buttons, leaving only the two that change meaning on this
                // page.
                foreach (ImageButton btn in btnOpts)
                    if (btn != btnRelaySettings && btn != btnDeviceInfo)
                        btn.Visible = false;
            }
        }

        #endregion

        #region Properties
        private IAdminMenuPresenter Presenter
        {
            get;
            set;
        }

        private IGraphicsConfiguration GraphicsConfiguration
        {
            get;
            set;
        }
        #endregion

        #region Events

        /// <summary>
        /// Published through the OpenNETCF IoC event broker under the topic name
        /// "event:UseCaseChanged", so subscribers bind by that string.
        /// </summary>
        [EventPublication("event:UseCaseChanged")]
        public event EventHandler<GenericEventArgs<NavigationType>> AdminUseCaseChanged;
        #endregion

        #region Methods
        /// <summary>
        /// Announces a Jump navigation to subscribers, then forces the main page so each activation
        /// starts there whichever page was left showing.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            if (AdminUseCaseChanged != null)
                AdminUseCaseChanged(this, new GenericEventArgs<NavigationType>(NavigationType.Jump));
            ResetView();
        }


        /// <summary>
        /// Sets the main-page state outright instead of toggling, so it holds whatever mainScreen
        /// was before; same result as pressing Up.
        /// </summary>
        private void ResetView()
        {
            mainScreen = true;
            btnUp.Visible = false;
            btnDown.Visible = true;
            btnRelaySettings.LeftText = StringService.GetString("SyncNow");
            btnDeviceInfo.LeftText = StringService.GetString("DeviceInformation");

            foreach (ImageButton btn in btnOpts)
                btn.Visible = true;
        }

        public override void OnScreenTimeout()
        {
            // Ignores timeouts while the view is not shown, so a hidden admin screen cannot drive
            // navigation.
            if (!Visible)
                return;
            Presenter.ScreenTimeout();
        }


        /// <summary>
        /// Composites Admin_Home_Bkgd over a copy of the original background and, only on the first
        /// call, cuts a header image for lblHeader.
        /// </summary>
        private void UpdateBackground()
        {
            if (m_originalBackground == null)
            {
                m_originalBackground = BackgroundImage;
            }
            // A new bitmap copy of the original, so the saved original stays unchanged.
            Bitmap b = new Bitmap(m_originalBackground);
            using (Brush br = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    ImageAttributes attributes = new ImageAttributes();
                    // Low and high keys are both pure magenta, so only pixels of exactly RGB(255,
                    // 0, 255) in the overlay are left transparent.
                    attributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                    // The overlay is drawn at the origin, and the source rectangle starts at the
                    // overlay's top-left with the same size, so no scaling takes place.
                    Rectangle drawArea = new Rectangle(0, 0, Properties.Resources.Admin_ClockBkgd.Width, Properties.Resources.Admin_Home_Bkgd.Height);
                    g.DrawImage(Properties.Resources.Admin_Home_Bkgd,
                        drawArea,
                        0,
                        0,
                        drawArea.Width,
                        drawArea.Height,
                        GraphicsUnit.Pixel,
                        attributes);
                }
            }

            BackgroundImage = b;

            // Built only once; the header's own bitmap is the slice of Admin_Home_Bkgd under
            // lblHeader's bounds, so its text sits on matching artwork.
            if (lblHeader.UpImage == null)
            {
                Bitmap bHeader = new Bitmap(lblHeader.Width, lblHeader.Height);
                using (Graphics g = Graphics.FromImage(bHeader))
                {
                    g.DrawImage(Properties.Resources.Admin_Home_Bkgd, 0, 0, new Rectangle(lblHeader.Left, lblHeader.Top, lblHeader.Width, lblHeader.Height), GraphicsUnit.Pixel);
                    // Do NOT dispose, lblHeader.UpImage will need this still
                }
                lblHeader.UpImage = bHeader;
            }
        }

        /// <summary>
        /// Sets the main-page labels; ResetView and scrollUpDown_Click relabel the top two buttons
        /// later depending on the page.
        /// </summary>
        protected override void RedrawStrings()
        {
            btnDeviceInfo.LeftText = StringService.GetString("DeviceInformation");
            btnDateTimeSetup.LeftText = StringService.GetString("DateTimeSetup");
            btnErrorLog.LeftText = StringService.GetString("ErrorLog");
            btnNetworkSetup.LeftText = StringService.GetString("NetworkSetup");
            btnRelaySettings.LeftText = StringService.GetString("SyncNow");

            btnReset.CenterText = StringService.GetString("Reset");

            lblHeader.CenterText = StringService.GetString("AdminMainMenu");

            base.RedrawStrings();
        }


        /// <summary>
        /// Disposes the designer container if one exists, then defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        private ImageButton btnBack;
        private ImageButton btnDeviceInfo;
        private ImageButton btnNetworkSetup;
        private ImageButton btnDateTimeSetup;
        private ImageButton btnErrorLog;
        private ImageButton lblHeader;
        private ImageButton btnRelaySettings;
        private ImageButton btnReset;
        private ImageButton btnUp;
        private ImageButton btnDown;

        /// <summary>
        /// Designer layout: menu rows are 35 px tall at x = 9, spaced 41 to 43 px apart; the 24 px
        /// arrows at x = 203 line up with the top (55) and bottom (225) rows, with Back and Reset
        /// on the bottom row at 276. Scaling follows screen DPI from a 96 DPI base.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new ImageButton();
            this.btnDeviceInfo = new ImageButton();
            this.btnNetworkSetup = new ImageButton();
            this.btnDateTimeSetup = new ImageButton();
            this.btnErrorLog = new ImageButton();
            this.lblHeader = new ImageButton();
            this.btnRelaySettings = new ImageButton();
            this.btnReset = new ImageButton();
            this.btnUp = new ImageButton();
            this.btnDown = new ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 14;
            // 
            // btnDeviceInfo
            // 
            this.btnDeviceInfo.Location = new System.Drawing.Point(9, 96);
            this.btnDeviceInfo.Name = "btnDeviceInfo";
            this.btnDeviceInfo.Size = new System.Drawing.Size(180, 35);
            this.btnDeviceInfo.TabIndex = 15;
            // 
            // btnNetworkSetup
            // 
            this.btnNetworkSetup.Location = new System.Drawing.Point(9, 139);
            this.btnNetworkSetup.Name = "btnNetworkSetup";
            this.btnNetworkSetup.Size = new System.Drawing.Size(180, 35);
            this.btnNetworkSetup.TabIndex = 16;
            // 
            // btnDateTimeSetup
            // 
            this.btnDateTimeSetup.Location = new System.Drawing.Point(9, 182);
            this.btnDateTimeSetup.Name = "btnDateTimeSetup";
            this.btnDateTimeSetup.Size = new System.Drawing.Size(180, 35);
            this.btnDateTimeSetup.TabIndex = 17;
            // 
            // btnErrorLog
            // 
            this.btnErrorLog.Location = new System.Drawing.Point(9, 225);
            this.btnErrorLog.Name = "btnErrorLog";
            this.btnErrorLog.Size = new System.Drawing.Size(180, 35);
            this.btnErrorLog.TabIndex = 18;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(9, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(218, 20);
            this.lblHeader.TabIndex = 1;
            // 
            // btnRelaySettings
            // 
            this.btnRelaySettings.Location = new System.Drawing.Point(9, 55);
            this.btnRelaySettings.Name = "btnRelaySettings";
            this.btnRelaySettings.Size = new System.Drawing.Size(180, 35);
            this.btnRelaySettings.TabIndex = 19;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(151, 276);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(76, 35);
            this.btnReset.TabIndex = 20;
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(203, 55);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 35);
            this.btnUp.TabIndex = 21;
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(203, 225);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(24, 35);
            this.btnDown.TabIndex = 22;
            // 
            // AdminHomeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnRelaySettings);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnErrorLog);
            this.Controls.Add(this.btnDateTimeSetup);
            this.Controls.Add(this.btnNetworkSetup);
            this.Controls.Add(this.btnDeviceInfo);
            this.Controls.Add(this.btnBack);
            this.Name = "AdminHomeView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

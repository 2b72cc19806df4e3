/*
 * Shows the screen that tests or updates the hosted connection. A snapshot of the system info,
 * taken at construction and refreshed on every activation, decides the wording. When not hosted,
 * the screen shows Connect text; when hosted, it shows Update text. That wording goes into the
 * header, the button and an instruction message drawn into the background. Clicking the button
 * hides it, tests the connection, and checks that the terminal exists only after a successful
 * test. It may then switch to hosted mode before navigating to the result view with both outcomes.
 */
using System;
using System.Text;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;

namespace PC600.Shell
{
    using System.Drawing;
    using PC600.Shell.Properties;
    using System.Windows.Forms;

    public class AdminNetworkDefineHostedSourceView : ViewBaseAdmin
    {
        #region Constructor
        private Image m_originalBackground;
        private ImageButton TestConnectionButton;
        private ImageButton lblHeader;
        private ImageButton btnBack;
        /// <summary>
        /// Cached system info that drives all text choices; OnActivated refreshes it before
        /// redrawing.
        /// </summary>
        private PC600.Infrastructure.BusinessEntities.ISystemInfo Info;
        /// <summary>
        /// Wrap width in characters handed to MakeMultiLine for the instruction message.
        /// </summary>
        private const int MAX_CHARS = 40;
        /// <summary>
        /// Vertical gap in pixels between the bottom of the message and the top of the test button.
        /// </summary>
        private const int MESSAGE_Y_BUFFER = 15;
        [InjectionConstructor]
        public AdminNetworkDefineHostedSourceView([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;

            GraphicsConfiguration = configService.GetGraphicsConfiguration();

            StringService = stringService;

            InitializeComponent();

            // Info must be set before UpdateBackground and RedrawStrings, because both read
            // Info.IsHostedMode.
            Info = Presenter.GetSystemInfo();

            UpdateBackground();
            RedrawStrings();
            btnBack.UpImage = Properties.Resources.BackButtonUP;
            btnBack.DownImage = Properties.Resources.BackButtonDWN;
            // Back navigation is attached here as a lambda that returns to the define-host view.
            btnBack.Click += new EventHandler((a, d) => { Presenter.RequestNetworkDefineHostView(); });

            TestConnectionButton.Click += TestConnectionButton_Click;
            TestConnectionButton.UpImage = Properties.Resources.ClockResetButtonUP;
            TestConnectionButton.DownImage = Properties.Resources.ClockResetButtonDWN;
            TestConnectionButton.Font = GraphicsConfiguration.ButtonTextFont;
            TestConnectionButton.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            TestConnectionButton.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;

            lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
            lblHeader.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminNetworkDefineHostedSourceView));
            this.TestConnectionButton = new PC600.Shell.ImageButton();
            this.lblHeader = new PC600.Shell.ImageButton();
            this.btnBack = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            // 
            // TestConnectionButton
            // 
            this.TestConnectionButton.Location = new System.Drawing.Point(20, 112);
            this.TestConnectionButton.Name = "TestConnectionButton";
            this.TestConnectionButton.Size = new System.Drawing.Size(200, 35);
            this.TestConnectionButton.TabIndex = 18;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(9, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(218, 20);
            this.lblHeader.TabIndex = 17;
            // 
            // btnBack
            // 
            this.btnBack.DownImage = ((System.Drawing.Image)(resources.GetObject("btnBack.DownImage")));
            this.btnBack.Location = new System.Drawing.Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 20;
            this.btnBack.UpImage = ((System.Drawing.Image)(resources.GetObject("btnBack.UpImage")));
            // 
            // AdminNetworkDefineHostedSourceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.TestConnectionButton);
            this.Controls.Add(this.lblHeader);
            this.Name = "AdminNetworkDefineHostedSourceView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        private IAdminMenuPresenter Presenter { get; set; }
        
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        #endregion
        #region View Implementation

        protected override void RedrawStrings()
        {
            if (!Info.IsHostedMode)
            {
                lblHeader.CenterText = StringService.GetString("TestHostedConnectionHeader");
                TestConnectionButton.CenterText = StringService.GetString("Connect");
            }
            else
            {
                lblHeader.CenterText = StringService.GetString("SyncHeader");
                TestConnectionButton.CenterText = StringService.GetString("Update");
            }
            base.RedrawStrings();
        }

        public override void OnActivated()
        {
            base.OnActivated();

            // Refreshes Info first, so the strings and the background message follow any mode
            // change made since the last showing.
            Info = Presenter.GetSystemInfo();

            RedrawStrings();

            // Redrawing starts from the cached original background, so the previous message is
            // replaced rather than overdrawn.
            UpdateBackground();

            // Restores the button that TestConnectionButton_Click hides.
            TestConnectionButton.Visible = true;

        }

        public override void OnScreenTimeout()
        {
            if (Visible == false)
                return;

            Presenter.ScreenTimeout();
        }

        private void UpdateBackground()
        {
            if (m_originalBackground == null)
                m_originalBackground = BackgroundImage;

            var image = new Bitmap(m_originalBackground);
            using (Brush brushWhite = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    var transparencyAttributes = new System.Drawing.Imaging.ImageAttributes();
                    // With equal low and high keys, only pixels of exactly that colour are left
                    // out when the overlay is drawn.
                    transparencyAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255)); 
                    var rect = new Rectangle(0, 0, Resources.Admin_ClockBkgd.Width, Resources.Admin_Home_Bkgd.Height);
                    g.DrawImage(Resources.Admin_ClockResetBkgd, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, transparencyAttributes);

                    string messageText = Info.IsHostedMode ? StringService.GetString("ClickUpdateMessage") : StringService.GetString("ClickConnectMessage");
                    string message = StringService.MakeMultiLine(messageText, MAX_CHARS);
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;

                    SizeF messageSize = g.MeasureString(message, GraphicsConfiguration.StandardTextFont);
                    // Centres the message horizontally and ends it MESSAGE_Y_BUFFER above the
                    // button. Example: a 200x30 message on the 240-wide view with the button top
                    // at 112 gives x = (240-200)/2 = 20 and y = 112-15-30 = 67.
                    var destinationRectangle = new Rectangle((int)((Width - messageSize.Width) / 2), TestConnectionButton.Top - MESSAGE_Y_BUFFER - (int)messageSize.Height, (int)messageSize.Width, (int)messageSize.Height);
                    g.DrawString(message, GraphicsConfiguration.StandardTextFont, brushWhite, destinationRectangle, format);
                }
            }

            BackgroundImage = image;
            // The header crop is made only once, because later calls find UpImage already set.
            if (lblHeader.UpImage == null)
            {
                Bitmap lblBtnImage = new Bitmap(lblHeader.Width, lblHeader.Height);
                using (Graphics lblBtnGraphics = Graphics.FromImage(lblBtnImage))
                {
                    lblBtnGraphics.DrawImage(Resources.Admin_Home_Bkgd, 0, 0, new Rectangle(lblHeader.Left, lblHeader.Top, lblHeader.Width, lblHeader.Height), GraphicsUnit.Pixel);
                }

                lblHeader.UpImage = lblBtnImage;
            }

        }

        #endregion
        #region Actions

        private void TestConnectionButton_Click(object sender, EventArgs e)
        {
            TestConnectionButton.Visible = false;
            // Hides the button first so it cannot be pressed again while the test runs.
            var connectionSucceeded = Presenter.TestHostedConnection();
            // Stays false when the connection fails, so the result view then receives (false,
            // false).
            var terminalExists = false;
            if (connectionSucceeded)
            {
                terminalExists = Presenter.DoesTerminalExist();
            }

            // Reads the system info again rather than using Info. Hosted mode is configured only
            // when the connection succeeded, the system is not already hosted and the terminal
            // exists.
            if (connectionSucceeded && !Presenter.GetSystemInfo().IsHostedMode)
            {
                if (terminalExists)
                {
                    Presenter.ConfigureHostedMode();
                }
            }
            Presenter.RequestNetworkHostedResultView(connectionSucceeded, terminalExists);
        }
        #endregion
        private void btnBack_Click(object sender, EventArgs e)
        {
            Presenter.RequestNetworkDefineHostView();
        }
    }
}

/*
 * Displays the result of trying to add the terminal to a hosted server, choosing its header and
 * message from two static flags that other code sets before the view is activated. Each activation
 * rebuilds the text and, when the attempt succeeded, schedules a delayed host sync through the
 * presenter. The Back button and screen timeouts are handed to the presenter, with Back choosing
 * its target from the same success flag. The constructor draws an overlay onto the background and
 * gives each text field a matching slice of background art as its up image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using NETLogger;
using OpenNETCF.IoC;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using System.Threading;

namespace PC600.Shell
{
/// <summary> 
/// This screen shows the result of attempting to add terminal to a hosted server
/// </summary>
    public class AdminNetworkDefineHostedResultView : ViewBaseAdmin
    {
        #region static properties
        /// <summary>
        /// Static, so every instance shares it; RedrawStrings and btnBack_Click read it at call
        /// time, so it must be set before OnActivated for the screen to match the outcome.
        /// </summary>
        public static bool Success { get; set; }
        /// <summary>
        /// Read only when Success is true: Success with TerminalExists false still shows the
        /// failure header, with a terminal-missing message.
        /// </summary>
        public static bool TerminalExists { get; set; }
        #endregion

        #region fields

        /// <summary>
        /// The background as first loaded, kept so that every call to UpdateBackground draws onto
        /// the unmodified image rather than onto an earlier result.
        /// </summary>
        private Image m_originalBackground;
        /// <summary>
        /// Pending one-shot sync timer, replaced on each activation.
        /// </summary>
        private System.Threading.Timer m_syncTimer;
        private ImageButton btnBack;
        private ImageButton lblInformation;
        private ImageButton lblHeader;
        #endregion

        #region c'tors
        [InjectionConstructor]
        public AdminNetworkDefineHostedResultView([ServiceDependency] IAdminMenuPresenter presenter,
                                      [ServiceDependency] IStringService stringService,
                                      [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;

            // Controls must exist before RedrawStrings and UpdateBackground touch lblHeader and
            // lblInformation, so this call comes first.
            InitializeComponent();
            RedrawStrings();
            UpdateBackground();

            btnBack.UpImage = Properties.Resources.BackButtonUP;
            btnBack.DownImage = Properties.Resources.BackButtonDWN;
            this.lblHeader.Font = this.GraphicsConfiguration.ButtonTextFont;
            this.lblInformation.UpTextColor = this.lblHeader.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

            // Disabling these two ImageButtons stops them responding to taps, so they serve only
            // as text fields.
            this.lblHeader.Enabled = this.lblInformation.Enabled = false;

            this.lblInformation.Font = this.GraphicsConfiguration.StandardTextFont;
            this.lblInformation.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
        }
        #endregion

        #region private properties

        IAdminMenuPresenter Presenter { get; set; }
        IGraphicsConfiguration GraphicsConfiguration { get; set; }

        #endregion

        #region ovverides
        /// <summary>
        /// Three outcomes: success with terminal found, success with terminal missing, and failure;
        /// the last two share the failure header.
        /// </summary>
        protected override void RedrawStrings()
        {
            if (Success)
            {
                if (TerminalExists)
                {
                    lblHeader.CenterText = StringService.GetString("HostedConnectionSuccessHeader");
                    lblInformation.CenterText = StringService.GetString("HostedSuccessMessage");
                }
                else
                {
                    lblHeader.CenterText = StringService.GetString("HostedConnectionFailuredHeader");
                    lblInformation.CenterText = StringService.GetString("HostedTerminalDoesNotExist");
                }
            }
            else
            {
                lblHeader.CenterText = StringService.GetString("HostedConnectionFailuredHeader");
                lblInformation.CenterText = StringService.GetString("HostedFailureMessage");
            }

            // The message strings are format templates in which {0} becomes a line break, so
            // "First{0}Second" shows on two lines.
            lblInformation.CenterText = string.Format(lblInformation.CenterText, Environment.NewLine);

            base.RedrawStrings();
        }

        /// <summary>
        /// Timeouts are ignored while the view is hidden.
        /// </summary>
        public override void OnScreenTimeout()
        {
            if (!base.Visible)
                return;

            Presenter.ScreenTimeout();
        }

        public override void OnActivated()
        {
            // Refreshed here because the static flags may have changed since the constructor last
            // drew the text.
            RedrawStrings();
            // One-shot timer (period -1) that starts a host sync two seconds after a successful
            // result is shown; it is held in a field until the next activation, and FireTimer runs on a
            // thread-pool thread, not the UI thread.
            if (m_syncTimer != null)
            {
                m_syncTimer.Dispose();
                m_syncTimer = null;
            }
            // Failure results schedule no sync.
            if(Success)
                m_syncTimer = new System.Threading.Timer(new TimerCallback(FireTimer), null, 2000, -1);//fire this timer in 2 seconds, so that the button mouseup effect can trigger first
            base.OnActivated();
        }

        #endregion


        #region private helper methods

        private void UpdateBackground()
        {
            if (m_originalBackground == null)
                m_originalBackground = BackgroundImage;

            Bitmap backGroundImage = new Bitmap(m_originalBackground);

            using (var solidBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using (Graphics graphics = Graphics.FromImage(backGroundImage))
                {
                    var imageAttributes = new ImageAttributes();
                    // Pure magenta pixels (255, 0, 255) in the overlay are treated as transparent,
                    // so the original background shows through them.
                    imageAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                    // The overlay is drawn at the top-left corner at its own size, without
                    // scaling.
                    var destRectangle = new Rectangle(0, 0, Properties.Resources.Admin_DeviceBkgd2.Width,
                                         Properties.Resources.Admin_DeviceBkgd2.Height);
                    graphics.DrawImage(Properties.Resources.Admin_DeviceBkgd2, destRectangle, 0, 0,
                          destRectangle.Width, destRectangle.Height, GraphicsUnit.Pixel, imageAttributes);
                }
            }
            BackgroundImage = backGroundImage;

            #region there may be a problem with the buttons here since we are changing the background image

            var textFields = new List<ImageButton>{lblHeader, lblInformation};

            foreach (var field in textFields)
            {
                if (field.UpImage == null)//only save it the first time, so we dont save a green or black 
                {
                    var up = new Bitmap(field.Width, field.Height);
                    using (var g = Graphics.FromImage(up))
                    {
                        // Copies the part of Admin_DeviceBkgd lying under the field (its Left,
                        // Top, Width and Height) into a field-sized bitmap, so the field's up
                        // image lines up with that art.
                        g.DrawImage(Properties.Resources.Admin_DeviceBkgd, 0, 0, new Rectangle(field.Left, field.Top, field.Width, field.Height), GraphicsUnit.Pixel);
                    }
                    field.UpImage = up;
                }
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// The state argument is unused; the timer is created with null state.
        /// </summary>
        private void FireTimer(object temp)
        {
            Presenter.ForceHostSyncNow();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method generates the initial components of the screen
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminNetworkDefineHostedResultView));
            this.lblHeader = new ImageButton();
            this.btnBack = new ImageButton();
            this.lblInformation = new ImageButton();
            this.SuspendLayout();
            //
            // lblheader
            //
            this.lblHeader.Location = new System.Drawing.Point(9, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(218, 20);
            this.lblHeader.TabIndex = 3;
            //
            // btnBack
            //
            this.btnBack.DownImage = ((System.Drawing.Image)(resources.GetObject("btnBack.DownImage")));
            this.btnBack.Location = new System.Drawing.Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 15;
            this.btnBack.UpImage = ((System.Drawing.Image)(resources.GetObject("btnBack.UpImage")));
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            //
            // lblInformation
            //
            this.lblInformation.Location = new System.Drawing.Point(9, 54);
            this.lblInformation.Multiline = true;
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new System.Drawing.Size(218, 162);
            this.lblInformation.TabIndex = 18;
            //
            // AdminNetworkDefineHostedResultView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblInformation);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.lblHeader);
            this.Name = "AdminNetworkDefineHostedResultView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }
        #endregion

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Success leads to the network setup view; any other result returns to the
            // hosted-define view.
            if (Success)
                Presenter.RequestNetworkSetupView();
            else
                Presenter.RequestNetworkDefineHostedView();
        }
    }
}

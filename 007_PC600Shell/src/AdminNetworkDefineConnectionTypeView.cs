/*
 * Shows the admin screen for choosing between a hosted and a local connection source. The
 * constructor stores the injected presenter, graphics settings and strings, builds the controls,
 * composes the background and styles the buttons. Each activation re-styles the two choice buttons
 * so the one matching the presenter's current mode looks pressed. A click on the choice that
 * matches the current mode (read fresh from GetSystemInfo) opens that mode's setup view. A click
 * on the other choice asks the presenter to prompt for a source change instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Presenters;

namespace PC600.Shell
{
    using System.Drawing;
    using PC600.Shell.Properties;

    public class AdminNetworkDefineConnectionTypeView : ViewBaseAdmin
    {
        #region Constructor
        /// <summary>
        /// Pristine background captured on the first UpdateBackground call, so later compositions
        /// start from it rather than from an already overlaid bitmap.
        /// </summary>
        private Image m_originalBackground;
        private ImageButton lblHeader;
        private ImageButton btnBack;
        private ImageButton lblHostTypeHeader;
        private ImageButton LocalButton;
        private ImageButton HostedButton;
        [InjectionConstructor]
        public AdminNetworkDefineConnectionTypeView([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;

            GraphicsConfiguration = configService.GetGraphicsConfiguration();

            StringService = stringService;

            // InitializeComponent must run before UpdateBackground and RedrawStrings, because both
            // dereference controls that it creates.
            InitializeComponent();

            UpdateBackground();

            RedrawStrings();

            // Baseline look for the two choice buttons; OnActivated replaces the images and
            // up-text colours each time the view is shown.
            HostedButton.UpImage = Properties.Resources.Admin_MainButtonUP;
            HostedButton.DownImage = Properties.Resources.Admin_MainButtonDWN;
            HostedButton.Font = GraphicsConfiguration.ButtonTextFont;
            HostedButton.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            HostedButton.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;

            LocalButton.UpImage = Properties.Resources.Admin_MainButtonUP;
            LocalButton.DownImage = Properties.Resources.Admin_MainButtonDWN;
            LocalButton.Font = GraphicsConfiguration.ButtonTextFont;
            LocalButton.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            LocalButton.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;

            HostedButton.Click += HostedButton_Click;
            LocalButton.Click += LocalButton_Click;

            // Replaces the back-button images that InitializeComponent loaded from the form's
            // resources with the shared application images.
            btnBack.UpImage = Properties.Resources.BackButtonUP;
            btnBack.DownImage = Properties.Resources.BackButtonDWN;

            lblHostTypeHeader.Font = GraphicsConfiguration.StandardTextFont;
            lblHostTypeHeader.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

            lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
            lblHeader.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            lblHeader.Enabled = false;
            
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminNetworkDefineConnectionTypeView));
            this.lblHeader = new PC600.Shell.ImageButton();
            this.btnBack = new PC600.Shell.ImageButton();
            this.lblHostTypeHeader = new PC600.Shell.ImageButton();
            this.LocalButton = new PC600.Shell.ImageButton();
            this.HostedButton = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(9, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(218, 20);
            this.lblHeader.TabIndex = 2;
            // 
            // btnBack
            // 
            this.btnBack.DownImage = ((System.Drawing.Image)(resources.GetObject("btnBack.DownImage")));
            this.btnBack.Location = new System.Drawing.Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 17;
            this.btnBack.UpImage = ((System.Drawing.Image)(resources.GetObject("btnBack.UpImage")));
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblHostTypeHeader
            // 
            this.lblHostTypeHeader.Location = new System.Drawing.Point(16, 106);
            this.lblHostTypeHeader.Name = "lblHostTypeHeader";
            this.lblHostTypeHeader.Size = new System.Drawing.Size(208, 20);
            this.lblHostTypeHeader.TabIndex = 18;
            // 
            // LocalButton
            // 
            this.LocalButton.Location = new System.Drawing.Point(125, 132);
            this.LocalButton.Name = "LocalButton";
            this.LocalButton.Size = new System.Drawing.Size(94, 35);
            this.LocalButton.TabIndex = 20;
            // 
            // HostedButton
            // 
            this.HostedButton.Location = new System.Drawing.Point(21, 132);
            this.HostedButton.Name = "HostedButton";
            this.HostedButton.Size = new System.Drawing.Size(94, 35);
            this.HostedButton.TabIndex = 19;
            // 
            // AdminNetworkDefineConnectionTypeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblHostTypeHeader);
            this.Controls.Add(this.LocalButton);
            this.Controls.Add(this.HostedButton);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.lblHeader);
            this.Name = "AdminNetworkDefineConnectionTypeView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }
        #endregion
        #region Properties
        private IAdminMenuPresenter Presenter { get; set; }

        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        #endregion

        #region View Implementation
        public override void OnActivated()
        {
            // The current mode's button gets the DWN image for both states, so it stays
            // pressed-looking with light text. The other button gets normal up/down images and
            // dark text. Example: hosted mode gives Hosted a pressed look and Local the normal
            // look.
            if (Presenter.IsHostedMode)
            {
                HostedButton.UpImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                HostedButton.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                HostedButton.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
                LocalButton.UpTextColor = GraphicsConfiguration.SystemTextColorDark;

                LocalButton.UpImage = Properties.Resources.Admin_NetB_ButtonsUP;
                LocalButton.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
            }
            else
            {
                LocalButton.UpImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                LocalButton.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
                HostedButton.UpTextColor = GraphicsConfiguration.SystemTextColorDark;
                LocalButton.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

                HostedButton.UpImage = Properties.Resources.Admin_NetB_ButtonsUP;
                HostedButton.DownImage = Properties.Resources.Admin_NetB_ButtonsDWN;
            }
            // The base activation runs only after the buttons are styled.
            base.OnActivated();

        }

        protected override void RedrawStrings()
        {
            lblHeader.CenterText = StringService.GetString("DefineSourceHeader");
            // The secondary header reuses the DefineSourceHeader string, so both labels show the
            // same text.
            lblHostTypeHeader.CenterText = StringService.GetString("DefineSourceHeader");
            HostedButton.CenterText = StringService.GetString("DefineSourceHosted");
            LocalButton.CenterText = StringService.GetString("DefineSourceLocal");
            base.RedrawStrings();
        }

        /// <summary>
        /// Only a visible view forwards the timeout, so hidden instances of this view do not
        /// trigger the presenter's timeout handling.
        /// </summary>
        public override void OnScreenTimeout()
        {
            if (Visible == false)
                return;

            Presenter.ScreenTimeout();
        }
        
        private void UpdateBackground()
        {
            // Caching happens only once, so each call draws Admin_DeviceBkgd2 onto a copy of the
            // original image instead of stacking overlays.
            if (m_originalBackground == null)
                m_originalBackground = BackgroundImage;

            var image = new Bitmap(m_originalBackground);
            using (Brush brushWhite = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    var rect = new Rectangle(0, 0, Resources.Admin_DeviceBkgd2.Width, Resources.Admin_DeviceBkgd2.Height);
                    // The overlay is drawn at its own pixel size from the top-left corner, using
                    // the configured transparency attributes.
                    g.DrawImage(Resources.Admin_DeviceBkgd2, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, GraphicsConfiguration.Transparency);
                }
            }

            BackgroundImage = image;

            var buttons = new List<ImageButton> { lblHeader };
            foreach (ImageButton btn in buttons)
            {
                // A label without its own image gets a crop of Admin_DeviceBkgd2 taken from the
                // rectangle it occupies. Example: lblHeader at (9,5) sized 218x20 receives that
                // 218x20 region, so it blends with the overlay behind it.
                if (btn.UpImage == null)
                {
                    var btnImage = new Bitmap(btn.Width, btn.Height);
                    using (Graphics buttonGraphics = Graphics.FromImage(btnImage))
                    {
                        buttonGraphics.DrawImage(Resources.Admin_DeviceBkgd2, 0, 0, new Rectangle(btn.Left, btn.Top, btn.Width, btn.Height), GraphicsUnit.Pixel);
                    }

                    btn.UpImage = btnImage;
                }
            }
        }
        #endregion
        private void HostedButton_Click(object sender, EventArgs e)
        {
            // The system info is read fresh on every click rather than cached, so the branch
            // reflects the mode at the time of the click.
            var info = Presenter.GetSystemInfo();
            if (info.IsHostedMode)
            {
                Presenter.RequestNetworkDefineHostedView();
            }
            else
            {
                // Choosing hosted while not in hosted mode passes false. LocalButton_Click passes
                // true for the opposite switch.
                Presenter.PromptServerSourceChange(false);
            }
        }
        private void LocalButton_Click(object sender, EventArgs e)
        {
            var info = Presenter.GetSystemInfo();
            if (info.IsHostedMode)
            {
                Presenter.PromptServerSourceChange(true);
            }
            else
            {
                Presenter.RequestNetworkLocalHostDefineView();
            }
        }
        private void btnBack_Click(object sender, EventArgs e)
        {
            Presenter.RequestNetworkSetupView();
        }
    }
}

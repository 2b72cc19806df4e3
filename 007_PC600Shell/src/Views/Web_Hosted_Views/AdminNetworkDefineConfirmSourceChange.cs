/*
 * Shows an admin view that holds only a header label with the source-definition heading. It stores
 * the injected presenter, graphics settings and strings, creates the label in code, and forwards
 * screen timeouts to the presenter only while the view is visible.
 */
using System.Drawing;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Presenters;

namespace PC600.Shell.Views.Web_Hosted_Views
{
    internal class AdminNetworkDefineConfirmSourceChange : ViewBaseAdmin
    {
        #region Constructor
        [InjectionConstructor]
        public AdminNetworkDefineConfirmSourceChange ([ServiceDependency] IAdminMenuPresenter presenter,[ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
            :base(true)
        {
            Presenter = presenter;

            GraphicsConfiguration = configService.GetGraphicsConfiguration();

            StringService = stringService;

            // lblHeader is created here because InitializeComponent is never called and
            // RedrawStrings needs it.
            lblHeader = new ImageButton();
            Controls.Add(lblHeader);

            // Runs after the label is added, since RedrawStrings writes to lblHeader.CenterText.
            // The font is applied afterwards.
            RedrawStrings();

            lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
        }
        #endregion

        #region Properties
        private ImageButton lblHeader;

        private IAdminMenuPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        #endregion

        #region View Implementation
        protected override void RedrawStrings()
        {
            // Uses the same DefineSourceHeader string as the connection-type view.
            lblHeader.CenterText = StringService.GetString("DefineSourceHeader");
            base.RedrawStrings();
        }
       
        public override void OnScreenTimeout()
        {
            // A hidden instance returns early, so only the view on screen reports the timeout.
            if (Visible == false)
                return;

            Presenter.ScreenTimeout();
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AdminNetworkConfirmSourceChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "AdminNetworkConfirmSourceChange";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

/*
 * Admin screen that runs a connection test each time it is shown and lists every step's outcome as
 * text. OnActivated builds a new TestConnectionProcessor from the configured terminal web server
 * and two presenter checks, subscribes to its progress and completion events, and starts it. Its
 * handlers move onto the UI thread and append to the steps area. The back button returns to the
 * admin home screen, and a screen timeout reaches the presenter only while the view is visible.
 */
using System;
using OpenNETCF.IoC;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Shared.Support;

namespace PC600.Shell
{
    // Written for this build (the view was missing): runs the connection test and lists each step's result.
    public class AdminTestConnectionView : ViewBaseAdmin
    {
        IAdminMenuPresenter Presenter { get; set; }
        IConfigurationService ConfigService { get; set; }
        TestConnectionProcessor m_processor;
        private ImageButton btnBack;
        private ImageButton lblHeader;
        private ImageButton lblSteps;

        [InjectionConstructor]
        public AdminTestConnectionView([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;
            ConfigService = configService;
            // StringService must be set before RedrawStrings runs at the end of the constructor,
            // because that method reads the header string through it.
            StringService = stringService;
            var graphics = configService.GetGraphicsConfiguration();

            btnBack = new ImageButton { Location = new System.Drawing.Point(9, 276), Size = new System.Drawing.Size(76, 35) };
            // The header and the multiline steps area are disabled buttons that act as labels:
            // they show text but take no presses.
            lblHeader = new ImageButton { Location = new System.Drawing.Point(9, 5), Size = new System.Drawing.Size(218, 20), Font = graphics.ButtonTextFont, Enabled = false };
            lblSteps = new ImageButton { Location = new System.Drawing.Point(18, 40), Size = new System.Drawing.Size(204, 220), Font = graphics.StandardTextFont, Multiline = true, Enabled = false };
            lblHeader.UpTextColor = lblSteps.UpTextColor = graphics.SystemTextColorLight;
            btnBack.UpImage = Properties.Resources.BackButtonUP;
            btnBack.DownImage = Properties.Resources.BackButtonDWN;
            btnBack.Click += delegate (object a, EventArgs d) { Presenter.RequestAdminHome(); };
            Controls.Add(btnBack);
            Controls.Add(lblHeader);
            Controls.Add(lblSteps);
            BackgroundImage = Properties.Resources.Admin_Bkgd;
            RedrawStrings();
        }

        public override void OnActivated()
        {
            base.OnActivated();
            if (m_processor != null) m_processor.Dispose();
            lblSteps.LeftText = string.Empty;
            m_processor = new TestConnectionProcessor(ConfigService.GetEnvironmentConfiguration().TerminalWebServer, Presenter.TestHostedConnection, Presenter.DoesTerminalExist);
            // Each step adds one line: a successful step named Ping adds "Ping: OK" and a line
            // break.
            m_processor.ProgressUpdate += (step, success) => this.InvokeIfRequired(v => v.lblSteps.LeftText += step + ": " + (success ? "OK" : "FAILED") + "\r\n");
            // On failure the result text is shown, or the error message when Result is null.
            m_processor.TestComplete += result => this.InvokeIfRequired(v => v.lblSteps.LeftText += (result.Success ? "OK" : result.Result ?? result.ErrorMessage));
            m_processor.Start();
        }

        public override void OnScreenTimeout()
        {
            if (!this.Visible)
            {
                return;
            }
            Presenter.ScreenTimeout();
        }

        protected override void RedrawStrings()
        {
            lblHeader.CenterText = StringService.GetString("TestConnectionHeader");
            base.RedrawStrings();
        }
    }
}

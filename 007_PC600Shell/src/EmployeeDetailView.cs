/*
 * Supervisor screen for one administered employee: a header shows the employee's name and punch
 * status, four list buttons and a Settings button pass clicks on to the injected presenter, and
 * Back returns to the employee list. Employee changes arrive by event and are shown at once if the
 * view is visible; otherwise a pending flag defers the refresh to OnActivated. Each activation
 * also re-reads the connection state to set up the Settings button.
 */
using System;
using OpenNETCF;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using OpenNETCF.IoC;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public partial class EmployeeDetailView : ViewBaseSupervisor
    {
        /// <summary>
        /// Character budget for the whole header line, the status suffix included.
        /// </summary>
        private const int HEADER_MAX_CHARS = 27;
        private const int BUTTON_MARGIN = 8;

        /// <summary>
        /// Connection state as of the last activation, set only by SwitchLiveSyncMode.
        /// </summary>
        private bool m_liveAndConnected;

        [InjectionConstructor]
        public EmployeeDetailView(
            [ServiceDependency] IStringService stringService,
            [ServiceDependency] IConfigurationService configService)
        {
            // StringService must be set before RedrawStrings runs below. Presenter is
            // property-injected, so the click lambdas read it only when a click happens.
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;

            InitializeComponent();

            //set images
            ImageButton[] buttons = {btnNextPunch, btnViewTotals, btnPunches, btnOverrideLockout};
            foreach (var btn in buttons)
            {
                // The four list buttons share one image pair; Back and Settings get their own.
                btn.UpImage = Resources.E_Detail_ButtonUP;
                btn.DownImage = Resources.E_Detail_ButtonDwn;
            }

            btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;
            // Settings' up image is replaced on each activation by SwitchLiveSyncMode.
            btnSettings.UpImage = Resources.SettingsButtonUP2;
            btnSettings.DownImage = Resources.SettingsButtonDWN2;

            //buttons
            btnNextPunch.UpTextColor = btnViewTotals.UpTextColor = btnPunches.UpTextColor = btnSettings.UpTextColor = btnOverrideLockout.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            btnNextPunch.DownTextColor = btnViewTotals.DownTextColor = btnPunches.DownTextColor = btnSettings.DownTextColor = btnOverrideLockout.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;

            btnNextPunch.Font = btnViewTotals.Font = btnPunches.Font = btnSettings.Font = btnOverrideLockout.Font = GraphicsConfiguration.ButtonTextFont;

            // Settings gets no margin here because SwitchLiveSyncMode sets it from the connection
            // state.
            btnNextPunch.LeftMargin = btnOverrideLockout.LeftMargin = btnPunches.LeftMargin = btnViewTotals.LeftMargin = BUTTON_MARGIN;

            RedrawStrings();

            header.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            header.Font = GraphicsConfiguration.StandardTextFont;
            // The header is a disabled ImageButton with no Click handler, used only to show text.
            header.Enabled = false;

            btnNextPunch.Click += (a, d) => Presenter.EmployeeSendMessageRequested();
            btnViewTotals.Click += (a, d) => Presenter.EmployeeInquiryRequested();
            btnPunches.Click += (a, d) => Presenter.PunchListRequested();
            btnOverrideLockout.Click += (s, e) => Presenter.PromptEmployeeLockoutOverride(false);
            btnSettings.Click += (a, d) => Presenter.RegistrationRequested();
            btnBack.Click += (a, d) => Presenter.ViewEmployeeList();
        }

        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        [ServiceDependency]
        private IEmployeeAdminPresenter Presenter { get; set; }


        [EventSubscription("event:AdministeredEmployeeChanged", ThreadOption.UserInterface)]
        public void AdministeredEmployeeChangedHandler(object sender, GenericEventArgs<IEmployee> employee)
        {
            //can come in on a BE thread - switch to UI thread via Invoke call
            if (InvokeRequired)
            {
                // BeginInvoke posts the same call to the UI thread and returns without waiting, so
                // the visible-check below always runs on the UI thread.
                BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(AdministeredEmployeeChangedHandler),
                            new object[] { sender, employee });
                return;
            }

            // Marked pending first so that a hidden view still refreshes on its next activation.
            updatePending = true;

            if (Visible)
            {
                UpdateInfo(employee.Value);
                updatePending = false;
            }
        }

        /// <summary>
        /// Starts true so the first activation fills the header from the presenter.
        /// </summary>
        private bool updatePending = true;
        public override void OnActivated()
        {
            base.OnActivated();

            // Reads the presenter's current employee rather than any value carried by the event,
            // so only the latest employee is shown.
            if (updatePending && Presenter.AdministeredEmployee != null)
            {
                UpdateInfo(Presenter.AdministeredEmployee);
                updatePending = false;
            }

            SwitchLiveSyncMode();
        }

        public override void OnScreenTimeout()
        {
            // Only the visible view forwards the timeout to the presenter.
            if (!Visible)
                return;

            Presenter.ScreenTimeout();
        }

        private void UpdateInfo(IEmployee employee)
        {
            // Error shows the name alone within all 27 characters. Any other status leaves the
            // header unchanged.
            if (employee.PunchStatus == PunchStatus.Error)
                header.CenterText = StringService.FormatEmployeeOut(employee.FirstName, '\0', employee.LastName, HEADER_MAX_CHARS);
            else if (employee.PunchStatus == PunchStatus.ClockedIn)
            {
                // The name gets what the suffix leaves. For example, a 10-character status string
                // gives a 13-character suffix, so the name is held to 27 - 13 = 14 characters.
                string append = " | " + StringService.GetString("ClockedIn");
                header.CenterText = StringService.FormatEmployeeOut(employee.FirstName, '\0', employee.LastName, HEADER_MAX_CHARS - append.Length) + append;
            }
            else if (employee.PunchStatus == PunchStatus.ClockedOut)
            {
                string append = " | " + StringService.GetString("ClockedOut");
                header.CenterText = StringService.FormatEmployeeOut(employee.FirstName, '\0', employee.LastName, HEADER_MAX_CHARS - append.Length) + append;
            }
        }

        private void UpdateBackground()
        {
            // Draws onto a copy of the current background, then swaps the copy in.
            var bmp = new Bitmap(BackgroundImage);
            using (var g = Graphics.FromImage(bmp))
            {
                g.DrawImage(Resources.S_TitleBar, header.Bounds,
                            0,
                            0,
                            Resources.S_TitleBar.Width,
                            Resources.S_TitleBar.Height,
                            GraphicsUnit.Pixel,
                            GraphicsConfiguration.Transparency);
            }
            BackgroundImage = bmp;
        }

        private void SwitchLiveSyncMode()
        {
            // Connected: Settings is enabled with the normal image and centered text. Offline: it
            // is disabled, shows the offline image, and its text moves to the left with the
            // standard margin.
            m_liveAndConnected = ConnectivityService.ConnectionState == ConnectionState.Connected;
            btnSettings.Enabled = m_liveAndConnected;
            btnSettings.UpImage = m_liveAndConnected ? Resources.SettingsButtonUP2 : Resources.S_OfflineButton2;
            btnSettings.LeftText = !m_liveAndConnected ? StringService.GetString("Settings") : string.Empty;
            btnSettings.LeftMargin = !m_liveAndConnected ? BUTTON_MARGIN : 0;
            btnSettings.CenterText = m_liveAndConnected ? StringService.GetString("Settings") : string.Empty;
        }

        /// <summary>
        /// Sets every button label from the string service. Settings' placement here is centered,
        /// which SwitchLiveSyncMode changes while offline.
        /// </summary>
        protected override void RedrawStrings()
        {
            btnNextPunch.LeftText = StringService.GetString("SendMessage");
            btnViewTotals.LeftText = StringService.GetString("ViewTotals");
            btnPunches.LeftText = StringService.GetString("ViewEditPunches");
            btnOverrideLockout.LeftText = StringService.GetString("OverrideLockout");
            btnSettings.CenterText = StringService.GetString("Settings");
        }
    }
}

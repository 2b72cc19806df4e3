/*
 * Main menu view with six image buttons that each hand off to the injected presenter, plus hidden
 * test buttons. The injection constructor stores the services, builds the designer controls, loads
 * the configuration, starts the memory check and styles the buttons. On activation and on every
 * system-info change, DisplayTipsTransfersButtons shows or hides the transfer and tips buttons and
 * shifts the buttons below them. It uses the displaying flags to remember what is currently shown.
 * The first paint sets a named system event, so other processes can see that the shell is up.
 */
using System;
using System.Windows.Forms;
using OpenNETCF.IoC;
using OpenNETCF.Schedule;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using OpenNETCF;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure;
using System.Threading;
using OpenNETCF.Threading;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF.Windows.Forms;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public partial class DefaultView : ViewBase
    {
        #region Consts
        /// <summary>
        /// Left inset for the wide buttons that use LeftText; supervisor and admin use CenterText
        /// and keep their default margin.
        /// </summary>
        protected const int BUTTON_MARGIN = 45;
        #endregion

        bool spanish = false;
        /// <summary>
        /// Value sent by the next test_Click; it starts false and flips after each send.
        /// </summary>
        private bool m_enableScreenTimeouts;

        #region Constructors
        /// <summary>
        /// The IoC container calls this constructor and supplies each service parameter.
        /// </summary>
        [InjectionConstructor]
        public DefaultView([ServiceDependency] IConfigurationService configService,
                            [ServiceDependency] IStringService stringService,
                            [ServiceDependency] IDataService dataService,
                            [ServiceDependency] IDeviceService deviceService,
                            [ServiceDependency] IDefaultPresenter presenter)
        {


            ConfigurationService = configService;
            StringService = stringService;
            DataService = dataService;
            Presenter = presenter;

            // Must run before any button is touched; the service properties are assigned first so
            // that the later steps can use them.
            InitializeComponent();
            CurrentConfiguration = ConfigurationService.GetCurrentConfiguration();
            GraphicsConfig = ConfigurationService.GetGraphicsConfiguration();
            Presenter.SetTimeZoneDetails();
            Presenter.SetSystemCulture();
            // Reads its threshold from the configuration fetched above, so that fetch must come
            // first; the device service itself is not kept.
            deviceService.StartMemoryCheck(CurrentConfiguration.ProgramMemoryThreshhold);

            // Needs both the created buttons and StringService, which is why it comes after
            // InitializeComponent.
            RedrawStrings();
            dataService.GetSystemInfo();

            // Set the default background image for the buttons
            pinButton.LeftMargin = BUTTON_MARGIN;
            pinButton.DownImage = Resources.clock_in_down;
            pinButton.UpImage = Resources.clock_in_up;
            pinButton.Font = this.GraphicsConfig.ButtonTextFont;
            pinButton.UpTextColor = this.GraphicsConfig.ButtonTextUpColor;
            pinButton.DownTextColor = this.GraphicsConfig.ButtonTextDownColor;

            transferButton.LeftMargin = BUTTON_MARGIN;
            transferButton.DownImage = Resources.transfer_down;
            transferButton.UpImage = Resources.transfer_up;
            transferButton.Font = this.GraphicsConfig.ButtonTextFont;
            transferButton.UpTextColor = this.GraphicsConfig.ButtonTextUpColor;
            transferButton.DownTextColor = this.GraphicsConfig.ButtonTextDownColor;

            tipsButton.LeftMargin = BUTTON_MARGIN;
            tipsButton.DownImage = Resources.tips_down;
            tipsButton.UpImage = Resources.tips_up;
            tipsButton.Font = this.GraphicsConfig.ButtonTextFont;
            tipsButton.UpTextColor = this.GraphicsConfig.ButtonTextUpColor;
            tipsButton.DownTextColor = this.GraphicsConfig.ButtonTextDownColor;

            supervisorButton.DownImage = Resources.Spvsr_Admin_Button_Dwn;
            supervisorButton.UpImage = Resources.Spvsr_Admin_Button;
            supervisorButton.Font = this.GraphicsConfig.ButtonTextFont;
            supervisorButton.UpTextColor = this.GraphicsConfig.ButtonTextUpColor;
            supervisorButton.DownTextColor = this.GraphicsConfig.ButtonTextDownColor;

            totalsButton.LeftMargin = BUTTON_MARGIN;
            totalsButton.DownImage = Resources.totals_down;
            totalsButton.UpImage = Resources.totals_up;
            totalsButton.Font = this.GraphicsConfig.ButtonTextFont;
            totalsButton.UpTextColor = this.GraphicsConfig.ButtonTextUpColor;
            totalsButton.DownTextColor = this.GraphicsConfig.ButtonTextDownColor;

            adminButton.DownImage = Resources.Spvsr_Admin_Button_Dwn;
            adminButton.UpImage = Resources.Spvsr_Admin_Button;
            adminButton.Font = this.GraphicsConfig.ButtonTextFont;
            adminButton.UpTextColor = this.GraphicsConfig.ButtonTextUpColor;
            adminButton.DownTextColor = this.GraphicsConfig.ButtonTextDownColor;

            this.pinButton.Click += new System.EventHandler(this.pinButton_Click);
            this.supervisorButton.Click += new System.EventHandler(this.supervisorButton_Click);
            this.adminButton.Click += new System.EventHandler(this.adminButton_Click);
            this.totalsButton.Click += new System.EventHandler(this.totalsButton_Click);
            this.tipsButton.Click += new System.EventHandler(this.tipsButton_Click);
            this.transferButton.Click += new System.EventHandler(this.transferButton_Click);

            // Stops the presenter's running services when Application2 reports that the
            // application is exiting.
            Application2.ApplicationExit += new EventHandler(Application2_ApplicationExit);
            this.test.Click += new System.EventHandler(this.test_Click);
            this.language.Click += new System.EventHandler(this.test_Click);
            this.exit.Click += new System.EventHandler(this.test_Click);
        }

        void Application2_ApplicationExit(object sender, EventArgs e)
        {

            this.Presenter.StopRunningServices();
        }
        #endregion Constructors

        #region Properties
        IConfigurationService ConfigurationService { get; set; }
        IDeviceConfiguration CurrentConfiguration { get; set; }
        IGraphicsConfiguration GraphicsConfig { get; set; }
        IDataService DataService { get; set; }
        IDefaultPresenter Presenter { get; set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Raised with Deactivate each time this view is activated.
        /// </summary>
        [EventPublication("event:UseCaseChanged")]
        public event EventHandler<GenericEventArgs<NavigationType>> BaseUseCaseChanged;

        private void totalsButton_Click(object sender, EventArgs e)
        {
            // Unlike the other menu buttons, this goes to the presenter without the empty-database
            // check.
            Presenter.RequestPINThenTotals();
        }

        private void adminButton_Click(object sender, EventArgs e)
        {
            // The request is made only when CheckForEmptyDatabase returns true; the same gate
            // guards supervisor, PIN, tips and transfer.
            if (Presenter.CheckForEmptyDatabase())
            {
                Presenter.RequestDeviceAdministrator();
            }
        }

        private void supervisorButton_Click(object sender, EventArgs e)
        {
            if (Presenter.CheckForEmptyDatabase())
            {
                Presenter.RequestDeviceSupervisor();
            }
        }

        private void pinButton_Click(object sender, EventArgs e)
        {
            if (Presenter.CheckForEmptyDatabase())
            {
                Presenter.RequestPINEntry();
            }
        }

        private void tipsButton_Click(object sender, EventArgs e)
        {
            if (Presenter.CheckForEmptyDatabase())
            {
                Presenter.RequestPINThenTips();
            }
        }

        private void transferButton_Click(object sender, EventArgs e)
        {
            if (Presenter.CheckForEmptyDatabase())
            {
                Presenter.RequestPINThenTransfer();
            }
        }

        /// <summary>
        /// Calls to this method are dropped unless the DEBUG symbol is defined; it simulates a
        /// badge read through the prox badge service.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        void TestBadge()
        {
            var badge = RootWorkItem.Services.Get<IProxBadgeService>();
            badge.RaiseBadgePresented("0012066268");
        }
        #endregion Methods

        #region Methods
        [EventPublication("event:UpdateRequired")]
        public event EventHandler<GenericEventArgs<bool>> UpdateRequiredChanged;

        [EventPublication("event:DataSyncStatusChanged")]
        public event EventHandler<GenericEventArgs<string>> StatusChanged;

        /// <summary>
        /// Drives the screen-lock flow by hand. It raises UpdateRequired true at once, sends two
        /// status texts five seconds apart from a background thread, and clears UpdateRequired
        /// after about fifteen seconds. The later events come from that worker thread, not the UI
        /// thread.
        /// </summary>
        void TestScreenLock()
        {
            UpdateRequiredChanged(this, new GenericEventArgs<bool>(true));

            var t = new Thread(delegate(){
                Thread.Sleep(5000);
                StatusChanged(this, new GenericEventArgs<string>("new status"));

                Thread.Sleep(5000);
                StatusChanged(this, new GenericEventArgs<string>("downloading users table"));

                Thread.Sleep(5000);
                UpdateRequiredChanged(this, new GenericEventArgs<bool>(false));
            })
            { IsBackground = true};

            t.Start();
        }
        #endregion Methods

        #region Public API
        [EventPublication("event:RequestEnableScreenTimeout")]
        public event EventHandler<GenericEventArgs<bool>> RequestEnableScreenTimeouts;
        #endregion



        /// <summary>
        /// Sends the current flag and then toggles it, so the first click sends false, the second
        /// sends true, and so on.
        /// </summary>
        private void test_Click(object sender, EventArgs e)
        {
            RequestEnableScreenTimeouts(this, new GenericEventArgs<bool>(m_enableScreenTimeouts)); 
            m_enableScreenTimeouts = !m_enableScreenTimeouts;
        }
    
        #region Public Methods & Properties
        /// <summary>
        /// Runs each time the view is shown: it tells subscribers that the use case is
        /// deactivating, turns badge reading back on and refreshes the optional buttons from the
        /// configuration.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            if (BaseUseCaseChanged != null)
            {
                BaseUseCaseChanged(this, new GenericEventArgs<NavigationType>(NavigationType.Deactivate));
            }

            EnableBadging();
            DisplayTipsTransfersButtons();
        }
        #endregion Public Methods & Properties

        #region Control Events
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The flag is cleared on the UI thread before the worker starts, so the start signal
            // is sent once per view instance.
            if (m_firstActivation)
            {
                m_firstActivation = false;

                // allow some time for the UI to render, then notify that we are up
                var t = new Thread(delegate()
                {
                    Thread.Sleep(1000);
                    // A named event is visible to other processes. With AutoReset, Set releases
                    // one waiter and then resets.
                    var startEvent = new OpenNETCF.Threading.EventWaitHandle(false, OpenNETCF.Threading.EventResetMode.AutoReset, "PC600_STARTED_EVENT");
                    startEvent.Set();
                })
                { IsBackground = true };
                t.Start();
            }
        }
        #endregion Control Events

        /// <summary>
        /// Both flags start true because the designer layout shows both buttons. They must always
        /// mirror actual visibility, or the next refresh would shift the buttons twice or not at
        /// all.
        /// </summary>
        private bool displayingTips = true;
        private bool displayingTransfers = true;
        private bool m_firstActivation = true;

        #region Event Subscriptions
        [EventSubscription("event:SystemInfoChanged", ThreadOption.UserInterface)]
        public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
        {
            // Marshals back onto the UI thread with BeginInvoke when called from elsewhere, then
            // re-reads the configuration before the buttons and the culture are refreshed.
            if (InvokeRequired)
                BeginInvoke(new EventHandler<GenericEventArgs<ISystemInfo>>(OnSystemInfoChanged), new object[] { sender, sysInfo });
            else
            {
                CurrentConfiguration = ConfigurationService.GetCurrentConfiguration();
                DisplayTipsTransfersButtons();
                Presenter.SetSystemCulture();
            }
        }
        #endregion Event Subscriptions

        void DisplayTipsTransfersButtons()
        {
            // One row pitch. With the designer layout at 96 DPI, pin spans 11–48 and transfer
            // starts at 62 with height 37, so 62 − 48 + 37 = 51. Neither pin nor transfer is ever
            // moved, so the value stays stable between calls.
            int shiftUp = transferButton.Top - pinButton.Bottom+transferButton.Height;

            // Transfers are handled before tips because the transfer row sits above tips; that is
            // why tips moves only here and not in the tips block.
            if (!displayingTransfers && CurrentConfiguration.TransfersEnabled)
            {
                transferButton.Visible = true;
                tipsButton.Top += shiftUp;
                totalsButton.Top += shiftUp;
                supervisorButton.Top += shiftUp;
                adminButton.Top += shiftUp;
            }
            else if (displayingTransfers && !CurrentConfiguration.TransfersEnabled)
            {
                transferButton.Visible = false;
                tipsButton.Top -= shiftUp;
                totalsButton.Top -= shiftUp;
                supervisorButton.Top -= shiftUp;
                adminButton.Top -= shiftUp;
            }

            // Recorded after any shift so that the next call compares against what is actually
            // shown.
            displayingTransfers = CurrentConfiguration.TransfersEnabled;

            // Example with both features disabled: transfers hides and moves totals from 164 to
            // 113, then tips hides and moves it again to 62.
            if (!this.displayingTips && CurrentConfiguration.TipsEnabled)
            {
                tipsButton.Visible = true;
                totalsButton.Top += shiftUp;
                supervisorButton.Top += shiftUp;
                adminButton.Top += shiftUp;
            }
            else if (this.displayingTips && !CurrentConfiguration.TipsEnabled)
            {
                tipsButton.Visible = false;
                totalsButton.Top -= shiftUp;
                supervisorButton.Top -= shiftUp;
                adminButton.Top -= shiftUp;
            }

            displayingTips = CurrentConfiguration.TipsEnabled;
        }
        public override void OnSystemIdle()
        {
        }

        /// <summary>
        /// Each label is looked up by key in the string service; wide buttons get LeftText, while
        /// supervisor and admin get centred text.
        /// </summary>
        protected override void RedrawStrings()
        {
            pinButton.LeftText = StringService.GetString("ClockInOut");
            transferButton.LeftText = StringService.GetString("TransferDepts");
            tipsButton.LeftText = StringService.GetString("EnterAmounts");
            supervisorButton.CenterText = StringService.GetString("Supervisor");
            adminButton.CenterText = StringService.GetString("Admin");
            totalsButton.LeftText = StringService.GetString("ViewTotals");
        }

        private void modeChange_Click(object sender, EventArgs e)
        {

        }

        private void language_Click(object sender, EventArgs e)
        {
            var stringService = RootWorkItem.Services.Get<IStringService>();
            // When no string service is registered, the click does nothing; otherwise the culture
            // switches to fr-CA.
            if (stringService != null)
            {
                stringService.SetCurrentCulture("fr-CA");
            }
        }

    }
}

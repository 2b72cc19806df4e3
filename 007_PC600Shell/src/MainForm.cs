/*
 * Runs the main kiosk window: a deck workspace shows one view at a time, and a header strip above
 * it shows the date, the time, a logo button and the connection and Wi-Fi icons. The constructor
 * wires the services, registers presenter types, lays out the header, creates frequently used
 * views on the UI thread in the background and then shows DefaultView. View changes go through
 * OnRequestNewView, which moves to the UI thread, reuses or creates the view from the service
 * container, handles the idle screen and then publishes the new state. Time, signal, culture and
 * hosted-mode changes end in a Refresh. OnPaint renders the header into an off-screen bitmap and
 * copies that bitmap to the screen.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using NETLogger;
using OpenNETCF;
using OpenNETCF.Extensions;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using OpenNETCF.Windows.Forms;
using OpenNETCF.Net;
using PC600.Infrastructure;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using System.ComponentModel;
using System.Globalization;
using OpenNETCF.Net.NetworkInformation;
using PC600.Infrastructure.BusinessEntities;
using Image = System.Drawing.Image;
using PC600.Infrastructure.Constants;

namespace PC600.Shell
{
    public class MainForm : KioskForm, IBackgroundPaintProvider
    {
        private const int AMPM_FONT_SIZE = 10;
        /// <summary>
        /// Left edge of the logo button, in pixels from the form's left side.
        /// </summary>
        private const int ICON_LEFT_PAD = 6;
        private const int ICON_RIGHT_PAD = 10;
        /// <summary>
        /// Shared X position of the online (cloud) icon and the Wi-Fi icon; all three icon
        /// rectangles start here.
        /// </summary>
        private const int ONLINE_ICON_LEFT = 200;

        private IDrawingService DrawingService { get; set; }

        // Header properties
        private int HEADER_HEIGHT = Properties.Resources.lcd_header.Height;
        /// <summary>
        /// The workspace sits below the header at Y 58, or at the top of the form when the header
        /// is hidden.
        /// </summary>
        private const int WORKSPACE_Y_POS_WITH_HEADER = 58;
        private const int WORKSPACE_Y_POS_WITHOUT_HEADER = 0;
        private const int WORKSPACE_HEIGHT_WITH_HEADER = 262;
        /// <summary>
        /// 262 + 58 = 320, the same as the form's client height, so a hidden header lets the
        /// workspace fill the whole form.
        /// </summary>
        private const int WORKSPACE_HEIGHT_WITHOUT_HEADER = WORKSPACE_HEIGHT_WITH_HEADER + 58;

        /// <summary>
        /// Clock format used for the last layout; PaintTime also uses it to pick the time format
        /// string.
        /// </summary>
        private ClockType m_lastClockTypeDrawn;
        /// <summary>
        /// Cached connection state, updated by ConnectivityService_ConnectionStateChanged; OnPaint
        /// reads this value instead of querying the service.
        /// </summary>
        private ConnectionState m_lastConnectionState;

        /// <summary>
        /// Looked up from the container on every access and may be null, which OnPaint checks
        /// before using it.
        /// </summary>
        private IWiFiService WiFiService { get { return RootWorkItem.Services.Get<IWiFiService>(); } }

        /// <summary>
        /// Copy of the lcd_header resource; it is also what BackgroundImage returns to
        /// PaintBackground.
        /// </summary>
        private Bitmap HeaderBackground { get; set; }
        private Bitmap TimeBitmap { get; set; }
        private Bitmap DateBitmap { get; set; }
        private Rectangle HeaderRect { get; set; }
        private Font DateFont { get; set; }
        private Font TimeFont { get; set; }
        private ImageButton m_iconLogo;
        private String AM { get; set; }
        private String PM { get; set; }
        private Brush HeaderBrush { get; set; }

        private Point DateLocation { get; set; }
        private Point TimeLocation { get; set; }
        private Int32 AMPMTop { get; set; }
        private Int32 OnlineTop { get; set; }
        /// <summary>
        /// Vertically centered icon slot, used for the cloud alone or for the Wi-Fi icon alone.
        /// </summary>
        private Rectangle OnlineRect { get; set; }
        /// <summary>
        /// When both the cloud and Wi-Fi icons are shown, they are stacked: the cloud goes here and
        /// the Wi-Fi icon goes in WiFiRect just below it.
        /// </summary>
        private Rectangle OnlineRectWithWiFi { get; set; }
        private Rectangle WiFiRect { get; set; }
        /// <summary>
        /// Hour at the last layout pass in PaintTime; it starts at 0, so the first paint after
        /// midnight skips the change branch.
        /// </summary>
        private Int32 m_lastHourPainted;

        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private IConfigurationService ConfigurationService { get; set; }
        private ITimeService TimeService { get; set; }
        private IConnectivityService ConnectivityService { get; set; }
        private IStringService StringService { get; set; }

        /// <summary>
        /// Chooses the hosted_cloud_symbol image instead of the online image; the
        /// UpdateLiveSyncIcon overloads are the only code that changes it.
        /// </summary>
        private bool IsHostedMode;

        /// <summary>
        /// The <see cref="IStateService"/> service.
        /// </summary>
        private IStateService m_stateService;

        /// <summary>
        /// Resolved lazily on first use and then cached in m_stateService.
        /// </summary>
        private IStateService StateService
        {
            get
            {
                if (m_stateService == null)
                {
                    // Get the service instance.
                    m_stateService = RootWorkItem.Services.Get<IStateService>();
                }
                return m_stateService;
            }
        }

        private Boolean ShowAMPM
        {
            get { return true; }
        }

        /// <summary>
        /// Order matters here. InitializeComponent must run before mainWorkspace is registered, the
        /// presenters must be registered before the first view is requested, and
        /// GraphicsConfiguration must be set before InitializeHeaderGraphics reads its fonts and
        /// colour.
        /// </summary>
        [InjectionConstructor]
        public MainForm([ServiceDependency] IConfigurationService configService,
                        [ServiceDependency] IConnectivityService connService,
                        [ServiceDependency] IDrawingService drawingService)
        {
            TimeService = RootWorkItem.Services.Get<ITimeService>();
            ConfigurationService = configService;
            ConnectivityService = connService;
            DrawingService = drawingService;
            StringService = RootWorkItem.Services.Get<IStringService>();

            InitializeComponent();

            // Registers the workspace under the key "workspace:Main" so other code can find it in
            // RootWorkItem.Items.
            RootWorkItem.Items.Add(mainWorkspace, "workspace:Main");
            mainWorkspace.SmartPartActivated += mainWorkspace_SmartPartActivated;
            mainWorkspace.SmartPartClosing += mainWorkspace_SmartPartClosing;

            ConnectivityService.ConnectionStateChanged += ConnectivityService_ConnectionStateChanged;

            //try to update the version number...first run it will be null
            var uploadThread = new ThreadStart(() =>
                                                   {
                                                       ((IDataService)ConnectivityService).UpdateVersionNumber();
                                                   });
            // The version update runs on its own thread so building the form does not wait for it.
            new Thread(uploadThread).Start();

            //have to register before we create the presenter as presenter will
            //use this type to load its views later
            RootWorkItem.Services.AddNew<DefaultPresenter, IDefaultPresenter>();
            RootWorkItem.Services.AddNew<EmployeeAdminPresenter, IEmployeeAdminPresenter>();
            RootWorkItem.Services.AddNew<ActiveEmployeePresenter, IActiveEmployeePresenter>();
            RootWorkItem.Services.AddNew<PINPresenter, IPINPresenter>();
            RootWorkItem.Services.AddNew<AdminMenuPresenter, IAdminMenuPresenter>();
            RootWorkItem.Services.AddNew<NotFoundPresenter, INotFoundPresenter>();
            RootWorkItem.Services.AddNew<UserMessagePresenter, IUserMessagePresenter>();

            GraphicsConfiguration = ConfigurationService.GetGraphicsConfiguration();
            // The time format and connection state are seeded here, so the first PaintTime and
            // OnPaint compare against real values.
            m_lastClockTypeDrawn = ConfigurationService.GetCurrentConfiguration().TimeFormat;
            m_lastConnectionState = ConnectivityService.ConnectionState;

            // Sets IsHostedMode from the local data store before the first paint chooses the cloud
            // image.
            UpdateLiveSyncIcon();

            InitializeHeaderGraphics();

            CacheFrequentForms();

            // Shows DefaultView as the first screen; sender is null because no publisher requested
            // it.
            OnRequestNewView(null, typeof(DefaultView));
        }

        /// <summary>
        /// The worker thread only walks the type list. Each LoadViewType call posts itself back to
        /// the UI thread, so the views are built there one at a time after the constructor returns.
        /// OnRequestNewView later finds them with Services.Contains and reuses them.
        /// </summary>
        private void CacheFrequentForms()
        {
            var uploadThread = new ThreadStart(() =>
            {
                Type[] frequentForms = new Type[] 
                { 
                    typeof(PINEntryView),
                    typeof(UserConfirmationView),
                    typeof(NotFoundView),
                    typeof(EmployeeListView),
                    typeof(EmployeeDetailView),
                    typeof(EmployeePunchInOutView),
                    typeof(EmployeeSettingsPINSetView),
                    typeof(EmployeeTransferDepartmentView),
                    typeof(InquiryView),
                    typeof(ViewTotalsView)
                };
                foreach (Type t in frequentForms)
                {
                    LoadViewType(t, null);
                }
            });
            new Thread(uploadThread) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Has the EventHandler signature so it can be passed to BeginInvoke; o carries the view
        /// Type. AddNew creates one instance and registers it under that type.
        /// </summary>
        void LoadViewType(object o, EventArgs a)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(LoadViewType), new[] { o, a });
                return;
            }
            RootWorkItem.Services.AddNew((Type)o);
        }


        #region Event Publication and Subscription
        /// <summary>
        /// Raised after each view switch. The argument is true only for DefaultView, IdleView and
        /// UpdateRequiredView.
        /// </summary>
        [EventPublication("event:HostUpdateAllowedNavigation")]
        public event EventHandler<GenericEventArgs<Boolean>> OnHostUpdateAllowedNavigation;

        /// <summary>
        /// Raised by the logo button when the current view is not DefaultView.
        /// </summary>
        [EventPublication("event:GoHome")]
        public event OpenNETCF.Windows.Forms.MethodInvoker GoHome;


        /// <summary>
        /// Returns the view that is showing when the call ends. This can be the requested view, or
        /// the current view if the request was ignored.
        /// </summary>
        [EventSubscription("event:ViewChangeRequest", ThreadOption.UserInterface)]
        public ISmartPart OnRequestNewView(Object sender, Type viewType)
        {
            if (InvokeRequired)
            {
                //this means we tried to access this element from a different thread
                //from the one that created it, invoke this method on the same thread
                //It will come back in with invokeRequired false
                //
                //Also note that it is extremely important to use Invoke not BeginInvoke
                //as BeginInvoke may not finish execution before we come back to this method
                //(and hence we could create two views versus the intended 1).
                return Invoke(new ViewRequestHandler<Type>(OnRequestNewView), sender, viewType) as ISmartPart;
            }

            NETLogger.NetLogger.Instance.WriteLine("OnRequestNewView: " + viewType);

            // A type that is not an ISmartPart is rejected before any instance is created or any
            // state changes.
            if (!viewType.Implements<ISmartPart>())
                throw new Exception(
                    string.Format("View Type '{0}' is not an ISmartPart.", viewType.Name));

            ISmartPart newView;
            // The container holds one instance per view type. The first request creates it and
            // later requests get the same object, so a view keeps its state between visits.
            if (!RootWorkItem.Services.Contains(viewType))
            {
                newView = RootWorkItem.Services.AddNew(viewType)
                          as ISmartPart;
            }
            else
            {
                newView = RootWorkItem.Services.Get(viewType) as ISmartPart;
            }

            // While the idle screen is up, a second IdleView request returns at once. Any other
            // request first tells the idle presenter the screen was dismissed, passing false.
            if (m_currentView is IdleView)
            {
                if (typeof(IdleView) == viewType)
                {
                    NETLogger.NetLogger.Instance.WriteLine("Detected Idle request on idle");
                    return m_currentView;
                }
                else
                {
                    IdlePresenter.OnIdleScreenDismissed(false);
                }
            }      

            //IWP-101, 600-795: Do not change views No need to show the host error screen.
            if (newView is HostErrorView && !(m_currentView is UpdateRequiredView))
            {
                // HostErrorView is shown only when the current view is UpdateRequiredView.
                // Otherwise the current view stays, and no state change or navigation event is
                // published.
                return m_currentView;
            }
            // Show happens first; m_currentView and the state service are then updated to match
            // what is on screen.
            mainWorkspace.Show(newView);

            //keep reference stored for later
            m_currentView = newView;
            //publish the view object to change state on the server for PINPad
            StateService.ChangeView(newView as IPC600View);

            // For example, a request for DefaultView publishes true, and one for EmployeeListView
            // publishes false.
            Boolean isCurrentViewEmployeeSelection = (typeof(DefaultView) == viewType || typeof(IdleView) == viewType || typeof(UpdateRequiredView) == viewType);
            if (OnHostUpdateAllowedNavigation != null)
                OnHostUpdateAllowedNavigation(this, new GenericEventArgs<Boolean>(isCurrentViewEmployeeSelection));

            return newView;
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        private ScreenIdlePresenter IdlePresenter
        {
            get
            {
                return RootWorkItem.Services.Get<ScreenIdlePresenter>();
            }
        }

        //IWP-299. Remove from the thread to prevent from causing 
        //"Asynchronous operations are not permitted in this context" error
        //after changing the view. 
        [EventSubscription("event:WiFiSignalChanged", ThreadOption.UserInterface)]
        public void OnSignalChanged(object sender, GenericEventArgs<StrengthType> args)
        {
            // Refresh repaints at once, so OnPaint picks up the new signal image from WiFiService.
            this.InvokeIfRequired(h => Refresh());
        }

        [EventSubscription("event:TimeChanged", ThreadOption.UserInterface)]
        public void OnTimeChanged(object sender, GenericEventArgs<TimeChangeDetails> args)
        {
            // The time text is rebuilt from TimeService.CurrentTime on every paint, so a repaint
            // is enough to show the change.
            this.InvokeIfRequired(h => Refresh());
        }

        /// <summary>
        /// A true value moves the workspace to the top; a false value moves it back below the
        /// header.
        /// </summary>
        [EventSubscription("event:HeaderShownChanged", ThreadOption.UserInterface)]
        public void OnHeaderChanged(object sender, GenericEventArgs<Boolean> args)
        {
            // BeginInvoke queues the call, so the sender returns before the layout changes.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<GenericEventArgs<bool>>(OnHeaderChanged), sender, args);
                return;
            }
            Point p = mainWorkspace.Location;
            // Only a real change moves the workspace. At Y 0 with false, it moves to Y 58 with
            // height 262; at Y 58 with true, it moves to Y 0 with height 320. Any other
            // combination, such as false at Y 58, is a no-op.
            if (p.Y == WORKSPACE_Y_POS_WITHOUT_HEADER && !args.Value)
            {
                mainWorkspace.Location = new Point(0, WORKSPACE_Y_POS_WITH_HEADER);
                mainWorkspace.Size = new System.Drawing.Size(Width, WORKSPACE_HEIGHT_WITH_HEADER);
            }
            else if (mainWorkspace.Location.Y == WORKSPACE_Y_POS_WITH_HEADER && args.Value)
            {
                mainWorkspace.Location = new Point(0, 0);
                mainWorkspace.Size = new System.Drawing.Size(Width, WORKSPACE_HEIGHT_WITHOUT_HEADER);
            }
        }

        [EventSubscription("event:Shutdown", ThreadOption.UserInterface)]
        public void OnShutdown(object sender, EventArgs args)
        {
            Close();
        }

        [EventSubscription("event:CultureChanged", ThreadOption.UserInterface)]
        public void OnCultureChange(object sender, EventArgs args)
        {
            // The date and time strings are formatted with the current culture during paint, so
            // repainting applies the new culture.
            ForceTimeUpdate();
        }

        #endregion Event Publication and Subscription

        /// <summary>
        /// The view last shown. The idle checks in OnRequestNewView and the logo click handler read
        /// it.
        /// </summary>
        private ISmartPart m_currentView;

        /// <summary>
        /// Created at the form's size on the first paint and reused by every later paint.
        /// </summary>
        private Bitmap m_backBuffer;

        /// <summary>
        /// Uses the synchronous Invoke so the repaint has finished before the caller continues; any
        /// exception from Refresh is ignored.
        /// </summary>
        private void ForceTimeUpdate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new OpenNETCF.Windows.Forms.MethodInvoker(ForceTimeUpdate));
                return;
            }
            try
            {
                this.Refresh();
            }
            catch (Exception){}
        }

        private void SetDateTimePosition(Graphics g)
        {
            ClockType clockType;
            // The fr-CA culture always measures with the 24-hour clock; other cultures use the
            // last drawn format.
            if (StringService.GetCurrentCulture().Name == "fr-CA")
            {
                clockType = ClockType.Military;
            }
            else
            {
                clockType = m_lastClockTypeDrawn;
            }
            SizeF dateSize = g.MeasureString(TimeService.GetCurrentDate(),
                                            GraphicsConfiguration.HeaderDateTextFont);
            SizeF timeSize = g.MeasureString(TimeService.GetCurrentTime(clockType),
                                            GraphicsConfiguration.HeaderTimeTextFont);

            // The date and time are centered horizontally, and the time is raised so the two lines
            // are centered together. For example, with Width 240 and a time 100 wide, X = 70.
            TimeLocation = new Point((int)(Width - timeSize.Width) / 2,
                (int)(HEADER_HEIGHT - (dateSize.Height + timeSize.Height)) / 2);

            // The date sits 5 pixels above the bottom of the header.
            DateLocation = new Point((int)(Width - dateSize.Width) / 2,
                                    HEADER_HEIGHT - (int)dateSize.Height - 5);
        }

        private void PaintTime(Graphics g)
        {
            // Without a time service nothing is drawn, but the background and icons still paint.
            if (TimeService == null)
            {
                return;
            }
            System.DateTime timeNow = TimeService.CurrentTime;

            ClockType currentClockType = ConfigurationService.GetCurrentConfiguration().TimeFormat;

            // When the configured format or the hour changes, the cached format and hour are
            // updated. This is how a format change made in configuration reaches the format string
            // below.
            if (m_lastClockTypeDrawn != currentClockType || timeNow.Hour != m_lastHourPainted)
            {
                m_lastClockTypeDrawn = currentClockType;
                SetDateTimePosition(g);
                m_lastHourPainted = timeNow.Hour;
            }
            SetDateTimePosition(g);
            CultureInfo culture = StringService.GetCurrentCulture();
            // Date format "dddd MMM %d" gives text such as "Tuesday Mar 5" in en-US.
            g.DrawString(timeNow.ToString("dddd MMM %d", culture),
                            DateFont,
                            HeaderBrush,
                            DateLocation.X,
                            DateLocation.Y);
            // For 14:05, Military draws "14:05" and the other format draws "2:05 PM"; the % keeps
            // a lone H or h from being read as a standard format.
            string formatString = m_lastClockTypeDrawn == ClockType.Military ? "%H:mm" : "%h:mm tt";
            g.DrawString(timeNow.ToString(formatString, culture),
                        TimeFont,
                        HeaderBrush,
                        TimeLocation.X,
                        TimeLocation.Y);
        }

        /// <summary>
        /// The header is drawn into m_backBuffer and then copied to the screen in one DrawImage.
        /// After the first paint, the previous frame is also copied first.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_backBuffer == null)
            {
                m_backBuffer = new Bitmap(Width, Height);
            }
            else
            {
                e.Graphics.DrawImage(m_backBuffer, 0, 0);
            }
            using (Graphics g = Graphics.FromImage(m_backBuffer))
            {
                // The clip rectangle is used as both target and source, so only the invalidated
                // part of the header bitmap is redrawn.
                PaintBackground(g, e.ClipRectangle, e.ClipRectangle);

                PaintTime(g);

                Boolean wifiEnabled = WiFiService != null && WiFiService.WiFiSupported && WiFiService.WiFiEnabled;
                Boolean isConnected = m_lastConnectionState == ConnectionState.Connected;
                //draw the online icon
                Bitmap onlineImage = Properties.Resources.online;
                Rectangle currentTitleBarRect;
                Rectangle wifiRect;

                if (IsHostedMode)
                {
                    onlineImage = Properties.Resources.hosted_cloud_symbol;
                }
                // Four icon cases are possible. Wi-Fi on and connected draws the cloud at
                // OnlineRectWithWiFi with Wi-Fi below it. Wi-Fi on but not connected draws only
                // Wi-Fi, at OnlineRect. Wi-Fi off and connected draws only the cloud, at
                // OnlineRect. Wi-Fi off and not connected draws no icon.
                if (wifiEnabled)
                {
                    //Only show the cloud image when the connection is connected. Otherwise (SyncOnly) only show the wifi icon. 
                    if (isConnected)
                    {
                        currentTitleBarRect = OnlineRectWithWiFi;
                        wifiRect = WiFiRect;
                        g.DrawImage(onlineImage, currentTitleBarRect, 0, 0, onlineImage.Width, onlineImage.Height,
                            GraphicsUnit.Pixel, DrawingService.TransparentAttribute);
                    }
                    else
                        wifiRect = OnlineRect;
                    
                    //draw our wifi signal strength.  Only draw the blue bars if we're connected
                    Image imgToDraw;
                    // With no associated access point the no-signal image is drawn; otherwise
                    // DrawingService picks the bar image from the current strength.
                    if (string.IsNullOrEmpty(WiFiService.AssociatedAP))
                    {
                        imgToDraw = Properties.Resources.Wifi_No;
                    }
                    else // Send signal strength to assist in determining which level to show in the bar
                        imgToDraw = DrawingService.GetWiFiSignalImage(WiFiService.CurrentSignalStrength);
                    g.DrawImage(imgToDraw, wifiRect, 0, 0, imgToDraw.Width, imgToDraw.Height,
                                 GraphicsUnit.Pixel, DrawingService.TransparentAttribute);
                }
                else if (isConnected) // Just need to show the cloud image when the wifi is not enabled (Sync only)
                {
                    currentTitleBarRect = OnlineRect;
                    g.DrawImage(onlineImage, currentTitleBarRect, 0, 0, onlineImage.Width, onlineImage.Height,
                        GraphicsUnit.Pixel, DrawingService.TransparentAttribute);
                }
                e.Graphics.DrawImage(m_backBuffer, 0, 0);
            }
        }

        /// <summary>
        /// Needs GraphicsConfiguration, so it runs after the constructor loads it. The Graphics
        /// created here is only used to measure text for the first layout.
        /// </summary>
        private void InitializeHeaderGraphics()
        {
            HeaderRect = new Rectangle(0, 0, Screen.PrimaryScreen.Bounds.Width, HEADER_HEIGHT);
            // Copying the resource keeps the drawing work in this form on its own bitmap.
            HeaderBackground = new Bitmap(Properties.Resources.lcd_header);

            Graphics g = Graphics.FromImage(HeaderBackground);

            m_iconLogo = new ImageButton();

            // On DefaultView, the logo opens the idle screen. On any other view it raises GoHome,
            // and only if a subscriber exists.
            m_iconLogo.Click += delegate
                                    {
                                        // If the current view is the default view, activate the idle screen on logo click instead of going back to default.
                                        if (m_currentView is DefaultView)
                                        {
                                            IdlePresenter.ShowIdleScreen();
                                        }
                                        else if (null != GoHome)
                                        {
                                            GoHome();
                                        }
                                    };

            // The logo is vertically centered in the header: Y is half of the header height minus
            // the Ralnenex_L image height.
            m_iconLogo.Location = new Point(ICON_LEFT_PAD, (HEADER_HEIGHT - Properties.Resources.Ralnenex_L.Height) / 2);
            m_iconLogo.Size = new Size(Properties.Resources.Ralnenex_L.Width, Properties.Resources.Ralnenex_L.Height);

            m_iconLogo.UpImage = m_iconLogo.DownImage = Properties.Resources.Ralnenex_L;

            Controls.Add(m_iconLogo);

            DateFont = GraphicsConfiguration.HeaderDateTextFont;
            TimeFont = GraphicsConfiguration.HeaderTimeTextFont;

            SetDateTimePosition(g);

            OnlineTop = (HEADER_HEIGHT - Properties.Resources.online.Height) / 2;
            OnlineRect = new Rectangle(ONLINE_ICON_LEFT,
                                            OnlineTop,
                Properties.Resources.online.Width,
                Properties.Resources.online.Height);

            // All three rectangles use the online image's size. For a 20-pixel-high image, the
            // cloud spans Y 7 to 27 and the Wi-Fi icon starts at Y 28.
            OnlineRectWithWiFi = new Rectangle(ONLINE_ICON_LEFT,
                7,
                Properties.Resources.online.Width,
                Properties.Resources.online.Height);

            WiFiRect = new Rectangle(ONLINE_ICON_LEFT, OnlineRectWithWiFi.Bottom + 1,
                Properties.Resources.online.Width,
                Properties.Resources.online.Height);

            HeaderBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight);
        }

        /// <summary>
        /// Left empty so the base class does not paint the background; OnPaint draws the whole
        /// header from its buffer.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// With Conditional("DEBUG"), calls to this method are removed from builds that do not
        /// define DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        private void DoModuleDump()
        {
            ModuleInfoStoreService mgr = RootWorkItem.Services.Get<ModuleInfoStoreService>();

            foreach (IModuleInfo moduleInfo in mgr.LoadedModules)
            {
            }
        }

        #region Workspace Rule Events
        private void mainWorkspace_SmartPartClosing(object sender, DataEventArgs<ISmartPart> e)
        {
        }

        private void mainWorkspace_SmartPartActivated(object sender, DataEventArgs<ISmartPart> e)
        {
        }
        #endregion

        /// <summary>
        /// Moves to the UI thread with the synchronous Invoke unless the form is disposed. It
        /// stores the new state and then re-reads hosted mode from the local data store.
        /// </summary>
        private void ConnectivityService_ConnectionStateChanged(object sender, GenericEventArgs<ConnectionState> e)
        {
            if (!IsDisposed && InvokeRequired)
            {
                Invoke(new EventHandler<GenericEventArgs<ConnectionState>>(ConnectivityService_ConnectionStateChanged), sender, e);
                return;
            }
            m_lastConnectionState = e.Value;
            UpdateLiveSyncIcon();
        }

        [EventSubscription("event:SystemInfoChanged", ThreadOption.UserInterface)]
        public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
        {
            if (!IsDisposed && InvokeRequired)
            {
                Invoke(new EventHandler<GenericEventArgs<ISystemInfo>>(OnSystemInfoChanged), sender, sysInfo);
                return;
            }
            UpdateLiveSyncIcon(sysInfo.Value);
        }

        private Boolean IsHostedModeEnabled()
        {
            Boolean isOn = false;
            // Returns false when no item is registered as "item:LOCAL_DATA_STORE" or when that
            // item is not an IDataService.
            IDataService dataService = RootWorkItem.Items.Get("item:LOCAL_DATA_STORE") as IDataService;
            if (dataService != null)
            {
                ISystemInfo currentSysInfo = dataService.GetSystemInfo();
                isOn = IsHostedModeEnabled(currentSysInfo);
            }
            return isOn;
        }

        /// <summary>
        /// Null system info counts as not hosted.
        /// </summary>
        private Boolean IsHostedModeEnabled(ISystemInfo currentSysInfo)
        {
            Boolean isOn = false;
            if (currentSysInfo != null)
            {
                isOn = currentSysInfo.IsHostedMode;
            }
            return isOn;
        }

        /// <summary>
        /// Repaints only when the hosted flag actually changes. Exceptions are swallowed so an
        /// event handler cannot fail because of the icon.
        /// </summary>
        private void UpdateLiveSyncIcon(ISystemInfo sysInfo)
        {
            try
            {
                Boolean isHostedMode = IsHostedModeEnabled(sysInfo);
                if (isHostedMode != IsHostedMode)
                {
                    this.IsHostedMode = isHostedMode;
                    Refresh();
                }
            }
            catch (Exception)
            {
                //do nothing
            }
        }

        /// <summary>
        /// Same as the overload above, but reads the system info from the local data store.
        /// </summary>
        private void UpdateLiveSyncIcon()
        {
            try
            {
                Boolean isHostedMode = IsHostedModeEnabled();
                if (isHostedMode != IsHostedMode)
                {
                    this.IsHostedMode = isHostedMode;
                    Refresh();
                }
            }
            catch (Exception)
            {
                //do nothing
            }
        }

        protected override bool ReEnableStartBar
        {
            get { return true; }
        }

        #region IBackgroundPaintProvider Members

        /// <summary>
        /// Copies sourceRect of the header bitmap into targetRect, or does nothing if there is no
        /// image.
        /// </summary>
        public void PaintBackground(Graphics g, Rectangle targetRect, Rectangle sourceRect)
        {
            if (BackgroundImage != null)
            {
                g.DrawImage(BackgroundImage, targetRect, sourceRect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Always returns the header bitmap; the setter ignores assigned values, so the image
        /// cannot be replaced from outside.
        /// </summary>
        public Image BackgroundImage
        {
            get { return HeaderBackground; }
            set
            {
                //No exceptions for setting, but just ignore it.
            }
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The deck workspace that shows one smart part at a time. The constructor registers it as
        /// "workspace:Main" and OnHeaderChanged moves it.
        /// </summary>
        private OpenNETCF.IoC.UI.DeckWorkspace mainWorkspace;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainWorkspace = new OpenNETCF.IoC.UI.DeckWorkspace();
            this.SuspendLayout();
            // 
            // mainWorkspace
            // 
            this.mainWorkspace.Location = new System.Drawing.Point(0, WORKSPACE_Y_POS_WITH_HEADER);
            this.mainWorkspace.Name = "mainWorkspace";
            this.mainWorkspace.Size = new System.Drawing.Size(240, WORKSPACE_HEIGHT_WITH_HEADER);
            this.mainWorkspace.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, WORKSPACE_HEIGHT_WITHOUT_HEADER);
            this.ControlBox = false;
            this.Controls.Add(this.mainWorkspace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.ResumeLayout(false);

        }
        #endregion

    }
}

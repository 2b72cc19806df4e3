/*
 * Shows a pageable list of WiFi access points and lets the user pick one to connect to or turn
 * WiFi on and off. Scan results arrive through the WiFi service's ScanComplete event and are
 * merged into a list sorted by name, which ShowNetworks pages onto five buttons, five entries at a
 * time. Tapping an entry passes its access point, kept in the button's Tag, to the presenter. The
 * on/off button flips WiFiUserDisabled and updates the NIC, and on re-enable a one-shot two-second
 * timer starts a new scan. Back and screen timeout both stop that timer and the scan before the
 * view is left.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OpenNETCF.IoC;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.BusinessEntities;
using System.Diagnostics;
using OpenNETCF.Net.NetworkInformation;
using OpenNETCF.Net;
using PC600.Infrastructure.Services;
using System.Linq;

namespace PC600.Shell
{
    public partial class WiFiView : ViewBaseAdmin
    {
        #region Private Declarations

        /// <summary>
        /// Replaces the configured left margin on the five list buttons; the constructor assigns it
        /// after the GraphicsConfiguration margin, so this value wins.
        /// </summary>
        private const int BUTTON_MARGIN = 10;

        // images
        const int WiFiStrengthLeft = 122;
        /// <summary>
        /// Pixel rectangle inside each list button bitmap where GetSSIDImage overlays the signal
        /// strength icon.
        /// </summary>
        const int WiFiStrengthTop = 7;
        const int WiFiStrengthWidth = 26;
        const int WiFiStrengthHeight = 21;

        /// <summary>
        /// Pixel rectangle inside the button bitmap for the lock icon, drawn only for networks
        /// whose privacy lacks the WEPDisabled bit.
        /// </summary>
        const int LockLeft = 148;
        const int LockTop = 10;
        const int LockWidth = 16;
        const int LockHeight = 16;

        /// <summary>
        /// Rectangle for the highlight strip that marks the associated network; it is drawn only on
        /// up images.
        /// </summary>
        const int HilightLeft = 0;
        const int HilightTop = 0;
        const int HilightWidth = 9;
        const int HilightHeight = 40;

        /// <summary>
        /// Set for the length of one WiFiService_ScanComplete call; a scan result that arrives
        /// while it is set is dropped, not queued.
        /// </summary>
        private bool IsRefreshing; // preventing mutli-early scan updated conditions ending with an exception

        /// <summary>
        /// Page size for scrolling; it must match the five ssid buttons that ShowNetworks maps loop
        /// indexes 0 to 4 onto.
        /// </summary>
        const int NETWORKS_SHOWN = 5;

        private Brush m_buttonUpTextBrush, m_buttonDownTextBrush;
        /// <summary>
        /// Attached to the up and down arrow buttons in the constructor.
        /// </summary>
        private ListScroller m_scroller;
        /// <summary>
        /// Access points known from scans, kept sorted by name; it is emptied when WiFi is switched
        /// off.
        /// </summary>
        List<OpenNETCF.Net.NetworkInformation.IAccessPoint> m_displayList = new List<OpenNETCF.Net.NetworkInformation.IAccessPoint>();
        /// <summary>
        /// Cache of composed button bitmaps for both up and down states, keyed by strings built in
        /// GetSSIDImages; entries are never removed, so buttons share them.
        /// </summary>
        Dictionary<string, Bitmap> m_upImages = new Dictionary<string, Bitmap>();
        /// <summary>
        /// One-shot timer created by SetupScanTimer(true); guarded by lock (this) when it is
        /// swapped or disposed.
        /// </summary>
        System.Windows.Forms.Timer mScanTimer;
        /// <summary>
        /// Hourglass background with the scanning text drawn on it; OnPaint shows it in place of
        /// the list area while IsScanning is true.
        /// </summary>
        Bitmap scanImage;
        bool m_isScanning = false;
        /// <summary>
        /// Index in m_displayList of the entry shown on ssid1; the scroll handlers move it only in
        /// steps of NETWORKS_SHOWN.
        /// </summary>
        int m_topIndex;

        #endregion

        #region Properties

        private IAdminMenuPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private IWiFiService WiFiService { get; set; }
        private IDrawingService DrawingService { get; set; }

        #endregion

        // to avoid conflicts with various events triggering
        // multiple WiFiView restarts, we keep a "last set" value for
        // WifiUserDisabled that persists for a few hundred milliseconds
        private bool? mb_lastWifiDisabled = false;
        /// <summary>
        /// The -100 start makes the 350 ms window in LastWifiDisabledInflight already closed in
        /// practice, so the getter returns null until the setter runs.
        /// </summary>
        private int mi_lastWifiDisabledSet = -100;

        /// <summary>
        /// Returns the last value stored only while it is under 350 ms old, otherwise null so
        /// callers fall back to WiFiService. Example: set at tick 10000, a read at 10200 sees 200
        /// &lt; 350 and gets the value; a read at 10400 sees 400 and gets null.
        /// </summary>
        private bool? LastWifiDisabledInflight
        {
            get
            {
                lock (this)
                {
                    if (Environment.TickCount - mi_lastWifiDisabledSet < 350)
                    {
                        return mb_lastWifiDisabled;
                    }
                    return null;
                }
            }
            // Records the value together with the current tick count under the same lock, so a
            // reader never pairs a new value with an old time.
            set
            {
                lock (this)
                {
                    mb_lastWifiDisabled = value;
                    mi_lastWifiDisabledSet = Environment.TickCount;
                }
            }
        }

        /// <summary>
        /// With true, replaces any existing timer with a new one that calls StartScanning once
        /// after 2000 ms; with false, stops and disposes the current timer.
        /// </summary>
        void SetupScanTimer(bool bStart)
        {
            // Calling the stop branch first means at most one scan timer exists, so repeated
            // enables never start several scans.
            if (bStart)
            {
                // clear any previous use
                SetupScanTimer(false);

                // create a transient timer
                var timer = new Timer();
                timer.Interval = 2000;
                // The handler disables whatever timer mScanTimer holds when it fires, which is
                // this one unless it was already replaced or cleared.
                timer.Tick += (sender, e) =>
                {
                    NETLogger.NetLogger.Instance.WriteLine("Start Scan from Timer");
                    WiFiService.StartScanning();
                    // disable the timer after running once
                    if (mScanTimer != null)
                    {
                        mScanTimer.Enabled = false;
                    }
                };
                // The timer is enabled before it is stored; both this and the storing run on the
                // UI thread, so it cannot tick in between.
                timer.Enabled = true;

                lock (this)
                {
                    mScanTimer = timer;
                }
            }
            else
            {
                lock (this)
                {
                    if (mScanTimer != null)
                    {
                        mScanTimer.Enabled = false;
                        mScanTimer.Dispose();
                        mScanTimer = null;
                    }
                }
            }
        }

        #region Constructors

        /// <summary>
        /// Dependencies are injected by the IoC container; the base class keeps StringService,
        /// which RedrawStrings and ShowNetworks rely on.
        /// </summary>
        [InjectionConstructor]
        public WiFiView([ServiceDependency] IAdminMenuPresenter presenter,
                        [ServiceDependency] IStringService stringService,
                        [ServiceDependency] IConfigurationService configService,
                        [ServiceDependency] IDrawingService drawingService,
                        [ServiceDependency] IWiFiService wiFiService)
            : base(true)
        {
            this.Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;
            DrawingService = drawingService;
            WiFiService = wiFiService;

            // Controls must exist before any of the setup below touches them.
            InitializeComponent();
            this.SuspendLayout();

            // Copies the current BackgroundImage, so the base class must already have set one, or
            // the Bitmap constructor throws.
            UpdateBackground();
            UpdateScanningImage();

            //must be done here, not in InitializeComponent
            IsScanning = false;

            // Both brushes are kept for the lifetime of the view.
            m_buttonUpTextBrush = new SolidBrush(GraphicsConfiguration.ButtonTextUpColor);
            m_buttonDownTextBrush = new SolidBrush(GraphicsConfiguration.ButtonTextDownColor);

            // apply the correct fonts and text
            ssid1.Font = ssid2.Font = ssid3.Font = ssid4.Font = ssid5.Font = new Font(GraphicsConfiguration.SystemFont.Name, GraphicsConfiguration.ButtonFontSize, GraphicsConfiguration.ButtonFontStyle);
            // These margins are overwritten a few lines below with BUTTON_MARGIN.
            ssid1.LeftMargin = ssid2.LeftMargin = ssid3.LeftMargin = ssid4.LeftMargin = ssid5.LeftMargin = GraphicsConfiguration.LeftAlignedButtonLeftMargin;

            btnUp.UpImage = Properties.Resources.uparrow_up;
            btnUp.DownImage = Properties.Resources.uparrow_down;
            btnDown.UpImage = Properties.Resources.dwnarrow_up;
            btnDown.DownImage = Properties.Resources.dwnarrow_dwn;

            btnBack.UpImage = Properties.Resources.BackButtonUP;
            btnBack.DownImage = Properties.Resources.BackButtonDWN;
            btnBack.Click += new EventHandler(this.Back_Click);

            // Paging reacts on MouseDown rather than Click.
            btnUp.MouseDown += new MouseEventHandler(this.ScrollUpHandler);
            btnDown.MouseDown += new MouseEventHandler(this.ScrollDownHandler);

            // The arrows stay hidden until ShowNetworks finds more than one page.
            btnUp.Visible = false;
            btnDown.Visible = false;

            // apply the correct fonts and text
            header.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            header.Font = GraphicsConfiguration.ButtonTextFont;
            header.Enabled = false;

            // Sets the header text from the string service; the base class may call it again on
            // its own.
            RedrawStrings();

            ssid1.LeftMargin = ssid2.LeftMargin = ssid3.LeftMargin = ssid4.LeftMargin = ssid5.LeftMargin = BUTTON_MARGIN;

            // All five buttons share one handler that reads the access point from the sender's
            // Tag.
            ssid1.Click += new EventHandler(SSID_Click);
            ssid2.Click += new EventHandler(SSID_Click);
            ssid3.Click += new EventHandler(SSID_Click);
            ssid4.Click += new EventHandler(SSID_Click);
            ssid5.Click += new EventHandler(SSID_Click);

            // The scan event may be raised off the UI thread; the handler routes its display
            // update through InvokeIfRequired.
            WiFiService.ScanComplete += new ScanCompleteDelegate(WiFiService_ScanComplete);

            m_scroller = new ListScroller();
            m_scroller.Attach(new List<ImageButton> { this.btnUp, this.btnDown });
            
            enableDisable.Click += new EventHandler(enableDisable_Click);
            enableDisable.UpImage = Properties.Resources.CancelOK_UP;
            enableDisable.DownImage = Properties.Resources.CancelOK_DWN;

            // Enable / Disable wifi
            enabledLabel.CenterText = StringService.GetString("WiFiEnabled");
            this.enabledLabel.Font = GraphicsConfiguration.SmallTextFont;
            this.enabledLabel.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

            // The toggle image reflects the service's current disabled state when the view is
            // built.
            if (!WiFiService.WiFiUserDisabled)
            {
                enableDisable.UpImage = enableDisable.DownImage = Properties.Resources.WiFi_On;
            }
            else
            {
                enableDisable.UpImage = enableDisable.DownImage = Properties.Resources.WiFi_Off;
            }
            
            this.ResumeLayout();
        }

        /// <summary>
        /// Flips WiFiUserDisabled and keeps the list, the scan timer and the toggle image in step
        /// with the new state.
        /// </summary>
        void enableDisable_Click(object sender, EventArgs e)
        {
            if (!WiFiService.WiFiUserDisabled)
            {
                // Stops a pending delayed scan so it cannot restart scanning after WiFi is turned
                // off.
                SetupScanTimer(false);

                // Set before the service flag and UpdateNIC so that any ShowNetworks call within
                // the next 350 ms uses the new state, even if the service has not yet reported it.
                LastWifiDisabledInflight = true;

                WiFiService.WiFiUserDisabled = true;

                Presenter.UpdateNIC();

                // Clearing the list means that when WiFi is turned back on, the scanning image
                // shows until new results arrive.
                m_displayList.Clear();
                m_topIndex = 0;
                ShowNetworks(0);
                enableDisable.UpImage = enableDisable.DownImage = Properties.Resources.WiFi_Off;
            }
            else
            {
                // Same ordering as the disable path: the in-flight value is recorded before the
                // service is changed.
                LastWifiDisabledInflight = false;

                WiFiService.WiFiUserDisabled = false;

                Presenter.UpdateNIC();

                // The first scan starts 2000 ms later through the timer instead of immediately.
                SetupScanTimer(true);

                m_topIndex = 0;
                ShowNetworks(0);
                enableDisable.UpImage = enableDisable.DownImage = Properties.Resources.WiFi_On;                
            }

            this.Invalidate();            

        }

        /// <summary>
        /// Buttons that were never filled have a null Tag, so taps on them do nothing.
        /// </summary>
        void SSID_Click(object sender, EventArgs e)
        {
            var ap = (sender as Control).Tag as OpenNETCF.Net.NetworkInformation.IAccessPoint;

            if (ap != null)
            {
                Presenter.RequestWiFiConnection(ap, null);
            }
        }

        /// <summary>
        /// Refreshes the header caption from the string service, then lets the base class redraw
        /// its own strings.
        /// </summary>
        protected override void RedrawStrings()
        {
            this.header.CenterText = StringService.GetString("SelectAvailableNetwork");

            base.RedrawStrings();
        }

        #region Private Methods

        /// <summary>
        /// Draws the admin home background over a copy of the current background using the drawing
        /// service's transparency attributes, then swaps the copy in.
        /// </summary>
        void UpdateBackground()
        {
            Bitmap bkgd = new Bitmap(this.BackgroundImage);
            using (Graphics g = Graphics.FromImage(bkgd))
            {
                Rectangle destRect = new Rectangle(0, 0, Properties.Resources.Admin_Home_Bkgd.Width, Properties.Resources.Admin_Home_Bkgd.Height);
                g.DrawImage(Properties.Resources.Admin_Home_Bkgd, destRect, 0, 0, destRect.Width, destRect.Height, GraphicsUnit.Pixel, DrawingService.TransparentAttribute);
            }
            this.BackgroundImage = bkgd;
        }

        /// <summary>
        /// Built once in the constructor; the text is drawn into a 220 by 30 box at (10, 50) of the
        /// hourglass image.
        /// </summary>
        void UpdateScanningImage()
        {
            scanImage = new Bitmap(Properties.Resources.Admin_Network_Hourglass_Bkgd2);
            Graphics g = Graphics.FromImage(scanImage);
            using (Brush b = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                g.DrawString("Scanning...", GraphicsConfiguration.StandardTextFont, b, new Rectangle(10, 50, 220, 30));
            }
        }

        /// <summary>
        /// Changing the value invalidates the view so OnPaint swaps between the scan image and the
        /// background; setting the same value again causes no repaint.
        /// </summary>
        bool IsScanning
        {
            get
            {
                return m_isScanning;
            }

            set
            {
                if (m_isScanning != value)
                {
                    m_isScanning = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// returns 1/0/-1 for > / == / < relationship based on Access Point name
        /// </summary>
        int APNameCompare(IAccessPoint ap1, IAccessPoint ap2)
        {
            // Ordinal string comparison by name, used by List.Sort to order m_displayList.
            return ap1.Name.CompareTo(ap2.Name);
        }

        /// <summary>
        /// Advances by one page only if the new first index still points at an entry. Example with
        /// 12 networks: 0 goes to 5, then to 10, and from 10 the next step would be 15, which is
        /// not below 12, so it stays.
        /// </summary>
        void ScrollDownHandler(object sender, EventArgs e)
        {
            var tmp = m_topIndex;
            var current = m_topIndex;

            tmp += NETWORKS_SHOWN;
            if (tmp < m_displayList.Count)
            {
                m_topIndex = tmp;
            }

            // Redraws only when the page actually changed.
            if (current != m_topIndex)
            {
                ShowNetworks(m_topIndex);
            }
        }

        /// <summary>
        /// Steps back one page, stopping at zero: from 10 to 5 to 0, and from 0 the target -5 is
        /// rejected.
        /// </summary>
        void ScrollUpHandler(object sender, EventArgs e)
        {
            var tmp = m_topIndex;
            var current = m_topIndex;

            tmp -= NETWORKS_SHOWN;
            if (tmp >= 0)
            {
                m_topIndex = tmp;
            }

            if (current != m_topIndex)
            {
                ShowNetworks(m_topIndex);
            }
        }

        /// <summary>
        /// Merges one scan's results into m_displayList: lost entries are removed, new ones
        /// appended, duplicates dropped, the list re-sorted by name and the current page redrawn.
        /// </summary>
        private void WiFiService_ScanComplete(IAccessPoint[] newNetworks, IAccessPoint[] lostNetworks, IAccessPoint[] stillAvailableNetworks)
        {
            // A result that comes in while the previous one is still being merged is ignored.
            if (IsRefreshing)
                return;

            try
            {
                IsRefreshing = true;
                // A null newNetworks or stillAvailableNetworks throws here and is handled by the
                // catch below; lostNetworks is null-checked.
                int newCount = newNetworks.Length;
                int stillAvailCount = stillAvailableNetworks.Length;

                lock (m_displayList)
                {
                    // remove any lost networks
                    if ((lostNetworks != null) && (lostNetworks.Length > 0))
                    {
                        // Walks backwards so RemoveAt does not shift entries that have not been
                        // checked yet.
                        for (int i = m_displayList.Count - 1; i >= 0; i--)
                        {
                            if (lostNetworks.Contains(m_displayList[i]))
                            {
                                m_displayList.RemoveAt(i);
                            }
                        }
                    }

                    // add the new stuff
                    m_displayList.AddRange(newNetworks);

                    // remove duplicate ssid
                    m_displayList = m_displayList.Distinct().ToList();

                    // sort it 
                    m_displayList.Sort(APNameCompare);

                    // update the display
                    this.InvokeIfRequired((d) =>
                    {
                        // m_topIndex is not reset here, so if the list shrank, ShowNetworks simply
                        // hides slots past its end.
                        ShowNetworks(m_topIndex);
                    });
                }
            }
            catch (Exception)
            {
                // Any failure while merging is swallowed, breaking into the debugger only when one
                // is attached.
                if (Debugger.IsAttached) Debugger.Break();
            }
            finally
            {
                // Cleared even on failure, so later scan results are not all dropped.
                IsRefreshing = false;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Repaints a 240 by 190 region starting at y = 40, covering the list area, from the
            // same coordinates in the source image.
            Rectangle src = new Rectangle(HilightLeft, HilightHeight, 240, 190);
            if (IsScanning)
            {
                e.Graphics.DrawImage(scanImage, src, src, GraphicsUnit.Pixel);
            }
            else
            {
                e.Graphics.DrawImage(BackgroundImage, src, src, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Fills the five buttons with the page starting at m_topIndex and sets arrow visibility
        /// from firstIndex; when WiFi is disabled it hides everything instead.
        /// </summary>
        void ShowNetworks(int firstIndex)
        {
            this.SuspendLayout();

            bool enabled;
            // A recent toggle wins over the service's value for 350 ms, so the screen matches what
            // the user just chose.
            bool? lastEnable = LastWifiDisabledInflight;
            if (lastEnable != null)
            {
                enabled = (bool)lastEnable;
            }
            else
            {
                enabled = WiFiService.WiFiUserDisabled;
            }

            // The local holds the disabled flag: true means WiFi is off, so all entries and arrows
            // are hidden and the scanning image is turned off.
            if (enabled)
            {
                IsScanning = false;

                for (var loop = 0; loop < NETWORKS_SHOWN; loop++)
                {
                    ImageButton ssid;
                    switch (loop)
                    {
                        case 0: ssid = ssid1;
                            break;
                        case 1: ssid = ssid2; 
                            break;
                        case 2: ssid = ssid3; 
                            break;
                        case 3: ssid = ssid4; 
                            break;
                        default: ssid = ssid5; 
                            break;
                    }
                    ssid.Visible = false;
                }
                this.btnUp.Visible = this.btnDown.Visible = false;
                this.ResumeLayout();
                return;
            }

            // An empty list while WiFi is on is shown as a scan in progress.
            if (m_displayList.Count() == 0)
            {
                IsScanning = true;
            }
            else
            {
                IsScanning = false;
            }

            for (var loop = 0; loop < NETWORKS_SHOWN; loop++)
            {
                ImageButton ssid;
                switch (loop)
                {
                    case 0: ssid = ssid1; break;
                    case 1: ssid = ssid2; break;
                    case 2: ssid = ssid3; break;
                    case 3: ssid = ssid4; break;
                    default: ssid = ssid5; break;
                }

                // we can draw entries until we run out of AP's
                var index = loop + m_topIndex;
                // Example: with 7 networks and m_topIndex 5, slots 0 and 1 show entries 5 and 6,
                // and slots 2 to 4 are hidden.
                if (index > m_displayList.Count - 1)
                {
                    ssid.Visible = false;
                }
                else
                {
                    var ap = m_displayList[loop + m_topIndex];
                    // Names are fitted to 14 characters by the string service.
                    ssid.LeftText = StringService.FormatTextOut(ap.Name, 14);
                    ssid.Visible = true;
                    ssid.Tag = ap;
                    // Replaces the button font set in the constructor for every entry that is
                    // shown.
                    ssid.Font = GraphicsConfiguration.SmallTextFont;

                    // associated access point?
                    bool associatedAP = WiFiService.AssociatedAP == ap.Name;

                    Image up, down;
                    // Bitmaps come from the shared cache, so composing happens once per
                    // combination of privacy, strength and association.
                    GetSSIDImages(associatedAP, ap, out up, out down);

                    ssid.UpImage = up;
                    ssid.DownImage = down;
                }
            }

            // The up arrow appears on any page after the first.
            this.btnUp.Visible = this.btnUp.Enabled = (firstIndex > 0);
            // The down arrow appears only when an entry exists at firstIndex + 5. Example: 12
            // networks at first index 5 gives 10 <= 11, visible; at 10 gives 15 <= 11, hidden.
            this.btnDown.Visible = this.btnDown.Enabled = (m_displayList != null && firstIndex + NETWORKS_SHOWN <= m_displayList.Count - 1);

            this.ResumeLayout();
        }

        /// <summary>
        /// Builds cache keys from privacy, strength name and, for the up image only, association,
        /// then fetches or composes both bitmaps.
        /// </summary>
        private void GetSSIDImages(bool associated, IAccessPoint ap, out Image up, out Image down)
        {
            StrengthType strength = ap.SignalStrength.Strength;
            WEPStatus privacy = ap.Privacy;
            
            // Example key: "lock_" + strength + "_up_a" for a protected network the device is
            // associated with.
            string upKey = string.Format("{0}_{1}_up_{2}", privacy == WEPStatus.WEPDisabled ? "unlock" : "lock", strength.ToString(), associated ? "a" : "n");
            // The down key has no association part because the highlight is drawn only on up
            // images, so associated and unassociated entries share one down bitmap.
            string downKey = string.Format("{0}_{1}_down", privacy == WEPStatus.WEPDisabled ? "unlock" : "lock", strength.ToString());

            up = GetSSIDImage(true, associated, upKey, strength, privacy);
            down = GetSSIDImage(false, associated, downKey, strength, privacy);
        }

        private Bitmap GetSSIDImage(bool up, bool associated, string key, StrengthType strength, WEPStatus privacy)
        {
            // A cached bitmap is returned as is; keys are unique per combination, so Add below
            // never meets a duplicate.
            if (m_upImages.ContainsKey(key))
            {
                return m_upImages[key];
            }

            // A new copy is made so drawing never changes the shared resource image.
            Bitmap image = new Bitmap(up ? Properties.Resources.empl_up : Properties.Resources.empl_dwn);
            using (Graphics graphics1 = Graphics.FromImage(image))
            {
                // draw the WiFi strength
                Rectangle src;
                Image img = DrawingService.GetWiFiSignalImage(strength);
                src = new Rectangle(WiFiStrengthLeft, WiFiStrengthTop, WiFiStrengthWidth, WiFiStrengthHeight);
                graphics1.DrawImage(img, src, 0, 0, WiFiStrengthWidth, WiFiStrengthHeight, GraphicsUnit.Pixel, DrawingService.TransparentAttribute);

                // draw the lock icon
                Image lockImg = (up ? Properties.Resources.Lock_Up : Properties.Resources.Lock_Dwn);
                // Tests the WEPDisabled bit; the lock icon is drawn only when that bit is clear.
                if ((((int)privacy) & (int)WEPStatus.WEPDisabled) != (int)WEPStatus.WEPDisabled)
                {
                    src = new Rectangle(LockLeft, LockTop, LockWidth, LockHeight);
                    graphics1.DrawImage(lockImg, src, 0, 0, LockWidth, LockHeight, GraphicsUnit.Pixel, DrawingService.TransparentAttribute);
                }

                // draw the associated highlight
                if (up)
                {
                    if (associated)
                    {
                        src = new Rectangle(HilightLeft, HilightTop, HilightWidth, HilightHeight);
                        graphics1.DrawImage(Properties.Resources.button_highlight, src, 0, 0, HilightWidth, HilightHeight, GraphicsUnit.Pixel, DrawingService.TransparentAttribute);
                    }
                }
            }

            // The bitmap is kept in the cache for the life of the view and is shared by every
            // button that uses the same key.
            m_upImages.Add(key, image);

            return image;
        }
        
        /// <summary>
        /// On each activation, restarts scanning if WiFi is on, syncs the toggle image and shows
        /// the first page.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            if (!WiFiService.WiFiUserDisabled)
            {
                enableDisable.UpImage = enableDisable.DownImage = Properties.Resources.WiFi_On;
                // Stopping first makes StartScanning begin a fresh scan even if one was already
                // running.
                WiFiService.StopScanning();
                WiFiService.StartScanning();
            }
            else
            {
                enableDisable.UpImage = enableDisable.DownImage = Properties.Resources.WiFi_Off;
            }

            // Always returns to the first page, whatever page was shown before.
            m_topIndex = 0;
            ShowNetworks(0);
        }

        /// <summary>
        /// Stops the delayed scan and any running scan before the base class handles the timeout.
        /// </summary>
        public override void OnScreenTimeout()
        {
            NETLogger.NetLogger.Instance.WriteLine("WifiView: OnScreenTimeout");

            SetupScanTimer(false);
            WiFiService.StopScanning();

            base.OnScreenTimeout();
        }
        #endregion

        #region Events

        void Back_Click(object sender, EventArgs args)
        {
            NETLogger.NetLogger.Instance.WriteLine("WifiView: Back_Click");

            // Both are stopped so no scan keeps running, or is started by the timer, after the
            // view hands over to network setup.
            SetupScanTimer(false);
            WiFiService.StopScanning();

            Presenter.RequestNetworkSetupView();
        }

        #endregion

        #endregion

        #region Disposing

        /// <summary>
        /// Disposes designer components when disposing; the cached bitmaps, scan image and brushes
        /// are not released here.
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

    }
}

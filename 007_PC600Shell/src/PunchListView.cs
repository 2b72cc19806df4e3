/*
 * Shows the punch times that the presenter returns for the administered employee on one selected
 * day, four at a time, with buttons to change day, page through the list, add a punch or delete
 * one. The constructor wires images, fonts and handlers. Each activation reloads the list for the
 * selected day through ShowPunches and then applies the online or offline look. m_punchAdded
 * decides whether an activation keeps the current day or resets it to TimeService.CurrentTime.
 * Employee-change events only refresh the header right away when the view is visible; otherwise
 * updatePending defers that to OnActivated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

using Microsoft.Win32;

using OpenNETCF;
using OpenNETCF.IoC;

using PC600.Infrastructure;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;

namespace PC600.Shell {
    public partial class PunchListView : ViewBase {
        /// <summary>
        /// Character budget for the header line; UpdateInfo subtracts the pattern's length from it
        /// before passing it on with the employee's name.
        /// </summary>
        private const int HEADER_MAX_CHARS = 27;
        private const int BUTTON_MARGIN = 5;

        /// <summary>
        /// Punches for currentSelectedDate, replaced on every day change and activation;
        /// m_topListIndex indexes into it, and slot buttons hold its items in their Tag.
        /// </summary>
        private IPunch[] m_PunchList;

        /// <summary>
        /// Services are stored before InitializeComponent and RedrawStrings, because RedrawStrings
        /// needs both the created controls and StringService, and the fonts below are read from
        /// GraphicsConfiguration.
        /// </summary>
        [InjectionConstructor]
        public PunchListView(
            [ServiceDependency]IEmployeeAdminPresenter presenter,
            [ServiceDependency]IStringService stringService,
            [ServiceDependency]IConfigurationService configService
            ) {
            this.Presenter = presenter;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.StringService = stringService;
            // Starts as pending so the first OnActivated fills the header even if no
            // employee-change event arrived while hidden.
            updatePending = true;
            this.InitializeComponent();

            this.RedrawStrings();

            btnDayDown.UpImage = PC600.Shell.Properties.Resources.LeftButton_UP;
            btnDayDown.DownImage = PC600.Shell.Properties.Resources.LeftButton_DWN;
            btnDayUp.UpImage = PC600.Shell.Properties.Resources.RightButton_UP;
            btnDayUp.DownImage = PC600.Shell.Properties.Resources.RightButton_DWN;
            btnScrollUp.UpImage = PC600.Shell.Properties.Resources.UpButton_UP;
            btnScrollUp.DownImage = PC600.Shell.Properties.Resources.UpButton_DWN;
            btnScrollDown.UpImage = PC600.Shell.Properties.Resources.DownButton_UP;
            btnScrollDown.DownImage = PC600.Shell.Properties.Resources.DownButton_DWN;

            btnAddPunch.UpImage = PC600.Shell.Properties.Resources.AddButtonUP;
            btnAddPunch.DownImage = PC600.Shell.Properties.Resources.AddButtonDWN;

            lblDate.UpImage = PC600.Shell.Properties.Resources.DayCell;

            // Chained assignment gives all four punch slots the same up image, and the next line
            // does the same for the down image.
            btnPunch4.UpImage = btnPunch3.UpImage = btnPunch2.UpImage = btnPunch1.UpImage = PC600.Shell.Properties.Resources.PunchButton_UP;
            btnPunch4.DownImage = btnPunch3.DownImage = btnPunch2.DownImage = btnPunch1.DownImage = PC600.Shell.Properties.Resources.PunchButton_DWN;

            btnBack.UpImage = PC600.Shell.Properties.Resources.BackButtonUP;
            btnBack.DownImage = PC600.Shell.Properties.Resources.BackButtonDWN;

            this.dateFont = this.GraphicsConfiguration.StandardTextFont;
            this.headerFont = this.dateFont;
            this.buttonFont = this.GraphicsConfiguration.ButtonTextFont;
            this.largeFont = this.GraphicsConfiguration.LargeTextFont;

            btnPunch1.Font = btnPunch2.Font = btnPunch3.Font = btnPunch4.Font = this.headerFont;
            lblDate.Font = dateFont;
            lblMessage.Font = dateFont;
            header.Font = headerFont;
            btnBack.Font = btnAddPunch.Font = buttonFont;

            // These buttons only display text, so they are disabled to take no input.
            lblDate.Enabled = lblMessage.Enabled = header.Enabled = false;
            header.UpTextColor = lblMessage.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
            btnBack.UpTextColor = btnAddPunch.UpTextColor = this.GraphicsConfiguration.ButtonTextUpColor;
            btnBack.DownTextColor = btnAddPunch.DownTextColor = this.GraphicsConfiguration.ButtonTextDownColor;
            lblDate.UpTextColor = Color.Lime;

            btnAddPunch.LeftMargin = BUTTON_MARGIN;

            btnDayUp.MouseDown += new System.Windows.Forms.MouseEventHandler(DayChangeButtonClick);
            btnDayDown.MouseDown += new System.Windows.Forms.MouseEventHandler(DayChangeButtonClick);

            this.btnBack.Click += (a, d) => {
                this.m_punchAdded = false;
                this.Presenter.ViewEmployeeDetails(
                    this.Presenter.AdministeredEmployee);
            };
            btnAddPunch.Click += new EventHandler(btnAddPunch_Click);

            btnPunch1.Click += new EventHandler(btnPunchDelete_Click);
            btnPunch2.Click += new EventHandler(btnPunchDelete_Click);
            btnPunch3.Click += new EventHandler(btnPunchDelete_Click);
            btnPunch4.Click += new EventHandler(btnPunchDelete_Click);

            btnScrollDown.MouseDown += new System.Windows.Forms.MouseEventHandler(btnScrollDown_Click);
            btnScrollUp.MouseDown += new System.Windows.Forms.MouseEventHandler(btnScrollUp_Click);

            // The ListScroller is created through the root work item and given the day and scroll
            // buttons.
            buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
            buttonScroller.Attach(new List<ImageButton> {
                btnDayDown, btnDayUp, btnScrollUp, btnScrollDown });
        }

        private IEmployeeAdminPresenter Presenter {
            get;
            set;
        }
        private IGraphicsConfiguration GraphicsConfiguration {
            get;
            set;
        }

        /// <summary>
        /// Any sender other than the two day buttons leaves direction at 0, which simply reloads
        /// the same day.
        /// </summary>
        void DayChangeButtonClick(object sender, EventArgs e) {
            int direction = 0;
            if (sender == this.btnDayDown) {
                direction = -1;
            }
            else if (sender == this.btnDayUp) {
                direction = 1;
            }

            currentSelectedDate = currentSelectedDate.AddDays(direction);
            UpdateDateDisplay();
            // Paging starts again from the first punch of the newly selected day.
            m_topListIndex = 0;
            m_PunchList = Presenter.GetPunchListForAdministeredEmployee(currentSelectedDate);
            ShowPunches(m_topListIndex);
        }

        void btnAddPunch_Click(object sender, EventArgs e) {
            // The presenter receives the day being viewed for the new punch, and the flag set
            // afterwards makes the next OnActivated keep this day instead of jumping to the
            // current date.
            Presenter.NewPunchDate = currentSelectedDate;
            this.Presenter.PunchListAddRequested();
            m_punchAdded = true;
        }

        void btnPunchDelete_Click(object sender, EventArgs e) {
            ImageButton deleteButton = sender as ImageButton;
            if (deleteButton != null) {
                // Tag holds the IPunch that ShowPunches placed on this slot; if the cast fails,
                // null is what gets passed on.
                Presenter.PromptDeletePunch(deleteButton.Tag as IPunch);
            }
        }

        /// <summary>
        /// Moves down one full page only if that page would start inside the list. With 6 punches
        /// and top 0, 4 &lt; 6 so top becomes 4; from top 4, 8 is not below 6 and nothing changes.
        /// A null list counts as length 0.
        /// </summary>
        void btnScrollDown_Click(object sender, EventArgs e) {
            int firstIndex = m_topListIndex;
            int origIndex = m_topListIndex;

            firstIndex += PUNCHES_SHOWN;

            if (firstIndex < (m_PunchList == null ? 0 : m_PunchList.Length)) {
                m_topListIndex = firstIndex;
            }
            // Redraws only when the index actually moved.
            if (origIndex != m_topListIndex) {
                ShowPunches(m_topListIndex);
            }
        }

        void btnScrollUp_Click(object sender, EventArgs e) {
            int firstIndex = m_topListIndex;
            int origIndex = m_topListIndex;

            // Subtracts a page and accepts it only if it stays at 0 or above: from top 4 it goes
            // to 0, from top 0 the result -4 is rejected.
            if ((firstIndex -= PUNCHES_SHOWN) >= 0) {
                m_topListIndex = firstIndex;
            }
            if (origIndex != m_topListIndex) {
                ShowPunches(m_topListIndex);
            }
        }

        [EventSubscription("event:AdministeredEmployeeChanged",
            ThreadOption.UserInterface)]
        public void AdministeredEmployeeChangedHandler(
            object sender,
            GenericEventArgs<IEmployee> employee) {


            // When raised off the UI thread, the call is re-posted to the UI thread with the same
            // arguments and this pass returns, so the controls are only touched from the UI
            // thread.
            if (this.InvokeRequired) {
                this.BeginInvoke(
                    new EventHandler<GenericEventArgs<IEmployee>>
                        (AdministeredEmployeeChangedHandler),
                    new object[] { sender, employee });
                return;
            }

            // The flag stays set when the view is hidden, so OnActivated updates the header with
            // the presenter's current employee once it shows.
            this.updatePending = true;
            if (this.Visible) {
                UpdateInfo(employee.Value);
                updatePending = false;
            }
        }

        public override void OnActivated() {
            base.OnActivated();

            //if punch was added, the date is retained
            //otherwise, even if we've been here before, the date (currentSelectedDate) is reset to today
            if ((m_punchAdded == false) || (currentSelectedDate == DateTime.MinValue)) {
                // OnActivated can run more than once after one add, so a set flag is left set
                // and each of them keeps the date; Back and the screen timeout clear it.
                m_punchAdded = false; //multiple calls to OnActivated possible
                // Taken when no punch was just added, or on the very first activation, when the
                // date is still MinValue.
                currentSelectedDate = TimeService.CurrentTime;
            }

            UpdateDateDisplay();
            m_PunchList = Presenter.GetPunchListForAdministeredEmployee(currentSelectedDate);
            // Each activation shows the list again from its first punch.
            ShowPunches(m_topListIndex = 0);

            if (updatePending) {
                UpdateInfo(Presenter.AdministeredEmployee);
                updatePending = false;
            }
            // Runs last, so the offline images, disabled buttons and offline message override what
            // RedrawStrings and ShowPunches set.
            SwitchLiveSyncMode();
        }

        public override void OnScreenTimeout() {
            // A timeout while the view is hidden is ignored and does not touch the flag or the
            // presenter.
            if (!this.Visible) {
                return;
            }
            // Leaving by the timeout, as by Back, means a later return starts on today's date.
            this.m_punchAdded = false;
            this.Presenter.ScreenTimeout();
        }

        protected override void RedrawStrings() {
            btnAddPunch.CenterText = StringService.GetString("AddPunch");
            lblMessage.CenterText = StringService.GetString("TouchPunchTimeToDelete");
        }

        /// <summary>
        /// m_PunchList must already be set, because its Length is read here without a null check.
        /// </summary>
        void ShowPunches(int firstIndex) {
            m_topListIndex = firstIndex;

            int lastIndex = firstIndex + PUNCHES_SHOWN;
            if (lastIndex > m_PunchList.Length) {
                lastIndex = m_PunchList.Length;
            }

            // Slot i maps to btnPunchN with N = i + 1. A slot past the end of the list is hidden;
            // otherwise it gets the punch in its Tag and its time as text.
            for (int i = 0; i < PUNCHES_SHOWN; i++) {
                ImageButton pbtn = null;

                switch (i) {
                    case (0):
                        pbtn = btnPunch1;
                        break;
                    case (1):
                        pbtn = btnPunch2;
                        break;
                    case (2):
                        pbtn = btnPunch3;
                        break;
                    case (3):
                        pbtn = btnPunch4;
                        break;
                }

                if (firstIndex + i >= m_PunchList.Length) {
                    pbtn.Visible = false;
                }
                else {
                    IPunch item = m_PunchList[firstIndex + i];
                    // put the PunchItem object in the button's tags
                    pbtn.Tag = item;
                    // and set its visibility and value
                    pbtn.Visible = true;
                    string timeText = string.Empty;
                    // Analog clock type gives 12-hour text such as "02:30 PM"; any other type
                    // gives 24-hour text such as "14:30".
                    if (Presenter.ClockType == ClockType.Analog) {
                        timeText = item.RecordedOn.ToString("hh:mm tt");
                    }
                    else {
                        timeText = item.RecordedOn.ToString("HH:mm");
                    }
                    // A punch whose transaction type ID is 1 is shown in brackets, for example
                    // "[14:30]"; a null transaction type shows the plain time.
                    pbtn.CenterText = (item.TransactionType != null && item.TransactionType.TransactionTypeID == 1) ? string.Format("[{0}]", timeText) : timeText;
                }

                // The message follows whether the first slot is showing, so it is hidden when the
                // page has no punches. The scroll buttons set here are replaced after the loop.
                lblMessage.Visible = btnScrollUp.Visible = btnScrollDown.Visible =
                (btnPunch1.Visible == true);
            }

            // Scroll up shows only when not on the first page.
            btnScrollUp.Visible = btnScrollUp.Enabled = firstIndex > 0;
            // Scroll down shows only when another page starts inside the list: for 6 punches, top
            // 0 gives 4 <= 5 (shown) and top 4 gives 8 > 5 (hidden).
            btnScrollDown.Visible = btnScrollDown.Enabled = m_PunchList != null &&
                !((firstIndex + PUNCHES_SHOWN) > m_PunchList.Length - 1);
        }

        void UpdateDateDisplay() {
            // Shows the abbreviated day name followed by month and day without leading zeros and a
            // two-digit year.
            lblDate.CenterText = currentSelectedDate.ToString("ddd %M/%d/yy");
        }

        void UpdateBackground() {
            ImageAttributes translucencyKey = new ImageAttributes();
            // Pure magenta is both the low and high key, so those pixels of the title bar image
            // are left out and the background shows through.
            translucencyKey.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

            // The title bar is drawn into a copy of the current background at the header's bounds,
            // and the copy becomes the new background. Each call draws onto the previous result.
            Bitmap bmp = new Bitmap(this.BackgroundImage);
            using (Graphics g = Graphics.FromImage(bmp)) {
                using (System.Drawing.SolidBrush brush = 
                    new System.Drawing.SolidBrush(
                        GraphicsConfiguration.SystemTextColorLight)) {
                    //these must match the header (whatever color)
                    g.DrawImage(PC600.Shell.Properties.Resources.S_TitleBar,
                        this.header.Bounds, 0, 0, PC600.Shell.Properties.Resources.S_TitleBar.Width,
                        PC600.Shell.Properties.Resources.S_TitleBar.Height, GraphicsUnit.Pixel, translucencyKey);
                }
            }
            BackgroundImage = bmp;

            //ensure messsage button gets background
            if (lblMessage.UpImage == null) {
                // Built only once: a crop of the LCD background taken at the message button's own
                // position and size, so it lines up with the view's background.
                Bitmap normalsizeBG = new Bitmap(lblMessage.Width, lblMessage.Height);
                using (Graphics g = Graphics.FromImage(normalsizeBG)) {
                    g.DrawImage(PC600.Shell.Properties.Resources.lcd_bkgd, 0, 0, new Rectangle(
                        lblMessage.Left, lblMessage.Top, lblMessage.Width, lblMessage.Height), GraphicsUnit.Pixel);
                }
                lblMessage.UpImage = normalsizeBG;
            }
        }

        void UpdateInfo(IEmployee employee) {
            string pattern = StringService.GetString("PunchesFor");
            this.header.CenterText = string.Format(pattern,
                StringService.FormatEmployeeOut(
                    employee.FirstName, '\0', employee.LastName,
                    PunchListView.HEADER_MAX_CHARS - (pattern.Length - 2)));
            // The background is rebuilt after the header text is set, each time the employee is
            // updated.
            UpdateBackground();
        }

        void SwitchLiveSyncMode() {
            // Live mode is true only while the connectivity service reports Connected.
            m_liveAndConnected = ConnectivityService.ConnectionState == ConnectionState.Connected;
            btnAddPunch.Enabled = m_liveAndConnected;
            btnAddPunch.UpImage = m_liveAndConnected ? Properties.Resources.AddButtonUP : Properties.Resources.S_OfflineButton;
            btnPunch1.Enabled = btnPunch2.Enabled = btnPunch3.Enabled = btnPunch4.Enabled = m_liveAndConnected;
            btnPunch1.UpImage = btnPunch2.UpImage = btnPunch3.UpImage = btnPunch4.UpImage =
                m_liveAndConnected ? Properties.Resources.PunchButton_UP : Properties.Resources.PunchListOLButton;
            // When offline, the Add text moves to the left side and the center text is cleared,
            // leaving room for the offline button image; online it is centered again.
            btnAddPunch.LeftText = (m_liveAndConnected == false) ? StringService.GetString("AddPunch") : string.Empty;
            btnAddPunch.CenterText = m_liveAndConnected ? StringService.GetString("AddPunch") : string.Empty;
            lblMessage.CenterText = m_liveAndConnected ? StringService.GetString("TouchPunchTimeToDelete") : StringService.GetString("OfflineViewOnly");
        }
    }
}

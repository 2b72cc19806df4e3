/*
 * Lets a supervisor pick a date and time for a new punch for the employee being administered, then
 * hands that time to the presenter. Arrow buttons step the date by days and the time by hours or
 * minutes. Date and time live in two separate fields, both seeded from the presenter's
 * NewPunchDate in OnActivated, and each step refreshes only the matching labels. OK joins the date
 * part of one field with the time-of-day part of the other, and Cancel asks the presenter for the
 * punch list. Employee-change events update the header at once when the view is visible; otherwise
 * updatePending defers the update to the next activation, which also repaints the title bar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Constants;
using OpenNETCF;
using OpenNETCF.Extensions;
using OpenNETCF.Windows.Forms;
using OpenNETCF.IoC;

namespace PC600.Shell
{
    public partial class EmployeePunchInOutView : ViewBaseSupervisor
    {
        /// <summary>
        /// Character budget for the whole header line. UpdateInfo gives the name 27 - (fmt.Length -
        /// 2) characters, so a 12-character format string leaves 17 for the name.
        /// </summary>
        private const int HEADER_MAX_CHARS = 27;

        /// <summary>
        /// Only the hour, minute and second of this value are used by OK. Stepping past midnight
        /// also moves its date, but that change is ignored, so the time just wraps: 23:30 plus one
        /// hour shows 00:30 and still uses the selected day.
        /// </summary>
        private DateTime currentSelectedTime;
        /// <summary>
        /// Only its date part is used; OK adds the time-of-day from currentSelectedTime to it.
        /// </summary>
        private DateTime currentSelectedDate;
        private Font dateFont;
        private Font timeFont;
        private Font headerFont;
        private Font buttonFont;
        private Font largeFont;
        /// <summary>
        /// True while the header may not match the administered employee; OnActivated and the event
        /// handler clear it after calling UpdateInfo.
        /// </summary>
        private bool updatePending;
        private ListScroller buttonScroller;

        [InjectionConstructor]
        public EmployeePunchInOutView(
            [ServiceDependency] IEmployeeAdminPresenter presenter,
            [ServiceDependency] IStringService stringService,
            [ServiceDependency] IConfigurationService configService)
        {
            this.Presenter = presenter;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.StringService = stringService;
            // Starting as pending makes the first OnActivated fill the header even if no
            // employee-change event has arrived.
            this.updatePending = true;
            InitializeComponent();
            // Hidden views only flag employee changes (see AdministeredEmployeeChangedHandler), so
            // the view stays invisible until the framework shows it.
            this.Visible = false;

            RedrawStrings();

            btnDayDown.UpImage = PC600.Shell.Properties.Resources.LeftButton_UP;
            btnDayDown.DownImage = PC600.Shell.Properties.Resources.LeftButton_DWN;
            btnDayUp.UpImage = PC600.Shell.Properties.Resources.RightButton_UP;
            btnDayUp.DownImage = PC600.Shell.Properties.Resources.RightButton_DWN;

            btnHourUp.UpImage = btnMinUp.UpImage = PC600.Shell.Properties.Resources.UpButton_UP;
            btnHourUp.DownImage = btnMinUp.DownImage = PC600.Shell.Properties.Resources.UpButton_DWN;
            btnHourDown.UpImage = btnMinDown.UpImage = PC600.Shell.Properties.Resources.DownButton_UP;
            btnHourDown.DownImage = btnMinDown.DownImage = PC600.Shell.Properties.Resources.DownButton_DWN;

            btnCancel.UpImage = btnOK.UpImage = PC600.Shell.Properties.Resources.CancelOK_UP;
            btnCancel.DownImage = btnOK.DownImage = PC600.Shell.Properties.Resources.CancelOK_DWN;

            dateFont = this.GraphicsConfiguration.StandardTextFont;
            timeFont = this.GraphicsConfiguration.HugeTextFont;
            headerFont = dateFont;
            buttonFont = this.GraphicsConfiguration.ButtonTextFont;
            largeFont = this.GraphicsConfiguration.LargeTextFont;

            lblDate.Font = dateFont;
            lblHour.Font = timeFont;
            lblMin.Font = timeFont;
            lblColon.Font = timeFont;
            header.Font = headerFont;
            lblAMPM.Font = largeFont;

            btnCancel.Font = btnOK.Font = buttonFont;

            lblAMPM.Visible = true;
            // These ImageButtons only display text and are disabled; only the arrow, OK and Cancel
            // buttons get handlers.
            lblAMPM.Enabled = lblDate.Enabled = lblHour.Enabled = lblMin.Enabled =
                lblColon.Enabled = header.Enabled = false;

            lblDate.UpImage = PC600.Shell.Properties.Resources.DayCell;
            lblMin.UpImage = lblHour.UpImage = PC600.Shell.Properties.Resources.HrMinCell;

            header.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;

            btnCancel.UpTextColor = btnOK.UpTextColor =
                this.GraphicsConfiguration.ButtonTextUpColor;
            btnCancel.DownTextColor = btnOK.DownTextColor =
                this.GraphicsConfiguration.ButtonTextDownColor;

            lblDate.UpTextColor = lblHour.UpTextColor = lblMin.UpTextColor =
                lblColon.UpTextColor = Color.Lime;

            lblAMPM.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
            
            // The stepping handlers are attached to MouseDown, so a step happens on press, while
            // OK and Cancel react on Click.
            btnDayUp.MouseDown += btnDayClick;
            btnDayDown.MouseDown += btnDayClick;

            btnHourUp.MouseDown += TimeChangeButtonClick;
            btnHourDown.MouseDown += TimeChangeButtonClick;
            btnMinUp.MouseDown += TimeChangeButtonClick;
            btnMinDown.MouseDown += TimeChangeButtonClick;

            btnCancel.Click += new EventHandler( (a, d) =>
            {
                Presenter.PunchListRequested();
            } );

            btnOK.Click += new EventHandler(btnOK_Click);
            
            // The scroller is created through the root work item's item collection and given the
            // six arrow buttons; it is not used elsewhere in this class.
            buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
            buttonScroller.Attach(new List<ImageButton>{
                this.btnDayUp, this.btnDayDown,
                this.btnHourUp, this.btnHourDown,
                this.btnMinUp, this.btnMinDown
            });
        }

        #region Properties

        private IEmployeeAdminPresenter Presenter
        {
            get;
            set;
        }

        private IGraphicsConfiguration GraphicsConfiguration
        {
            get;
            set;
        }
        #endregion

        #region Eventhandlers

        private void btnDayClick(Object sender, EventArgs e)
        {
            // A sender that is neither arrow leaves the difference at 0, so the date stays the
            // same but the label is still redrawn.
            int nDayDifference = 0;
            if (sender == this.btnDayUp)
            {
                nDayDifference = 1;
            }
            else if (sender == this.btnDayDown)
            {
                nDayDifference = -1;
            }
            // AddDays throws ArgumentOutOfRangeException if the result would fall outside the
            // DateTime range.
            currentSelectedDate = currentSelectedDate.AddDays(nDayDifference);
            UpdateDateDisplay();
        }
        private void TimeChangeButtonClick(Object sender, EventArgs e)
        {
            int nMinuteDifference = 0;
            if (sender == this.btnMinUp)
            {
                nMinuteDifference = 1;
            }
            else if (sender == this.btnHourUp)
            {
                nMinuteDifference = 60;
            }
            else if (sender == this.btnMinDown)
            {
                nMinuteDifference = -1;
            }
            else if (sender == this.btnHourDown)
            {
                nMinuteDifference = -60;
            }
            // Hour buttons add or subtract 60 minutes, so 09:59 with Minute Up becomes 10:00;
            // minutes carry into hours and do not wrap inside the hour.
            currentSelectedTime = currentSelectedTime.AddMinutes(nMinuteDifference);
            UpdateTimeDisplay();
        }

        private void btnOK_Click(Object sender, EventArgs e)
        {
            // Seconds come from NewPunchDate, since the buttons never change them. A selected date
            // with a time of 14:05:30 gives that date at 14:05:30.
            DateTime punchTime = currentSelectedDate.Add(new TimeSpan(currentSelectedTime.Hour, currentSelectedTime.Minute, currentSelectedTime.Second));
            Presenter.PromptAddPunch(punchTime);
        }
        #endregion

        #region Methods

        [EventSubscription(EventNames.AdministeredEmployeeChanged, ThreadOption.UserInterface)]
        public void AdministeredEmployeeChangedHandler(object sender, GenericEventArgs<IEmployee> employee)
        {
            // Events can arrive off the UI thread; BeginInvoke queues this same handler on the UI
            // thread and returns without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(this.AdministeredEmployeeChangedHandler), new object[] { sender, employee });
                return;
            }
            // The flag is set before the visibility check so a hidden view still refreshes on its
            // next activation.
            this.updatePending = true;
            if (this.Visible)
            {
                UpdateInfo(employee.Value);
                this.updatePending = false;
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();

            // updated here so we don't lose this field after setting it in HomeView.
            currentSelectedTime = Presenter.NewPunchDate;
            // The same presenter value seeds both fields: the date keeps the day and the time
            // keeps the time-of-day, and each is stepped on its own after that.
            currentSelectedDate = currentSelectedTime.Date;

            UpdateDateDisplay();
            UpdateTimeDisplay();

            // UpdateInfo runs here only when an employee change came in while hidden, or on the
            // first activation.
            if (updatePending)
            {
                UpdateInfo(Presenter.AdministeredEmployee);
                updatePending = false;
            }
        }

        public override void OnScreenTimeout()
        {
            // Timeouts are passed to the presenter only while this view is showing.
            if (this.Visible == false)
            {
                return;
            }
            Presenter.ScreenTimeout();
        }

        #endregion

        #region UI Update Methods

        protected override void RedrawStrings()
        {
            btnCancel.CenterText = StringService.GetString("Cancel");
            btnOK.CenterText = StringService.GetString("OK");
            lblColon.CenterText = ":";
        }

        private void UpdateDateDisplay()
        {
            DateTime displayTime = currentSelectedDate;
            // Gives an abbreviated day name, the month and day without leading zeros, and a
            // two-digit year.
            lblDate.CenterText = displayTime.ToString("ddd %M/%d/yy");
        }

        private void UpdateTimeDisplay()
        {
            DateTime displayTime = currentSelectedTime;
            // In 24-hour mode the AM/PM label is blanked; in 12-hour mode "hh" keeps a leading
            // zero and "tt" shows the culture's designator.
            if (Presenter.ClockType == ClockType.TwentyFourHour)
            {
                lblHour.CenterText = displayTime.ToString("HH");
                lblAMPM.CenterText = "";
            }
            else
            {
                lblHour.CenterText = displayTime.ToString("hh");
                lblAMPM.CenterText = displayTime.ToString("tt");
            }
            lblMin.CenterText = displayTime.ToString("mm");
        }

        private void UpdateBackground()
        {
            ImageAttributes ia = new ImageAttributes();
            // Pure magenta is the color key, so magenta pixels in the title bar image are not
            // drawn.
            ia.SetColorKey(Color.FromArgb(255, 0, 255),Color.FromArgb(255, 0, 255));

            // Paint the Header
            Bitmap bmp = new Bitmap(this.BackgroundImage);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush headerBrush = new SolidBrush(this.GraphicsConfiguration.SystemTextColorLight))
            {
                // specifying the size of the header here so that it 
                //  stretches the image
                g.DrawImage(PC600.Shell.Properties.Resources.S_TitleBar, header.Bounds,
                    0, 0, Properties.Resources.S_TitleBar.Width,
                    Properties.Resources.S_TitleBar.Height, GraphicsUnit.Pixel, ia);
            }

            this.BackgroundImage = bmp;

            // Paint the AM/PM Label
            if (lblAMPM.UpImage == null)
            {

                Bitmap amPMLabelBmp = new Bitmap(lblAMPM.Width, lblAMPM.Height);
                using (Graphics g = Graphics.FromImage(amPMLabelBmp))
                {
                    // Copies the source rectangle at the label's location and size to the bitmap's
                    // origin, cropping lcd_bkgd to the label's bounds.
                    g.DrawImage(PC600.Shell.Properties.Resources.lcd_bkgd, 0, 0, new Rectangle(
                        lblAMPM.Left, lblAMPM.Top, lblAMPM.Width, lblAMPM.Height), GraphicsUnit.Pixel);
                }
                lblAMPM.UpImage = amPMLabelBmp;
            }


            // Paint the Colon
            if (lblColon.UpImage == null)
            {
                // Same cropping as for the AM/PM label, made only on the first call.
                Bitmap colonBmp = new Bitmap(lblColon.Width, lblColon.Height);
                using (Graphics g = Graphics.FromImage(colonBmp))
                {
                    g.DrawImage(PC600.Shell.Properties.Resources.lcd_bkgd, 0, 0, new Rectangle(
                        lblColon.Left, lblColon.Top, lblColon.Width, lblColon.Height), GraphicsUnit.Pixel);
                }
                lblColon.UpImage = colonBmp;
            }
        }

        private void UpdateInfo(IEmployee employee)
        {
            // The name is shortened by FormatEmployeeOut to the room left after the format text,
            // so the whole header stays near HEADER_MAX_CHARS.
            string fmt = StringService.GetString("AddPunchFor");
            header.CenterText = String.Format(
                fmt,
                StringService.FormatEmployeeOut(employee.FirstName,
                    '\0', employee.LastName, HEADER_MAX_CHARS - (fmt.Length - 2)));
            // Every header change also repaints the title bar and makes any missing label
            // backgrounds.
            UpdateBackground();
        }
        #endregion
    }
}

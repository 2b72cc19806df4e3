/*
 * Date-entry screen for the admin menu: the user steps a month, day and year with up and down
 * buttons, and OK commits that date while keeping the clock's current time of day. The constructor
 * takes the presenter and services from the IoC container, builds the controls, then applies
 * images, fonts, colors and event handlers. OnActivated seeds currentSelectedTime from TimeService
 * and shows it. Each step button changes that one field and calls UpdateTimeDisplay to refresh the
 * three cells. OK sends the combined date and time to Presenter.SetTime and returns to the time
 * setup view; Cancel returns without calling SetTime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using OpenNETCF;

// IoC
using OpenNETCF.IoC;

// Infrastructure
using PC600.Infrastructure.Services;
using PC600.Infrastructure.BusinessEntities;

using PC600.Infrastructure.Presenters;

namespace PC600.Shell
{
    public partial class AdminDateSetView : ViewBaseAdmin
    {
        // Constants
        private const int HEADER_MAX_CHARS = 27;

        /// <summary>
        /// Holds its default DateTime value until OnActivated copies the current time into it;
        /// every step handler and btnOK_Click read and replace this one value.
        /// </summary>
        private DateTime currentSelectedTime;  // The time the user has selected

        // Display fonts
        private Font timeFont = null;
        private Font headerFont = null;
        private Font buttonFont = null;
        private Font largeFont = null;

        // Time Scrollers
        private ListScroller timeScroller;


        /// <summary>
        /// The IoC container builds this view and resolves each ServiceDependency parameter as a
        /// registered service.
        /// </summary>
        [InjectionConstructor]
        public AdminDateSetView([ServiceDependency] IAdminMenuPresenter presenter,
                                [ServiceDependency] IStringService stringService,
                                [ServiceDependency] IConfigurationService configService
                                )
            : base(true)
        {
            //***********************************************************
            // Priority Parameters
            //***********************************************************

            this.Presenter = presenter;
            // GraphicsConfiguration and StringService must be set before the code below, which
            // reads fonts and colors from the first and calls RedrawStrings, which needs the
            // second.
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.StringService = stringService;

            //***********************************************************
            // Form Initialization
            //***********************************************************

            InitializeComponent();

            // Runs after InitializeComponent because the labels and buttons whose text it sets
            // exist only once that call has created them.
            this.RedrawStrings();


            //***********************************************************
            // Design-Time Parameters
            //***********************************************************

            // Images
            this.btnMonthUp.UpImage = this.btnDayUp.UpImage = this.btnYearUp.UpImage = PC600.Shell.Properties.Resources.ClockUpButtonUP;
            this.btnMonthUp.DownImage = this.btnDayUp.DownImage = this.btnYearUp.DownImage = PC600.Shell.Properties.Resources.ClockUpButtonDWN;
            this.btnMonthDown.UpImage = this.btnDayDown.UpImage = this.btnYearDown.UpImage = PC600.Shell.Properties.Resources.ClockDwnButtonUP;
            this.btnMonthDown.DownImage = this.btnDayDown.DownImage = this.btnYearDown.DownImage = PC600.Shell.Properties.Resources.ClockDwnButtonDWN;
            this.btnCancel.UpImage = this.btnOK.UpImage = PC600.Shell.Properties.Resources.CancelOK_UP;
            this.btnCancel.DownImage = this.btnOK.DownImage = PC600.Shell.Properties.Resources.CancelOK_DWN;
            this.BackgroundImage = PC600.Shell.Properties.Resources.Admin_DeviceBkgd;

            // Fonts are read once from the graphics configuration here, so a later change to that
            // configuration does not reach this view.
            this.timeFont = this.GraphicsConfiguration.HugeTextFont;
            this.headerFont = this.GraphicsConfiguration.StandardTextFont;
            this.buttonFont = this.GraphicsConfiguration.ButtonTextFont;
            this.largeFont = this.GraphicsConfiguration.LargeTextFont;

            // The month, day and year value cells use the huge font; the small captions above them
            // use the standard font.
            this.lblMonth.Font = this.lblDay.Font = this.lblYear.Font = this.timeFont;
            this.header.Font = this.GraphicsConfiguration.ButtonTextFont;
            this.lblMessage.Font = this.lblMonthText.Font = this.lblDayText.Font = this.lblYearText.Font = this.GraphicsConfiguration.StandardTextFont;
            this.btnCancel.Font = this.btnOK.Font = this.buttonFont;

            // Disable Mouse Events
            this.lblMonth.Enabled = this.lblDay.Enabled = this.lblYear.Enabled = this.lblMessage.Enabled = this.lblMonthText.Enabled = this.lblDayText.Enabled = this.lblYearText.Enabled = this.header.Enabled = false;

            // Cell images and text colors
            this.lblDay.UpImage = this.lblMonth.UpImage = this.lblYear.UpImage = PC600.Shell.Properties.Resources.HrMinCell;
            // The header and captions use the light system text color.
            this.header.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
            this.btnCancel.UpTextColor = this.btnOK.UpTextColor = this.GraphicsConfiguration.ButtonTextUpColor;
            this.btnCancel.DownTextColor = this.btnOK.DownTextColor = this.GraphicsConfiguration.ButtonTextDownColor;

            // The three value cells draw their digits in lime over the HrMinCell image.
            this.lblMonth.UpTextColor = this.lblDay.UpTextColor = this.lblYear.UpTextColor = Color.Lime;
            this.lblMessage.UpTextColor = this.lblMonthText.UpTextColor = this.lblDayText.UpTextColor = this.lblYearText.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;

            // Button events
            this.btnMonthUp.MouseDown += new MouseEventHandler(btnMonthUp_Click);
            // Step buttons act on MouseDown rather than Click, so the value changes as soon as the
            // button is pressed; the handlers take EventArgs, which a MouseEventHandler can still
            // bind to.
            this.btnMonthDown.MouseDown += new MouseEventHandler(btnMonthDown_Click);
            this.btnDayUp.MouseDown += new MouseEventHandler(btnDayUp_Click);
            this.btnDayDown.MouseDown += new MouseEventHandler(btnDayDown_Click);
            this.btnYearUp.MouseDown += new MouseEventHandler(btnYearUp_Click);
            this.btnYearDown.MouseDown += new MouseEventHandler(btnYearDown_Click);
            // Cancel leaves currentSelectedTime unused and goes straight back to the time setup
            // view, so no date change reaches the presenter.
            this.btnCancel.Click += (a, d) =>
            {
                 this.Presenter.RequestTimeSetupView();
            };
            this.btnOK.Click += new EventHandler(btnOK_Click);


            //***********************************************************
            // Time Scroller
            //***********************************************************


            // Component Initialization
            this.timeScroller = RootWorkItem.Items.AddNew<ListScroller>();

            // Date buttons
            List<ImageButton> yearButtons = new List<ImageButton>();
            // All six step buttons go into this list, the day and month ones as well as the year
            // ones, before it is attached to the scroller.
            yearButtons.Add(this.btnDayUp);
            yearButtons.Add(this.btnDayDown);
            yearButtons.Add(this.btnMonthUp);
            yearButtons.Add(this.btnMonthDown);
            yearButtons.Add(this.btnYearUp);
            yearButtons.Add(this.btnYearDown);

            this.timeScroller.Attach(yearButtons);



        } // AdminDateSetView()

        #region Properties
        //***********************************************************
        // Properties
        //***********************************************************

        private IAdminMenuPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// Set once in the constructor; supplies the fonts and colors used during setup.
        /// </summary>
        private IGraphicsConfiguration GraphicsConfiguration
        {
            get;
            set;
        }

        #endregion

        #region Events
        //***********************************************************
        // Events
        //***********************************************************

        private void btnMonthUp_Click(object sender, EventArgs e)
        {
            // AddMonths keeps the day where it can and otherwise clamps it to the last day of the
            // new month, so stepping up from day 31 of January lands on the last day of February.
            this.currentSelectedTime = this.currentSelectedTime.AddMonths(1);

            this.UpdateTimeDisplay();
        } // btnMonthUp_Click()

        private void btnMonthDown_Click(object sender, EventArgs e)
        {
            this.currentSelectedTime = this.currentSelectedTime.AddMonths(-1);

            this.UpdateTimeDisplay();
        } // btnMonthDown_Click()

        private void btnDayUp_Click(object sender, EventArgs e)
        {
            // AddDays rolls across month and year boundaries, so day up on the last day of a month
            // also advances the month shown.
            this.currentSelectedTime = this.currentSelectedTime.AddDays(1);

            this.UpdateTimeDisplay();
        } // btnDayUp_Click()

        private void btnDayDown_Click(object sender, EventArgs e)
        {
            this.currentSelectedTime = this.currentSelectedTime.AddDays(-1);

            this.UpdateTimeDisplay();
        } // btnDayDown_Click()

        private void btnYearDown_Click(object sender, EventArgs e)
        {
            // AddYears moves a February 29 to February 28 in a year that is not a leap year; going
            // past DateTime's supported range throws ArgumentOutOfRangeException.
            this.currentSelectedTime = this.currentSelectedTime.AddYears(-1);

            this.UpdateTimeDisplay();
        } // btnYearDown_Click()

        private void btnYearUp_Click(object sender, EventArgs e)
        {
            this.currentSelectedTime = this.currentSelectedTime.AddYears(1);

            this.UpdateTimeDisplay();
        } // btnYearUp_Click()

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The clock is read again here because the time part of currentSelectedTime is from
            // activation and has grown stale.
            DateTime currentTime = this.TimeService.CurrentTime;

            // Only commit the date part
            DateTime selectedTime = new DateTime(this.currentSelectedTime.Year, this.currentSelectedTime.Month, this.currentSelectedTime.Day,
                                                 currentTime.Hour, currentTime.Minute, currentTime.Second);

            // Example: if the user picked some date and the clock now reads 14:05:30, the value
            // sent is that date at 14:05:30 with zero milliseconds, since the constructor used
            // takes no millisecond argument.
            this.Presenter.SetTime(selectedTime);

            this.Presenter.RequestTimeSetupView();
        } // btnOK_Click()


        #endregion

        #region ViewBase Overrides
        //***********************************************************
        // ViewBase Overrides
        //***********************************************************

        public override void OnActivated()
        {
            base.OnActivated();

            // Each activation throws away any earlier unconfirmed choice and starts again from the
            // device's current date.
            this.currentSelectedTime = this.TimeService.CurrentTime;

            // Display the date
            this.UpdateTimeDisplay();
        }

        /// <summary>
        /// A hidden view ignores the timeout, so only the view on screen forwards it to the
        /// presenter.
        /// </summary>
        public override void OnScreenTimeout()
        {
            // If we're not visible, return
            if (this.Visible == false)
                return;

            Presenter.ScreenTimeout();
        }
        #endregion

        #region Helper Methods
        //***********************************************************
        // Helper Methods
        //***********************************************************

        // Refreshes all strings on the page
        protected override void RedrawStrings()
        {
           // Each caption is looked up by its string key, so the text follows whatever the string
           // service returns.
           this.btnCancel.CenterText = this.StringService.GetString("Cancel");
           this.btnOK.CenterText = this.StringService.GetString("OK");
           this.header.CenterText = this.StringService.GetString("DateSetup");
           this.lblMessage.CenterText = this.StringService.GetString("EnterCurrentDate");
           this.lblMonthText.CenterText = this.StringService.GetString("Month");
           this.lblDayText.CenterText = this.StringService.GetString("Day");
           this.lblYearText.CenterText = this.StringService.GetString("Year");
        } // RedrawStrings()

        /// <summary>
        /// Renders the selected date into the three cells as zero-padded two-digit fields.
        /// </summary>
        private void UpdateTimeDisplay()
        {
            DateTime time = this.currentSelectedTime;

            this.lblMonth.CenterText = time.ToString("MM");
            this.lblDay.CenterText = time.ToString("dd");
            // The "yy" format shows only the last two digits of the year, so two years a century
            // apart look the same here.
            this.lblYear.CenterText = time.ToString("yy");
        }

        /// <summary>
        /// Builds a new background bitmap from the device background image and fills in images for
        /// the captions that have none.
        /// </summary>
        private void UpdateBackground()
        {
            Bitmap bitmap = new Bitmap(this.BackgroundImage);

            using (Graphics gctx = Graphics.FromImage(bitmap))
            {
                ImageAttributes imageAttributes = new ImageAttributes();
                // Setting the same color as the low and high key makes pure magenta pixels
                // transparent when the background is drawn.
                imageAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

                // Draw the grey background
                Rectangle backgroundRectangle = new Rectangle(0, 0, PC600.Shell.Properties.Resources.Admin_DeviceBkgd.Width,
                                                                    PC600.Shell.Properties.Resources.Admin_DeviceBkgd.Height);

                // Draws the whole background resource, with magenta left out, onto the copy of the
                // current background at its top-left corner.
                gctx.DrawImage(PC600.Shell.Properties.Resources.Admin_DeviceBkgd, backgroundRectangle,
                               0, 0, backgroundRectangle.Width,
                               backgroundRectangle.Height, GraphicsUnit.Pixel,
                               imageAttributes);
            }

            List <ImageButton> controlList = new List<ImageButton>();
            controlList.Add(this.header);
            controlList.Add(this.lblMessage);
            controlList.Add(this.lblDayText);
            controlList.Add(this.lblMonthText);
            controlList.Add(this.lblYearText);

            foreach (ImageButton button in controlList)
            {
                // Only controls without their own image get one, so cells that already carry an
                // image keep it.
                if (button.UpImage == null)
                {
                    Bitmap newImage = new Bitmap(button.Width, button.Height);

                    using (Graphics g = Graphics.FromImage(newImage))
                    {
                        // Copies the area of the background that lies under the control into a
                        // bitmap the size of the control, so the control draws on the same
                        // background as the screen around it.
                        g.DrawImage(PC600.Shell.Properties.Resources.Admin_DeviceBkgd, 0, 0,
                                    new Rectangle(button.Left, button.Top,
                                                    button.Width, button.Height),
                                    GraphicsUnit.Pixel);
                    }

                    button.UpImage = newImage;
                }
            }

            // The new bitmap takes the place of the background image only after all the captions
            // have been given their images.
            this.BackgroundImage = bitmap;
        }

        #endregion


    } // AdminDateSetView
}

/*
 * Lets an administrator pick a new time of day with up and down arrows for hour, minute and AM/PM,
 * and save it. On activation the selection is reset to the current time from the time service;
 * each arrow press shifts that DateTime by a fixed number of minutes and refreshes the display
 * cells. OK builds a time from today's date, the chosen hour and minute and the current second,
 * hands it to the presenter and returns to the time setup view, while Cancel returns without
 * saving. The hour cell follows the presenter's 12- or 24-hour clock type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using OpenNETCF.IoC;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Events;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Shell
{
    public partial class AdminClockSetView : ViewBaseAdmin
    {
        const int HEADER_MAX_CHARS = 27;

        #region Member Variables

        /// <summary>
        /// Time being edited; only its Hour and Minute reach the saved value, so any date change
        /// caused by stepping is dropped on OK.
        /// </summary>
        DateTime currentSelectedTime;
        Font timeFont, headerFont, buttonFont, largeFont;
        ListScroller buttonScroller;

        #endregion

        #region Properites

        IAdminMenuPresenter Presenter { get; set; }
        IGraphicsConfiguration GraphicsConfiguration { get; set; }

        #endregion

        #region Constructor

        [InjectionConstructor]
        public AdminClockSetView([ServiceDependency]IAdminMenuPresenter presenter,
                                 [ServiceDependency]IStringService stringService,
                                 [ServiceDependency]IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;

            // Designer controls must exist before the strings, images and fonts below are applied
            // to them.
            InitializeComponent();

            this.RedrawStrings();

            this.btnHourUp.UpImage = this.btnMinUp.UpImage = this.btnAMPMUp.UpImage = Resources.ClockUpButtonUP;
            this.btnHourUp.DownImage = this.btnMinUp.DownImage = this.btnAMPMUp.DownImage = Resources.ClockUpButtonDWN;
            this.btnHourDown.UpImage = this.btnMinDown.UpImage = this.btnAMPMDown.UpImage = Resources.ClockDwnButtonUP;
            this.btnHourDown.DownImage = this.btnMinDown.DownImage = this.btnAMPMDown.DownImage = Resources.ClockDwnButtonDWN;


            this.btnCancel.UpImage = this.btnOK.UpImage = Resources.CancelOK_UP;
            this.btnCancel.DownImage = this.btnOK.DownImage = Resources.CancelOK_DWN;

            this.BackgroundImage = Resources.AdminClockSetBkgd;
            this.timeFont = GraphicsConfiguration.HugeTextFont;
            this.headerFont = GraphicsConfiguration.StandardTextFont;
            this.buttonFont = GraphicsConfiguration.ButtonTextFont;
            this.largeFont = GraphicsConfiguration.LargeTextFont;
            this.lblHour.Font = this.lblMin.Font = this.timeFont;
            this.lblAMPM.Font = GraphicsConfiguration.LargeTextFont;
            this.header.Font = GraphicsConfiguration.ButtonTextFont;
            this.lblMessage.Font = GraphicsConfiguration.StandardTextFont;
            this.btnCancel.Font = this.btnOK.Font = buttonFont;

            // The hour, minute, AM/PM, message and header cells are disabled so they take no input
            // and act only as displays.
            this.lblHour.Enabled = this.lblMin.Enabled = this.lblAMPM.Enabled = this.lblMessage.Enabled = header.Enabled = false;
            this.lblMin.UpImage = this.lblHour.UpImage = this.lblAMPM.UpImage = Resources.HrMinCell;
            this.header.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            this.btnCancel.UpTextColor = this.btnOK.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            this.btnCancel.DownTextColor = this.btnOK.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;
            this.lblHour.UpTextColor = this.lblMin.UpTextColor = this.lblAMPM.UpTextColor = Color.Lime; 

            this.lblMessage.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

            // All six arrows share one handler wired to MouseDown, so the step happens as soon as
            // an arrow is pressed; the handler tells them apart by sender.
            this.btnHourUp.MouseDown += new MouseEventHandler(TimeChangeButtonClick);
            this.btnHourDown.MouseDown += new MouseEventHandler(TimeChangeButtonClick);

            this.btnMinUp.MouseDown += new MouseEventHandler(TimeChangeButtonClick);
            this.btnMinDown.MouseDown += new MouseEventHandler(TimeChangeButtonClick);

            this.btnAMPMUp.MouseDown += new MouseEventHandler(TimeChangeButtonClick);
            this.btnAMPMDown.MouseDown += new MouseEventHandler(TimeChangeButtonClick);


            this.btnCancel.Click += (a, d) => Presenter.RequestTimeSetupView();
            this.btnOK.Click += new EventHandler(btnOK_Click);


            buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
            buttonScroller.Attach(new List<ImageButton>() { btnHourUp, btnHourDown, btnMinUp, btnMinDown });
        }

        /// <summary>
        /// Turns the pressed arrow into a signed minute step and applies it with
        /// DateTime.AddMinutes, so carries roll over: 10:59 plus one minute is 11:00, changing the
        /// hour too, and 09:15 plus the 720-minute AM/PM step is 21:15, turning AM into PM. A
        /// sender that matches no arrow leaves the step at 0 and only redraws.
        /// </summary>
        void TimeChangeButtonClick(object sender, EventArgs e)
        {
            int minutesIncrement = 0;

            if (sender == btnMinUp)
            {
                minutesIncrement = 1;
            }
            else if (sender == btnHourUp)
            {
                minutesIncrement = 60;
            }
            else if (sender == btnAMPMUp)
            {
                minutesIncrement = 60 * 12;
            }
            else if (sender == btnMinDown)
            {
                minutesIncrement = -1;
            }
            else if (sender == btnHourDown)
            {
                minutesIncrement = -60;
            }
            else if (sender == btnAMPMDown)
            {
                minutesIncrement = -60 * 12;
            }

            // Stepping past midnight also moves the date, e.g. 23:30 plus 60 minutes becomes 00:30
            // the next day, which does not matter because OK keeps only hour and minute.
            currentSelectedTime = currentSelectedTime.AddMinutes(minutesIncrement);
            UpdateTimeDisplay();
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            DateTime currentTime = TimeService.CurrentTime;
            // Example: if now is 14:07:42 and the selection shows 09:30, the new time is today at
            // 09:30:42; the seconds are kept as they are.
            DateTime newTime = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, currentSelectedTime.Hour, currentSelectedTime.Minute, currentTime.Second);
            this.Presenter.SetTime(newTime);
            // After saving, control returns to the time setup view, the same place Cancel leads.
            this.Presenter.RequestTimeSetupView();
        }

        #endregion

        #region Overrides

        public override void OnActivated()
        {
            base.OnActivated();
            // Each activation discards any earlier unsaved stepping and starts again from the
            // current time.
            currentSelectedTime = TimeService.CurrentTime;
            UpdateTimeDisplay();
        }

        public override void OnScreenTimeout()
        {
            // Only a visible view passes the timeout on to the presenter.
            if (!Visible)
            {
                return;
            }

            Presenter.ScreenTimeout();
        }

        protected override void RedrawStrings()
        {
            btnCancel.CenterText = StringService.GetString("Cancel");
            btnOK.CenterText = StringService.GetString("OK");
            header.CenterText = StringService.GetString("TimeSetup");
            lblMessage.CenterText = StringService.GetString("EnterCurrentTime");
        }

        private void UpdateTimeDisplay()
        {
            DateTime curTime = this.currentSelectedTime;
            // C24 shows hours 00 to 23 with "HH"; otherwise "hh" shows 01 to 12, so 21:05 appears
            // as "21" or "09". The minutes show "05", and "tt" fills the AM/PM cell in either
            // mode.
            if (Presenter.ClockType == ClockType.C24)
                this.lblHour.CenterText = curTime.ToString("HH");
            else
                this.lblHour.CenterText = curTime.ToString("hh");

            this.lblMin.CenterText = curTime.ToString("mm");
            this.lblAMPM.CenterText = curTime.ToString("tt");
        }


        void UpdateBackground()
        {
            Bitmap b = new Bitmap(this.BackgroundImage);
            using (Graphics graphic = Graphics.FromImage(b))
            {
                ImageAttributes imgAttrib = new ImageAttributes();
                imgAttrib.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                Rectangle destRect = new Rectangle(0, 0, Properties.Resources.AdminClockSetBkgd.Width, Properties.Resources.AdminClockSetBkgd.Height);
                graphic.DrawImage(Properties.Resources.AdminClockSetBkgd, destRect, 0, 0, destRect.Width, destRect.Height, GraphicsUnit.Pixel, imgAttrib);
            }
            this.BackgroundImage = b;


            if (header.UpImage == null)
            {
                Bitmap h = new Bitmap(header.Width, header.Height);
                using (Graphics graphic = Graphics.FromImage(h))
                {
                    graphic.DrawImage(Properties.Resources.AdminClockSetBkgd, 0, 0, new Rectangle(header.Left, header.Top, header.Width, header.Height), GraphicsUnit.Pixel);
                }
                header.UpImage = h;
            }

            if (lblMessage.UpImage == null)
            {
                Bitmap h = new Bitmap(lblMessage.Width, lblMessage.Height);
                using (Graphics graphic = Graphics.FromImage(h))
                {
                    graphic.DrawImage(Properties.Resources.AdminClockSetBkgd, 0, 0, new Rectangle(lblMessage.Left, lblMessage.Top, lblMessage.Width, lblMessage.Height), GraphicsUnit.Pixel);
                }
                lblMessage.UpImage = h;
            }

            if (lblAMPM.UpImage == null)
            {
                Bitmap h = new Bitmap(lblAMPM.Width, lblAMPM.Height);
                using (Graphics graphic = Graphics.FromImage(h))
                {
                    graphic.DrawImage(Properties.Resources.AdminClockSetBkgd, 0, 0, new Rectangle(lblAMPM.Left, lblAMPM.Top, lblAMPM.Width, lblAMPM.Height), GraphicsUnit.Pixel);
                }
                lblAMPM.UpImage = h;
            }


        }


        #endregion


    }
}

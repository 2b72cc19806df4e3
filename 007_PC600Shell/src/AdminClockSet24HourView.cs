/*
 * Lets an admin set the device clock's hour and minute with four arrow buttons, then commits them
 * through the presenter. OnActivated seeds the edited time from TimeService, each arrow press
 * shifts it and redraws the two digit cells, and OK combines the chosen hour and minute with
 * today's date and seconds before calling SetTime. Cancel and a tap on the view's own surface both
 * return to the time setup view without saving. The edited value lives only in currentSelectedTime
 * and is reseeded on every activation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using OpenNETCF.Windows.Forms;

using OpenNETCF.IoC;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;

namespace PC600.Shell
{
  public partial class AdminClockSet24HourView : ViewBaseAdmin
  {
    private const int HEADER_MAX_CHARS = 27;

    /// <summary>
    /// Only the Hour and Minute of this value matter. If the arrows roll the date over, the date
    /// part is discarded when OK builds the time to set.
    /// </summary>
    private DateTime currentSelectedTime;
    private Font timeFont, headerFont, buttonFont, largeFont;
    private ListScroller buttonScroller;

    /// <summary>
    /// Presenter, GraphicsConfiguration and StringService are assigned before InitializeComponent
    /// and RedrawStrings. RedrawStrings needs StringService, and the font and color setup below
    /// needs GraphicsConfiguration.
    /// </summary>
    [InjectionConstructor]
    public AdminClockSet24HourView([ServiceDependency] IAdminMenuPresenter presenter,
      [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
      : base(true)
    {
      Presenter = presenter;
      GraphicsConfiguration = configService.GetGraphicsConfiguration();
      StringService = stringService;
      InitializeComponent();

      RedrawStrings();
      btnHourUp.UpImage = btnMinUp.UpImage = PC600.Shell.Properties.Resources.ClockUpButtonUP;
      btnHourUp.DownImage = btnMinUp.DownImage = PC600.Shell.Properties.Resources.ClockUpButtonDWN;
      btnHourDown.UpImage = btnMinDown.UpImage = PC600.Shell.Properties.Resources.ClockDwnButtonUP;
      btnHourDown.DownImage = btnMinDown.DownImage = PC600.Shell.Properties.Resources.ClockDwnButtonDWN;
      btnCancel.UpImage = btnOK.UpImage = PC600.Shell.Properties.Resources.CancelOK_UP;
      btnCancel.DownImage = btnOK.DownImage = PC600.Shell.Properties.Resources.CancelOK_DWN;
      this.BackgroundImage = PC600.Shell.Properties.Resources.Admin_ClockSet24Bkgd;

      this.timeFont = GraphicsConfiguration.HugeTextFont;
      this.headerFont = GraphicsConfiguration.StandardTextFont;
      this.buttonFont = GraphicsConfiguration.ButtonTextFont;
      this.largeFont = GraphicsConfiguration.LargeTextFont;
      lblHour.Font = timeFont;
      lblMin.Font = timeFont;
      header.Font = GraphicsConfiguration.ButtonTextFont;
      lblMessage.Font = GraphicsConfiguration.StandardTextFont;
      this.btnCancel.Font = this.btnOK.Font = buttonFont;
      // These ImageButtons only show text (digits, header, prompt). They are disabled, while the
      // arrow, OK and Cancel buttons stay enabled.
      lblHour.Enabled = lblMessage.Enabled = lblMin.Enabled = header.Enabled = false; 
      lblMin.UpImage = lblHour.UpImage = PC600.Shell.Properties.Resources.HrMinCell;      
      header.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
      btnCancel.UpTextColor = btnOK.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
      btnCancel.DownTextColor = btnOK.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;
      lblHour.UpTextColor = lblMin.UpTextColor = Color.Lime;
      lblMessage.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

      // The arrows respond to MouseDown, not Click, so the time changes as soon as a button is
      // pressed.
      this.btnHourUp.MouseDown += new System.Windows.Forms.MouseEventHandler(btnHourUp_Click);
      this.btnHourDown.MouseDown += new System.Windows.Forms.MouseEventHandler(btnHourDown_Click);
      this.btnMinUp.MouseDown += new System.Windows.Forms.MouseEventHandler(btnMinUp_Click);
      this.btnMinDown.MouseDown += new System.Windows.Forms.MouseEventHandler(btnMinDown_Click);
      btnCancel.Click += (a, d) => { Presenter.RequestTimeSetupView(); };
      btnOK.Click += new EventHandler(btnOK_Click);
      // A tap on the view itself, outside any control, acts like Cancel.
      this.Click += (a, d) => { Presenter.RequestTimeSetupView(); }; 

      // The ListScroller comes from the root work item's item collection and is handed the four
      // arrow buttons.
      buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
      buttonScroller.Attach(new List<ImageButton> 
      { btnHourUp, btnHourDown, btnMinUp, btnMinDown });
    }

    private IAdminMenuPresenter Presenter { get; set; }
    private IGraphicsConfiguration GraphicsConfiguration { get; set; }

    private void btnMinUp_Click(object sender, EventArgs e)
    {
      // DateTime arithmetic carries into the hour, so 10:59 becomes 11:00, and 23:59 becomes 00:00
      // of the next day. Only the displayed hour and minute matter afterwards.
      currentSelectedTime = currentSelectedTime.AddMinutes(1);
      UpdateTimeDisplay();
    }

    private void btnMinDown_Click(object sender, EventArgs e)
    {
      currentSelectedTime = currentSelectedTime.AddMinutes(-1);
      UpdateTimeDisplay();
    }

    private void btnHourUp_Click(object sender, EventArgs e)
    {
      // Wraps past midnight the same way: 23:xx becomes 00:xx.
      currentSelectedTime = currentSelectedTime.AddHours(1);
      UpdateTimeDisplay();
    }

    private void btnHourDown_Click(object sender, EventArgs e)
    {
      currentSelectedTime = currentSelectedTime.AddHours(-1);
      UpdateTimeDisplay();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // set the time
      DateTime currentDateTime = TimeService.CurrentTime;
      // Date and seconds come from the live clock at the moment OK is pressed, not from the edited
      // value. For example, a live time of 10:20:45 with 14:05 selected sets 14:05:45 on the
      // current day.
      var newDateTime = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day,
        currentSelectedTime.Hour, currentSelectedTime.Minute, currentDateTime.Second);
      Presenter.SetTime(newDateTime);
      Presenter.RequestTimeSetupView();
    }

    public override void OnActivated()
    {
      base.OnActivated();
      // Reseeding on every activation drops any unconfirmed edits from an earlier visit.
      currentSelectedTime = TimeService.CurrentTime;
      UpdateTimeDisplay();
    }

    public override void OnScreenTimeout()
    {
      // Timeouts are ignored while the view is hidden, so only the visible view asks the presenter
      // to handle one.
      if (!Visible)
        return;
      Presenter.ScreenTimeout();
    }

    #region IView Implementation

    /// <summary>
    /// The keys are looked up through StringService, so the labels follow whatever language it
    /// currently serves.
    /// </summary>
    protected override void RedrawStrings()
    {
      this.btnCancel.CenterText = StringService.GetString("Cancel");
      this.btnOK.CenterText = StringService.GetString("OK");
      this.header.CenterText = StringService.GetString("TimeSetup");
      this.lblMessage.CenterText = StringService.GetString("EnterCurrentTime");
    }  
    #endregion

    private void UpdateTimeDisplay()
    {
      DateTime dispTime = currentSelectedTime;
      // In 12-hour mode the hour cell shows "hh" with no AM/PM marker, so 13:05 displays as 01 :
      // 05. The stored value still holds hour 13, and that is what OK sets.
      if (Presenter.ClockType == Infrastructure.Constants.ClockType.TwentyFourHour)
        lblHour.CenterText = dispTime.ToString("HH");
      else
        lblHour.CenterText = dispTime.ToString("hh");
      lblMin.CenterText = dispTime.ToString("mm");
    }

    private void UpdateBackground()
    {
      Bitmap backgroundBitmap = new Bitmap(this.BackgroundImage);
      using (Graphics graphics = Graphics.FromImage(backgroundBitmap))
      {
        ImageAttributes attributes = new ImageAttributes();
        attributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
        Rectangle rect = new Rectangle(0, 0, 
          PC600.Shell.Properties.Resources.Admin_ClockBkgd.Width,
          PC600.Shell.Properties.Resources.Admin_ClockBkgd.Height);
        graphics.DrawImage(PC600.Shell.Properties.Resources.Admin_ClockSet24Bkgd, rect,
        0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, attributes);
      }
      this.BackgroundImage = backgroundBitmap;
      if (header.UpImage == null)
      {
        Bitmap btnPicBitmap = new Bitmap(header.Width, header.Height);
        using (Graphics graphics = Graphics.FromImage(btnPicBitmap))
        {
          graphics.DrawImage(PC600.Shell.Properties.Resources.Admin_ClockSet24Bkgd,
          0, 0, new Rectangle(header.Left, header.Top, header.Width, header.Height), GraphicsUnit.Pixel);
        }
        header.UpImage = btnPicBitmap;
      }
      if (lblMessage.UpImage == null)
      {
        Bitmap btnPicBitmap = new Bitmap(lblMessage.Width, lblMessage.Height);
        using (Graphics graphics = Graphics.FromImage(btnPicBitmap))
        {
          graphics.DrawImage(PC600.Shell.Properties.Resources.Admin_ClockSet24Bkgd,
          0, 0, new Rectangle(lblMessage.Left, lblMessage.Top, lblMessage.Width, lblMessage.Height), GraphicsUnit.Pixel);
        }
        lblMessage.UpImage = btnPicBitmap;
      }
    }

    #region Dispose

    /// <summary>
    /// The designer leaves components null, so normally only the base class disposes anything here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion;
  }
}

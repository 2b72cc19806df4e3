/*
 * Shows a confirmation screen after an amount is entered: it draws the presenter's tip amount, a
 * localized acceptance line and the active employee's name onto a copy of the view's background
 * image. The drawing is redone when the view is activated, and when the active employee changes
 * while the view is visible. Three paths lead to Presenter.ScreenTimeout(true): a one-shot timer
 * started in OnActivated, a click on the view, and the base class's screen-timeout call. Mouse
 * presses also publish RequestScreenClick. SystemInfoChanged events keep the number of decimals
 * shown in line with the configuration.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using OpenNETCF;
using OpenNETCF.Extensions;
using OpenNETCF.IoC;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell
{
  public class EmployeeAmountEntryConfirmView : ViewBase
  {
    /// <summary>
    /// Vertical layout in pixels: 95 is the gap from the top of the image to the amount line, and
    /// 15 separates each of the two lines below it.
    /// </summary>
    private const int Y_PADDING_FIRST_GAP = 95;
    private const int Y_PADDING_SECOND_THIRD_GAP = 15;
    private const int Y_PADDING_CENTER_LINE = 5;
    /// <summary>
    /// Character budget for the whole "for user" line; the name gets whatever the surrounding text
    /// leaves.
    /// </summary>
    private const int HEADER_MAX_CHARS = 27;

    [InjectionConstructor]
    public EmployeeAmountEntryConfirmView([ServiceDependency] IActiveEmployeePresenter presenter,
                                [ServiceDependency] IStringService stringService,
                                [ServiceDependency] IConfigurationService configService) : base(true)
    {
      Presenter = presenter;
      StringService = stringService;
      ConfigService = configService;
      GraphicsConfiguration = configService.GetGraphicsConfiguration();
      UpdateAmountFormat(configService.GetCurrentConfiguration().AmountDecimals);

      InitializeComponent();

      // Single-shot idle timer: the Tick handler disables it after firing, and OnActivated arms it
      // again.
      m_tmrTimeout = new Timer();
      m_tmrTimeout.Tick += (a, d) =>
      {
        // A tick can arrive after the view has been disposed or hidden, so the presenter is told
        // only while the view is still showing.
        if ((!IsDisposed) && Visible)
        {
          Presenter.ScreenTimeout(true);
        }
        m_tmrTimeout.Enabled = false;
      };
      Click += (a, d) => Presenter.ScreenTimeout(true);
    }

    private IActiveEmployeePresenter Presenter { get; set; }
    private IGraphicsConfiguration GraphicsConfiguration { get; set; }
    private IConfigurationService ConfigService { get; set; }
    private string AmountFormat { get; set; }

    [EventPublication("event:RequestScreenClick")]
    public event EventHandler RequestScreenClick;
    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      // throttle control to request global signals to simulate a screen click event so that other screens
      // know there was user activity on a modal dialog.
      if (RequestScreenClick != null)
        RequestScreenClick(this, null);
      base.OnMouseDown(e);
    }

    public override void OnScreenTimeout()
    {
      if (!Visible) return;
      Presenter.ScreenTimeout(true);
    }

    [EventSubscription("event:ActiveEmployeeChanged", ThreadOption.UserInterface)]
    public void ActiveEmployeeChangedHandler(object sender, GenericEventArgs<IEmployee> employee)
    {
      // Events may be raised off the UI thread, so the call is posted to the UI thread and this
      // pass returns, which keeps the drawing below on that thread.
      if ( InvokeRequired )
      {
        BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(ActiveEmployeeChangedHandler), new object[] { sender, employee });
        return;
      }
      // The employee passed in is not used; UpdateInfo redraws from
      // Presenter.ActiveEmployeeSimple.
      if (Visible)
      {
        UpdateInfo(employee.Value);
      }
    }

    private void UpdateAmountFormat(int places)
    {
      // Selects the composite format for the tip amount: 0 decimals prints the value as it is, 1
      // gives "{0:#.0}", and 2 or any other count gives "{0:#.00}", so 12.5 at two places prints
      // as "12.50".
      switch (places)
      {
        case 0:
          AmountFormat = "{0}";
          break;
        case 1:
          AmountFormat = "{0:#.0}";
          break;
        case 2:
        default:
          AmountFormat = "{0:#.00}";
          break;
      }
    }

    [EventSubscription("event:SystemInfoChanged", ThreadOption.UserInterface)]
    public void OnSystemInfoChanged(object sender, GenericEventArgs<ISystemInfo> sysInfo)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new EventHandler<GenericEventArgs<ISystemInfo>>(OnSystemInfoChanged), new object[] { sender, sysInfo });
        return;
      }

      UpdateAmountFormat(sysInfo.Value.AmountDecimals);
    }

    public override void OnActivated()
    {
      base.OnActivated();
      // update the form in case we got picked by the team password entered event
      UpdateInfo(Presenter.ActiveEmployeeSimple);

      int timeout = ConfigService.GetCurrentConfiguration().IdleMessageTimeout;
      // Disabling the timer before setting Interval and enabling it again restarts the countdown
      // from the full period on every activation; the configured value is taken as milliseconds,
      // the unit of Timer.Interval.
      m_tmrTimeout.Enabled = false;
      m_tmrTimeout.Interval = timeout;
      m_tmrTimeout.Enabled = true;
    }
    private void UpdateInfo(IEmployee employee)
    {
      UpdateBackground();
    }

    private void UpdateBackground()
    {
      // Draws on a copy of the current background so that the result replaces BackgroundImage in
      // one step at the end.
      Bitmap background = new Bitmap(BackgroundImage);
      using (Brush brush = new SolidBrush(GraphicsConfiguration.SystemTextColorDark))
      {
        using (Graphics g = Graphics.FromImage(background))
        {
          ImageAttributes imgAttrib = new ImageAttributes();
          // Pure magenta pixels in the overlay image are treated as transparent when it is drawn.
          imgAttrib.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

          SizeF sizeF;
          int y = 0;

          Rectangle destRectangle = new Rectangle(0, 0, Resources.ClockedIN_bkgd.Width, Resources.ClockedIN_bkgd.Height);
          g.DrawImage(Resources.ClockedIN_bkgd,
                      destRectangle,
                      0, 0, destRectangle.Width, destRectangle.Height,
                      GraphicsUnit.Pixel, imgAttrib);

          // With no active employee, only the base image is drawn.
          if (Presenter.ActiveEmployeeSimple != null)
          {
            string tipString = string.Format(AmountFormat, Presenter.TipAmount);
            sizeF = g.MeasureString(tipString, GraphicsConfiguration.VeryLargeTextFont);
            y += Y_PADDING_FIRST_GAP;
            // Each line is centred horizontally with x = (image width - text width) / 2; y then
            // moves down by the text height, and the gap is added before the next line.
            g.DrawString(tipString, GraphicsConfiguration.VeryLargeTextFont, brush, (destRectangle.Width - sizeF.Width) / 2, y);
            y += (int)sizeF.Height;

            string acceptString = StringService.GetString("AmountAccepted");
            sizeF = g.MeasureString(acceptString, GraphicsConfiguration.LargeTextFont);
            y += Y_PADDING_SECOND_THIRD_GAP;
            g.DrawString(acceptString, GraphicsConfiguration.LargeTextFont, brush, (destRectangle.Width - sizeF.Width) / 2, y);
            y += (int)sizeF.Height;

            // prefix "for user"
            string forUserString = StringService.GetString("ForUser");
            // The name limit is 27 minus the "for user" format length plus 2, so a 12-character
            // format string leaves 27 - 10 = 17 characters for FormatEmployeeOut.
            string employeeString = string.Format(forUserString, StringService.FormatEmployeeOut(Presenter.ActiveEmployeeSimple.FirstName, '\0',
                Presenter.ActiveEmployeeSimple.LastName, HEADER_MAX_CHARS - (forUserString.Length - 2)));
            sizeF = g.MeasureString(employeeString, GraphicsConfiguration.StandardTextFont);
            y += Y_PADDING_SECOND_THIRD_GAP;
            g.DrawString(employeeString, GraphicsConfiguration.StandardTextFont, brush, (destRectangle.Width - sizeF.Width) / 2, y);
            y += (int)sizeF.Height;
          }
        }
      }

      BackgroundImage = background;
    }

    #region Windows Forms

    private System.Windows.Forms.Timer m_tmrTimeout;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // EmployeeAmountEntryConfirmView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.Name = "UserConfirmationView";
      this.Size = new System.Drawing.Size(240, 262);
      this.ResumeLayout(false);

    }

    #endregion

    #endregion

    private System.ComponentModel.IContainer components = null;
  }
}

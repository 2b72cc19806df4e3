/*
 * Shows company name, device ID, used storage, free memory and application version, with a button
 * that asks the presenter to check for software updates. On each activation the labels first get
 * an "Unknown" placeholder. A background thread then reads the real values from the presenter and
 * sends each one to its label on the UI thread through SafeUpdateControlText. The constructor
 * composes the background once and gives each info label a matching crop of the background image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

using OpenNETCF.IoC;
using OpenNETCF.Windows.Forms;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;

namespace PC600.Shell
{
  public partial class AdminDeviceInfoView : ViewBaseAdmin
  {
    /// <summary>
    /// Keeps the first background seen, so a repeated UpdateBackground composes onto the original
    /// rather than onto its own earlier output.
    /// </summary>
    private Image m_originalBackground = null;
    /// <summary>
    /// Character limit passed to FormatTextOut for the company name line only.
    /// </summary>
    private int MAX_CHARS = 25;

    [InjectionConstructor]
    public AdminDeviceInfoView([ServiceDependency] IAdminMenuPresenter presenter,
      [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
      : base(true)
    {
      Presenter = presenter;
      GraphicsConfiguration = configService.GetGraphicsConfiguration();
      StringService = stringService;
      InitializeComponent();
      
      RedrawStrings();
      UpdateBackground(); 
      btnBack.UpImage = PC600.Shell.Properties.Resources.BackButtonUP;
      btnBack.DownImage = PC600.Shell.Properties.Resources.BackButtonDWN;
      btnUpdateCheck.UpImage = PC600.Shell.Properties.Resources.A_Update_ButtonUP;
      btnUpdateCheck.DownImage = PC600.Shell.Properties.Resources.A_Update_ButtonDWN;
      btnUpdateCheck.Font = GraphicsConfiguration.ButtonTextFont;
      btnBack.Click += (a, d) => { Presenter.RequestAdminHome(); };
      btnUpdateCheck.Click += (a, d) => { Presenter.CheckForSoftwareUpdates(); }; 
        
      // Every label here is a disabled ImageButton used purely for display.
      lblCompanyName.Font = lblDeviceID.Font = lblUsedSpace.Font = lblMemoryLoad.Font = this.lblAppVersion.Font = GraphicsConfiguration.StandardTextFont;
      lblHeader.Font = GraphicsConfiguration.ButtonTextFont;

      lblHeader.UpTextColor = lblCompanyName.UpTextColor = lblDeviceID.UpTextColor =
        lblUsedSpace.UpTextColor = lblMemoryLoad.UpTextColor = lblAppVersion.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
      lblHeader.Enabled = lblCompanyName.Enabled = lblDeviceID.Enabled = lblUsedSpace.Enabled = lblMemoryLoad.Enabled = lblAppVersion.Enabled = lblHeader.Enabled = false;
    }

    private IAdminMenuPresenter Presenter { get; set; }
    private IGraphicsConfiguration GraphicsConfiguration { get; set; }

    public override void OnActivated()
    {
      base.OnActivated();
      UpdateInfo();
    }

    public override void OnScreenTimeout()
    {
      if (!Visible)
        return;
      Presenter.ScreenTimeout();
    }

    private void UpdateBackground()
    {
      if (m_originalBackground == null)
      {
        m_originalBackground = this.BackgroundImage;
      }

      Bitmap backgroundBitmap = new Bitmap(m_originalBackground);
      using (SolidBrush brush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
      {
        using (Graphics graphics = Graphics.FromImage(backgroundBitmap))
        {
          ImageAttributes attributes = new ImageAttributes();
          // Giving the same low and high color key makes pure magenta (255,0,255) pixels of the
          // overlay transparent when drawn.
          attributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
          Rectangle rect = new Rectangle(0, 0, 
            PC600.Shell.Properties.Resources.Admin_DeviceBkgd2.Width,
            PC600.Shell.Properties.Resources.Admin_DeviceBkgd2.Height);

          graphics.DrawImage(PC600.Shell.Properties.Resources.Admin_DeviceBkgd2, rect,0, 0, rect.Width, rect.Height,
             GraphicsUnit.Pixel, attributes);

        }
      }
      this.BackgroundImage = backgroundBitmap;
      List<ImageButton> lst = new List<ImageButton>()
      {
        lblCompanyName,lblDeviceID,lblUsedSpace,lblMemoryLoad,lblAppVersion
      };

      // Each label without an UpImage gets the region of Admin_DeviceBkgd under its own bounds.
      // For example, lblDeviceID at (9,110), sized 218x20, receives the 218x20 crop starting at
      // (9,110). lblHeader is not in this list.
      foreach ( ImageButton ctrl in lst )
      {
        if (ctrl.UpImage != null)
          continue;
        Bitmap btnPicBitmap = new Bitmap(ctrl.Width, ctrl.Height);
        using (Graphics graphics = Graphics.FromImage(btnPicBitmap))
        {
          graphics.DrawImage(PC600.Shell.Properties.Resources.Admin_DeviceBkgd,
            0, 0, new Rectangle(ctrl.Left, ctrl.Top, ctrl.Width, ctrl.Height), GraphicsUnit.Pixel);
        }
        ctrl.UpImage = btnPicBitmap;
      }      
    }

    private void UpdateInfo()
    {
      string unknownVal = StringService.GetString("Unknown");
      
      // Placeholders go in synchronously, so the screen never shows stale values from a previous
      // visit while the worker runs.
      lblCompanyName.CenterText = StringService.FormatTextOut(string.Format(StringService.GetString("CompanyName"), unknownVal),MAX_CHARS);
      lblDeviceID.CenterText = string.Format(StringService.GetString("DeviceID"), unknownVal);
      lblUsedSpace.CenterText = string.Format(StringService.GetString("UsedStorage"), unknownVal);
      lblMemoryLoad.CenterText = string.Format(StringService.GetString("MemoryLoad"),unknownVal);

      GetInfoFields(); 
    }

    private void SafeUpdateControlText(ImageButton target, string text)
    {
      try
      {
        // Off the UI thread, the call re-posts itself with BeginInvoke and returns at once. The
        // second pass, on the UI thread, does the actual assignment.
        if (this.InvokeRequired)
        {
          EventHandler handler = (o, a) => {SafeUpdateControlText(target, text);};
          this.BeginInvoke(handler);
          return;
        }
        // The version label is right-aligned, so it uses RightText. Every other label uses
        // CenterText.
        if (target == this.lblAppVersion)
        {
          target.RightText = text;
          return;
        }
        target.CenterText = text;
      }
      catch(ObjectDisposedException)
      {
      }
    }

    private void GetInfoFields()
    {
      // Each presenter property is read on this worker, so slow queries don't block the UI. Labels
      // fill in one by one, in the order written below. Each activation starts a new thread.
      Thread infoThread = 
      new Thread(new ThreadStart(() =>
        {
          SafeUpdateControlText(lblDeviceID, 
            string.Format(StringService.GetString("DeviceID"), Presenter.DeviceID));

          SafeUpdateControlText(lblUsedSpace, 
            string.Format(StringService.GetString("UsedStorage"), Presenter.UsedStorageSpace));

          SafeUpdateControlText(lblMemoryLoad, 
            string.Format(StringService.GetString("MemoryLoad"), Presenter.FreeRAMPercent));

          SafeUpdateControlText(lblCompanyName, StringService.FormatTextOut(
          string.Format(StringService.GetString("CompanyName"), Presenter.CompanyName),MAX_CHARS));

          SafeUpdateControlText(lblAppVersion, Presenter.PC600Version);

        }));
      // A background thread won't keep the process alive if the app exits mid-query.
      infoThread.IsBackground = true;
      infoThread.Start();
    }

    #region IView Implementation
    protected override void RedrawStrings()
    {
      this.lblHeader.CenterText = StringService.GetString("DeviceInformation");
      btnUpdateCheck.CenterText = StringService.GetString("CheckForUpdates");

      // Base strings are refreshed after this view's own header and button text.
      base.RedrawStrings();
    }
    #endregion

    #region Dispose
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

/*
 * Shows an admin screen for the device clock: the current date, time and time zone, plus buttons
 * that toggle automatic daylight saving and the 12/24-hour format or ask the presenter to open the
 * time, date or time-zone editors. The constructor takes the injected presenter, string and
 * configuration services, builds the controls and paints a composite background once. Each
 * activation and each toggle calls UpdateInfo, which rereads the presenter's state into label text
 * and toggle images, so the view keeps no copy of the settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.Presenters;
using OpenNETCF.IoC;

namespace PC600.Shell
{
	public partial class AdminTimeSetupView : ViewBaseAdmin
	{
		/// <summary>
		/// Line width passed to MakeMultiLine when wrapping the daylight-saving and format captions
		/// painted beside their toggles.
		/// </summary>
		private const int MAX_CHAR_LEN = 15;
		/// <summary>
		/// Pixel gap between a toggle's right edge and its painted caption.
		/// </summary>
		private const int LBL_MARGIN   = 6;

		[InjectionConstructor]
		public AdminTimeSetupView
		(
			[ServiceDependency]IAdminMenuPresenter presenter,
			[ServiceDependency]IStringService stringService,
            [ServiceDependency]IConfigurationService configService
		)
			: base(true)
		{
			Presenter = presenter;
			GraphicsConfiguration = configService.GetGraphicsConfiguration();
		    StringService = stringService;

			// The services are assigned first because RedrawStrings and UpdateBackground use them,
			// and InitializeComponent must run before both because they read control bounds and
			// set control text.
			InitializeComponent();
			RedrawStrings();
			UpdateBackground();

			btnBack.UpImage              = Properties.Resources.BackButtonUP;
			btnBack.DownImage            = Properties.Resources.BackButtonDWN;
			btnBack.Click               += (a, d) => this.Presenter.RequestAdminHome();

			btnChangeTime.UpImage = btnChangeDate.UpImage = btnTimeZone.UpImage = Properties.Resources.Admin_ClockButtonUP;
			btnChangeTime.DownImage = btnChangeDate.DownImage = btnTimeZone.DownImage = Properties.Resources.Admin_ClockButtonDWN;
			btnChangeTime.Font      = btnChangeDate.Font = btnTimeZone.Font = GraphicsConfiguration.ButtonTextFont;
			lblTime.Font = lblDate.Font = lblTZ.Font = lblDate.Font = GraphicsConfiguration.StandardTextFont;
			lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
			btnChangeTime.UpTextColor = btnChangeDate.UpTextColor = btnTimeZone.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
			btnChangeTime.DownTextColor = btnChangeDate.DownTextColor = btnTimeZone.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;
			lblHeader.UpTextColor = lblTime.UpTextColor = lblDate.UpTextColor = lblTZ.UpTextColor = lblHeader.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
			// Disabled controls take no taps, so these ImageButtons act only as text displays.
			lblHeader.Enabled = lblTime.Enabled = lblDate.Enabled = lblTZ.Enabled = lblHeader.Enabled = false;
			btnChangeTime.Enabled = false;
			btnChangeDate.Enabled = false;
			btnChangeTime.Click += new System.EventHandler(this.btnChangeTime_Click);
			btnChangeDate.Click += new System.EventHandler(this.btnChangeDate_Click);
			btnDST.Click        += new System.EventHandler(this.btnDST_Click);
			btnFormat.Click     += new System.EventHandler(this.btnFormat_Click);
			btnTimeZone.Click   += new System.EventHandler(this.btnTimeZone_Click);
		}

		private IAdminMenuPresenter Presenter { get; set; }
		private IGraphicsConfiguration GraphicsConfiguration { get; set; }

		private string employeeName = string.Empty;

		public override void OnActivated()
		{
			base.OnActivated();

			// Refreshing on every activation shows values that were changed in the sub-views the
			// presenter opened.
			UpdateInfo();
		}

		public override void OnScreenTimeout()
		{
			// A hidden view ignores the timeout, so only the screen on display reports it to the
			// presenter.
			if(this.Visible == false)
				return;

			this.Presenter.ScreenTimeout();
		}

		/// <summary>
		/// Holds the first BackgroundImage, so a later call draws onto a fresh copy of it rather
		/// than onto an already painted composite.
		/// </summary>
		private Image m_originalBackground;
		private void UpdateBackground()
		{

			if(this.m_originalBackground == null)
				this.m_originalBackground = this.BackgroundImage;

			Bitmap b = new Bitmap(this.m_originalBackground);

			using (Brush br = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
			{
				using (Graphics bg = Graphics.FromImage(b))
				{
					Rectangle r = new Rectangle(0, 0, Properties.Resources.Admin_Home_Bkgd.Width, Properties.Resources.Admin_Home_Bkgd.Height);
					bg.DrawImage(Properties.Resources.Admin_Home_Bkgd, r, 0, 0, r.Width, r.Height, GraphicsUnit.Pixel, GraphicsConfiguration.Transparency);

					var controls = new List<ImageButton> {lblHeader, lblDate, lblTime, lblTZ};
					foreach (ImageButton c in controls)
					{
						// A label with no image gets a crop of the overlay taken at its own
						// position; for example, lblTime at (127,100), size 100x20, copies overlay
						// pixels x 127–226 and y 100–119, so it blends into the background.
						if(c.UpImage == null)
						{
							Bitmap lblBmp = new Bitmap(c.Width, c.Height);
							using (Graphics lbl = Graphics.FromImage(lblBmp))
								lbl.DrawImage(Properties.Resources.Admin_Home_Bkgd, 0, 0, new Rectangle(c.Left, c.Top, c.Width, c.Height), GraphicsUnit.Pixel);

							c.UpImage = lblBmp;
						}
					}

					// Draw button 1 desc
					string alertMasking = StringService.MakeMultiLine(StringService.GetString("DaylightSavingTime"), MAX_CHAR_LEN);
					SizeF S = bg.MeasureString(alertMasking, GraphicsConfiguration.SmallTextFont);
					int x = btnDST.Right + LBL_MARGIN;
					// Centres the caption vertically on the toggle: btnDST spans top 185 and
					// height 35, so a 27-pixel-high caption gives y = 185 + (35 − 27) / 2 = 189,
					// and x = 121 + 6 = 127.
					int y = btnDST.Top + (btnDST.Height - (int)S.Height) / 2;
					bg.DrawString(alertMasking, GraphicsConfiguration.SmallTextFont, br, x, y);

					string alertRejectionStr = StringService.MakeMultiLine(StringService.GetString("TimeDisplayFormat"), MAX_CHAR_LEN);
					SizeF S2 = bg.MeasureString(alertRejectionStr, GraphicsConfiguration.SmallTextFont);
					x = btnFormat.Right + LBL_MARGIN;
					y = btnFormat.Top + (btnFormat.Height - (int)S2.Height) / 2;
					bg.DrawString(alertRejectionStr, GraphicsConfiguration.SmallTextFont, br, x, y);

					// Assigned only after all drawing is done, so the view never shows a
					// half-painted image.
					BackgroundImage = b;
				}
			}
		}

		private void btnTimeZone_Click(object sender, EventArgs e)
		{
			Presenter.RequestTimeZonePickerView();
		}

		private void btnFormat_Click(object sender, EventArgs e)
		{
			// Any value other than FormatMilitary switches to FormatMilitary, so the toggle always
			// lands on one of the two formats.
			if(Presenter.ClockType == ClockType.FormatMilitary)
				Presenter.ClockType = ClockType.FormatAmPm;
			else
				Presenter.ClockType = ClockType.FormatMilitary;

			UpdateInfo();
		}

		private void btnDST_Click(object sender, EventArgs e)
		{
			// The presenter holds the flag; UpdateInfo then swaps the toggle image to match it.
			Presenter.AutoDST = !Presenter.AutoDST;

			UpdateInfo();
		}


		private void btnChangeTime_Click(object sender, EventArgs e)
		{
			Presenter.RequestAdminClockSetView();
		}
		private void btnChangeDate_Click(object sender, EventArgs e)
		{
			Presenter.RequestAdminDateSetView();
		}


		private void UpdateInfo()
		{
			// The time text follows the presenter's current clock type, so the format toggle
			// changes this label at once.
			lblTime.LeftText = Presenter.GetCurrentTime(Presenter.ClockType);
			lblTZ.LeftText = Presenter.GetTimeZoneDisplay();
			lblDate.LeftText = Presenter.CurrentTime.GetDateShort(StringService.GetCurrentCulture());

			// Up and down images are the same, so the toggle shows its state rather than press
			// feedback.
			btnDST.UpImage = btnDST.DownImage = Presenter.AutoDST ? Properties.Resources.Admin_ClockOn : Properties.Resources.Admin_ClockOff;

			btnFormat.UpImage = btnFormat.DownImage = (Presenter.ClockType == ClockType.FormatAmPm) ? Properties.Resources.Admin_Clock12HR : Properties.Resources.Admin_Clock24HR;
		}

		/// <summary>
		/// Only the button and header captions are set here; the daylight-saving and format
		/// captions live in the painted background and change only when UpdateBackground runs
		/// again.
		/// </summary>
		protected override void RedrawStrings()
		{
			btnChangeTime.CenterText = StringService.GetString("Time");
			btnChangeDate.CenterText = StringService.GetString("Date");
			btnTimeZone.CenterText = StringService.GetString("TimeZone");
			lblHeader.CenterText = StringService.GetString("DateSetup");

			// call the base class now
			base.RedrawStrings();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private IContainer components;

		/// <summary>
		/// Lays out a 240x320 surface in DPI auto-scale mode; every control, labels included, is an
		/// ImageButton.
		/// </summary>
		private void InitializeComponent()
		{
                        this.btnBack = new PC600.Shell.ImageButton();
                        this.btnChangeTime = new PC600.Shell.ImageButton();
                        this.btnTimeZone = new PC600.Shell.ImageButton();
                        this.btnDST = new PC600.Shell.ImageButton();
                        this.btnFormat = new PC600.Shell.ImageButton();
                        this.lblTime = new PC600.Shell.ImageButton();
                        this.lblTZ = new PC600.Shell.ImageButton();
                        this.lblHeader = new PC600.Shell.ImageButton();
                        this.btnChangeDate = new PC600.Shell.ImageButton();
                        this.lblDate = new PC600.Shell.ImageButton();
                        this.SuspendLayout();
                        this.btnBack.Location = new System.Drawing.Point(9, 276);
                        this.btnBack.Name = "btnBack";
                        this.btnBack.Size = new System.Drawing.Size(76, 35);
                        this.btnBack.TabIndex = 14;
                        this.btnChangeTime.Location = new System.Drawing.Point(27, 93);
                        this.btnChangeTime.Name = "btnChangeTime";
                        this.btnChangeTime.Size = new System.Drawing.Size(94, 35);
                        this.btnChangeTime.TabIndex = 15;
                        this.btnTimeZone.Location = new System.Drawing.Point(27, 139);
                        this.btnTimeZone.Name = "btnTimeZone";
                        this.btnTimeZone.Size = new System.Drawing.Size(94, 35);
                        this.btnTimeZone.TabIndex = 16;
                        this.btnDST.Location = new System.Drawing.Point(27, 185);
                        this.btnDST.Name = "btnDST";
                        this.btnDST.Size = new System.Drawing.Size(94, 35);
                        this.btnDST.TabIndex = 17;
                        this.btnFormat.Location = new System.Drawing.Point(27, 231);
                        this.btnFormat.Name = "btnFormat";
                        this.btnFormat.Size = new System.Drawing.Size(94, 35);
                        this.btnFormat.TabIndex = 18;
                        this.lblTime.Location = new System.Drawing.Point(127, 100);
                        this.lblTime.Name = "lblTime";
                        this.lblTime.Size = new System.Drawing.Size(100, 20);
                        this.lblTime.TabIndex = 5;
                        this.lblTZ.Location = new System.Drawing.Point(127, 146);
                        this.lblTZ.Name = "lblTZ";
                        this.lblTZ.Size = new System.Drawing.Size(100, 20);
                        this.lblTZ.TabIndex = 4;
                        this.lblHeader.Location = new System.Drawing.Point(9, 5);
                        this.lblHeader.Name = "lblHeader";
                        this.lblHeader.Size = new System.Drawing.Size(218, 20);
                        this.lblHeader.TabIndex = 1;
                        this.btnChangeDate.Location = new System.Drawing.Point(27, 47);
                        this.btnChangeDate.Name = "btnChangeDate";
                        this.btnChangeDate.Size = new System.Drawing.Size(94, 35);
                        this.btnChangeDate.TabIndex = 19;
                        this.lblDate.Location = new System.Drawing.Point(127, 55);
                        this.lblDate.Name = "lblDate";
                        this.lblDate.Size = new System.Drawing.Size(100, 20);
                        this.lblDate.TabIndex = 20;
                        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                        this.Controls.Add(this.lblDate);
                        this.Controls.Add(this.btnChangeDate);
                        this.Controls.Add(this.lblHeader);
                        this.Controls.Add(this.lblTZ);
                        this.Controls.Add(this.lblTime);
                        this.Controls.Add(this.btnFormat);
                        this.Controls.Add(this.btnDST);
                        this.Controls.Add(this.btnTimeZone);
                        this.Controls.Add(this.btnChangeTime);
                        this.Controls.Add(this.btnBack);
                        this.Name = "AdminTimeSetupView";
                        this.Size = new System.Drawing.Size(240, 320);
                        this.ResumeLayout(false);
		}

		private ImageButton btnBack;
		private ImageButton btnChangeTime;
		private ImageButton btnTimeZone;
		private ImageButton btnDST;
		private ImageButton btnFormat;
		private ImageButton lblTime;
		private ImageButton lblTZ;
		private ImageButton lblHeader;
		private ImageButton btnChangeDate;
		private ImageButton lblDate;
	}
}

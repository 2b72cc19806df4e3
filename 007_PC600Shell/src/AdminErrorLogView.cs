/*
 * Shows one error-log entry at a time on an admin screen. Each activation fetches the entries from
 * the presenter and resets to the first one. The arrow buttons move an index through that array,
 * and every move calls DisplayError, which fills the level, time and detail labels. DisplayError
 * also shows an arrow only when there is an entry in its direction.
 */
using System;
using System.Collections.Generic;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using OpenNETCF.IoC;
using System.Drawing;
using System.Drawing.Imaging;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Shell {
	public partial class AdminErrorLogView : ViewBaseAdmin {
		/// <summary>
		/// Detail text is wrapped to rows of this width and at most MAX_DETAIL_ROWS rows are shown.
		/// </summary>
		const int MAX_DETAIL_CHARS = 36;
		const int MAX_DETAIL_ROWS = 5;
		const string ELLIPSIS = "...";

		[InjectionConstructor]
		public AdminErrorLogView([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
			: base(true) {
			this.Presenter = presenter;
			this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
			StringService = stringService;

			// Must run before RedrawStrings and UpdateBackground, which use the controls and their
			// bounds created here.
			InitializeComponent();

			RedrawStrings();
			UpdateBackground();

			btnPrevious.UpImage = Properties.Resources.LeftButton_UP;
			btnPrevious.DownImage = Properties.Resources.LeftButton_DWN;
			btnNext.UpImage = Properties.Resources.RightButton_UP;
			btnNext.DownImage = Properties.Resources.RightButton_DWN;
			btnPrevious.MouseDown += new System.Windows.Forms.MouseEventHandler(btnPrevious_Click);
			btnNext.MouseDown += new System.Windows.Forms.MouseEventHandler(btnNext_Click);
			btnBack.UpImage = Properties.Resources.BackButtonUP;
			btnBack.DownImage = Properties.Resources.BackButtonDWN;
			btnBack.Click += delegate (object a, EventArgs d) { Presenter.RequestAdminHome(); };
			lblLogLevel.Font = lblLogTimestamp.Font = GraphicsConfiguration.StandardTextFont;
			lblDetails.Font = GraphicsConfiguration.SmallTextFont;
			lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
			lblHeader.UpTextColor = lblLogLevel.UpTextColor = lblLogTimestamp.UpTextColor = lblDetails.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
			lblHeader.Enabled = lblLogLevel.Enabled = lblLogTimestamp.Enabled = lblDetails.Enabled = lblHeader.Enabled = false;

			this.buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
			buttonScroller.Attach(new List<ImageButton> { btnNext, btnPrevious });
		}

		IAdminMenuPresenter Presenter { get; set; }
		IGraphicsConfiguration GraphicsConfiguration { get; set; }

		public override void OnActivated() {
			base.OnActivated();
			UpdateInfo();
		}
		public override void OnScreenTimeout() {
			if (!this.Visible) {
				return;
			}
			Presenter.ScreenTimeout();
		}

		private Image m_originalBackground = null;
		/// <summary>
		/// Keeps the first background image so that repeated calls redraw from it rather than
		/// stacking overlays.
		/// </summary>
		void UpdateBackground() {
			if (m_originalBackground == null) {
				m_originalBackground = this.BackgroundImage;
			}
			Bitmap bitmap = new Bitmap(m_originalBackground);
			using (SolidBrush colorBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight)) {
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap)) {
					ImageAttributes icnAttr = new ImageAttributes();
					// Magenta pixels of the overlay are treated as transparent.
					icnAttr.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

					// The area drawn is sized by Admin_ClockBkgd although the image drawn is
					// Admin_DeviceBkgd.
					Rectangle icnRect = new Rectangle(0, 0, Properties.Resources.Admin_ClockBkgd.Width, Properties.Resources.Admin_ClockBkgd.Height);
					g.DrawImage(Properties.Resources.Admin_DeviceBkgd, icnRect, 0, 0, icnRect.Width, icnRect.Height, GraphicsUnit.Pixel, icnAttr);
				}
			}
			this.BackgroundImage = bitmap;

			// Labels without an up image get the matching region of Admin_DeviceBkgd, cut at their
			// own position, as background.
			foreach (ImageButton but in new List<ImageButton> { lblLogLevel, lblLogTimestamp, lblDetails }) {
				if (but.UpImage == null) {
					Bitmap upImg = new Bitmap(but.Width, but.Height);
					using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(upImg)) {
						g.DrawImage(Properties.Resources.Admin_DeviceBkgd, 0, 0, new Rectangle(but.Left, but.Top, but.Width, but.Height), GraphicsUnit.Pixel);
					}
					but.UpImage = upImg;
				}
			}
		}

		/// <summary>
		/// Moves toward index 0, stopping there; an empty list sets the index to -1, which
		/// DisplayError shows as "NoErrors".
		/// </summary>
		void btnNext_Click(object sender, EventArgs e) {
			if (m_errorList.Length == 0) {
				m_errorIndex = -1;
			} else {
				m_errorIndex--;
				if (m_errorIndex < 0)
					m_errorIndex = 0;
			}

			DisplayError();
		}
		/// <summary>
		/// Moves toward the last index, clamped to Length - 1.
		/// </summary>
		void btnPrevious_Click(object sender, EventArgs e) {
			if (m_errorList.Length == 0) {
				m_errorIndex = -1;
			} else {
				m_errorIndex++;
				if (m_errorIndex > (m_errorList.Length - 1))
					m_errorIndex = m_errorList.Length - 1;
			}

			DisplayError();
		}

		IEventLogItem[] m_errorList;
		int m_errorIndex;
		void UpdateInfo() {
			m_errorList = Presenter.GetErrors();
			// Each activation restarts at the entry at index 0 of the fetched array.
			m_errorIndex = 0;

			DisplayError();
		}
		void DisplayError() {
			// An index of -1, a null list or an out-of-range index all fall through to the
			// "NoErrors" text.
			if ((m_errorIndex >= 0) && (m_errorList != null) && (m_errorIndex < m_errorList.Length)) {
				IEventLogItem error = m_errorList[m_errorIndex];

				lblLogLevel.LeftText = StringService.GetString("LogZone") + ": " + error.EventType;
				lblLogTimestamp.LeftText = StringService.GetString("Time") + ": " + error.EventTime.ToString();

				string[] descArr = StringService.MakeMultiLine(error.EventDetail, MAX_DETAIL_CHARS).Split('\n');

				string desc = string.Empty;
				// At most five rows are taken, so longer text is cut off.
				for (int ix = 0; ix < descArr.Length && ix < MAX_DETAIL_ROWS; ix++) {
					// remove annoying carriage returns 
					string val = descArr[ix].Replace('\r', ' ');
					// The fifth row is padded to 36 characters, and its first 33 characters are
					// kept plus "...". For example, "abc" becomes "abc" plus 30 spaces and "...".
					// This happens whenever a fifth row exists, even if no text follows it.
					if (ix + 1 == MAX_DETAIL_ROWS) {
						// for the last row, add the ellipsis
						string padded = val.PadRight(MAX_DETAIL_CHARS);
						desc += padded.Substring(0, padded.Length - ELLIPSIS.Length) + ELLIPSIS;
					} else {
						desc += descArr[ix];
					}
				}
				lblDetails.LeftText = desc;

			} else {
				lblDetails.LeftText = StringService.GetString("NoErrors");
			}

			// Next shows only above index 0 and Previous only below the last index, so a single
			// entry hides both.
			btnNext.Visible = btnNext.Enabled = m_errorIndex > 0;
			btnPrevious.Visible = btnPrevious.Enabled = m_errorIndex < (m_errorList.Length - 1);
		}

		protected override void RedrawStrings() {
			lblHeader.CenterText = StringService.GetString("EventLogDetails");

			base.RedrawStrings();
		}

		ListScroller buttonScroller;
	}
}

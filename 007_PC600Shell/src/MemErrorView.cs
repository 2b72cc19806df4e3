/*
 * Full-screen error view that tells the user the device must restart and then soft-resets it. Each
 * activation plays the error sound, starts a ten-second timer that soft-resets the device, and
 * repaints the background with an error badge and two centred text blocks. A tap on the view, a
 * click on the hidden back button, or a screen timeout from the base view also soft-resets at
 * once.
 */
using System;
using System.Drawing;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using System.Windows.Forms;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure;
using System.Drawing.Imaging;
using PC600.Infrastructure.Constants;

namespace PC600.Shell
{
	public class MemErrorView : ViewBase
	{

        /// <summary>
        /// Vertical pixel position of the first text block; the second block is placed relative to
        /// it.
        /// </summary>
        const int NOTFOUNDTEXTTOP = 130;

		/// <summary>
		/// The base image for compositing; the drawing goes onto a new bitmap rather than onto this
		/// image.
		/// </summary>
		private Image m_originalBackground;
		private Timer m_tmrTimeout;
		private string m_stopErrorText;
		private bool notPunchAttempt;

		private System.ComponentModel.IContainer components = null;
		private ImageButton btnBack;


        private INotFoundPresenter Presenter { get; set; }

        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        private IConfigurationService ConfigService { get; set; }

        private IAdminMenuPresenter AdminPresenter { get; set; }

        /// <summary>
        /// base(true) makes the view full screen, hiding the header and giving the view the full
        /// 320-pixel height.
        /// </summary>
        [InjectionConstructor]
		public MemErrorView( [ServiceDependency] INotFoundPresenter presenter,
                             [ServiceDependency] IAdminMenuPresenter adminPresenter,
                             [ServiceDependency] IStringService stringService,
                             [ServiceDependency] IConfigurationService configService
							  )
			: base(true)
		{
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            ConfigService = configService;
            StringService = stringService;
            AdminPresenter = adminPresenter;

			InitializeComponent();

			m_tmrTimeout = new Timer();
			// The timer disables itself after firing, so the reset is requested once per
			// activation.
			m_tmrTimeout.Tick += new EventHandler( delegate( object a, EventArgs d ){ DeviceService.SoftReset(); m_tmrTimeout.Enabled = false; } );

			// The back button is hidden, yet its click handler still soft-resets.
			btnBack.Visible = false;
            btnBack.UpImage = PC600.Shell.Properties.Resources.BackButtonUP;
            btnBack.DownImage = PC600.Shell.Properties.Resources.BackButtonDWN;

			btnBack.Click += new EventHandler( delegate( object a, EventArgs d ) { DeviceService.SoftReset();  } );
			
			this.Click += new EventHandler( delegate( object a, EventArgs d ){ DeviceService.SoftReset(); } );

			RedrawStrings();
		}

		private void UpdateBackground()
		{
            

            // Captures the current background on the first pass after OnActivated clears this
            // field.
            if (m_originalBackground == null)
			{
				m_originalBackground = this.BackgroundImage;
			}

            // Drawing goes onto a copy, leaving the captured image as it was.
            Bitmap bmp = new Bitmap(m_originalBackground);
            Bitmap icon = Properties.Resources.S_Badge_ErrorBox;
            int notFoundY = NOTFOUNDTEXTTOP;

			using (Graphics g = Graphics.FromImage(bmp))
			{
				using (Brush b = new SolidBrush(GraphicsConfiguration.SystemTextColorDark))
				{
					// Draw exclamation circle on top and make background transparent.
                    ImageAttributes imageAttributes = new ImageAttributes();
                    // Pure magenta in the badge bitmap is treated as transparent; both ends of the
                    // key range are the same colour.
                    imageAttributes.SetColorKey(Color.FromArgb(0xFF, 0, 0xFF), Color.FromArgb(0xFF, 0, 0xFF));
					// Centres the badge horizontally, 20 pixels from the top. For example, on a
					// 240-wide view a 60-wide badge starts at x = 90.
					int x = (this.Width - icon.Width)/2;
					int y = 20;
                    Rectangle rc = new Rectangle(x, y, icon.Width, icon.Height);
                    g.DrawImage(icon, rc, 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel, imageAttributes);

					// Display error string.
					StringFormat sf = new StringFormat();
					sf.Alignment = StringAlignment.Center;
					SizeF size = g.MeasureString( m_stopErrorText, GraphicsConfiguration.StandardTextFont );
					// The text box is widened by 30 pixels and shifted 15 left so it stays
					// centred, and it gets 25 extra pixels of height. For example, on a 240-wide
					// view, 100-wide text gives x = 55 and width 130.
					Rectangle rect = new Rectangle((int)((Width- size.Width)/2.0)-15, notFoundY, (int)size.Width+30, (int)size.Height + 25);
					g.DrawString(m_stopErrorText, GraphicsConfiguration.ButtonTextFont, b, rect, sf );

					// Display extra information.
                    string st = string.Format("All of your data is{0}safe and secure.", Environment.NewLine);
					SizeF sz = g.MeasureString( st, GraphicsConfiguration.ButtonTextFont);
					// The second block starts 20 pixels below the point where the first text's
					// measured height ends.
					Rectangle r2 = new Rectangle((int)((Width - sz.Width)/2.0), 20+notFoundY+(int)size.Height, 
						                         (int)sz.Width, (int)sz.Height);
					g.DrawString(st, GraphicsConfiguration.StandardTextFont, b, r2, sf);
				}
			}
			
			// Assigning the composited bitmap makes PaintBackground draw it.
			this.BackgroundImage = bmp;
		}

		public override void OnActivated()
		{
			base.OnActivated();

            // Ten seconds before the automatic soft reset.
            int stopDisplayFor = 10000;

			m_stopErrorText = string.Format("This device{0}must restart.", Environment.NewLine);
			ShowHeader = false;
			
			m_originalBackground = null;

            Presenter.ErrorSound();

			// Disabling, changing the interval and re-enabling restarts the count from zero on
			// each activation.
			m_tmrTimeout.Enabled = false;
			m_tmrTimeout.Interval = stopDisplayFor;
			m_tmrTimeout.Enabled = true;
			UpdateBackground();
		}

        /// <summary>
        /// This view has been 'idle' for too long, reset.
        /// </summary>
        public override void OnScreenTimeout()
        {
            // Requests the device reset before the base timeout handling runs.
            DeviceService.SoftReset();
            base.OnScreenTimeout();

        }

		/// <summary>
		/// Cleans up resources.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region INITIALIZE COMPONENTS
		private void InitializeComponent()
		{
			this.btnBack = new ImageButton();
			this.SuspendLayout();
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(12, 275);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(76, 35);
			this.btnBack.TabIndex = 16;
			// 
			// MemErrorView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.btnBack);
			this.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.Name = "HostErrorView";
			this.Size = new System.Drawing.Size(240, 320);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

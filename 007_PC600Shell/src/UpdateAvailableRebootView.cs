/*
 * Admin screen telling the user an update needs a restart, with a button that starts the update
 * and a back button to the admin home. The constructor stores the injected presenter, string
 * service and graphics configuration before building the controls, because RedrawStrings and
 * UpdateBackground both read them. UpdateBackground renders the background and the wrapped message
 * into a bitmap, and crops a header image from the home background; button labels come from
 * RedrawStrings. Both button clicks and screen timeouts are forwarded to the presenter.
 */
using System;
using System.Windows.Forms;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using OpenNETCF.Windows.Forms;
using OpenNETCF.IoC.UI;
using OpenNETCF.IoC;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using PC600.Infrastructure.BusinessEntities;
using Microsoft.WindowsCE.Forms;
using PC600.Shell.Properties;
namespace PC600.Shell
{
    public partial class UpdateAvailableRebootView : ViewBaseAdmin
    {
        private const int MAX_CHARS = 40;
        
        private System.Drawing.Image m_originalBackground;
        private const int MESSAGE_Y_BUFFER = 15;
        private const int BUTTON_MARGIN = 10;
        private string employeeName = string.Empty;
        
        [InjectionConstructor]
        public UpdateAvailableRebootView([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
            : base( true )
        {
            // These three assignments must precede InitializeComponent's followers below, since
            // RedrawStrings and UpdateBackground use them.
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;
            
            InitializeComponent();
            RedrawStrings();
            // Needs the designer layout, because the message is placed relative to
            // btnDoRestart.Top and the header crop uses lblHeader's bounds.
            UpdateBackground();

            btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;
			btnBack.Click += new EventHandler((a,d)=>Presenter.RequestAdminHome());
            btnDoRestart.UpImage = Resources.ClockResetButtonUP;
            btnDoRestart.DownImage = Resources.ClockResetButtonDWN;
            btnDoRestart.Font = GraphicsConfiguration.ButtonTextFont;
            lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
            btnDoRestart.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            btnDoRestart.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;
            lblHeader.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

	        btnDoRestart.Click += new EventHandler((a, d) => Presenter.StartUpdateProcess());
        }
        
        private PC600.Infrastructure.Presenters.IAdminMenuPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        
        public override void OnScreenTimeout()
        {
            // A hidden view ignores the timeout so only the shown screen asks the presenter to
            // act.
            if (!Visible)
                return;

            Presenter.ScreenTimeout();
        }

        private void UpdateBackground()
        {
            // On the first call the current BackgroundImage is cached, so later calls redraw from
            // that untouched image instead of stacking text on text.
            var bmp = m_originalBackground;
            if (m_originalBackground == null)
            {
                m_originalBackground = BackgroundImage;
            }
            bmp = new Bitmap(m_originalBackground);

            using (Brush borderBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    using (ImageAttributes imgAttrib = new ImageAttributes())
                    {
                        //make mask color transparent
                        imgAttrib.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

                        //Draw the background image
                        Rectangle bkgdRect = new Rectangle(0, 0, Resources.Admin_ClockBkgd.Width, Resources.Admin_Home_Bkgd.Height);

                        // Composited with magenta keyed out, inside a rectangle whose width comes
                        // from the clock background and height from the home background.
                        var m_backgroundSourceImage = Resources.Admin_ClockResetBkgd;

                        g.DrawImage(m_backgroundSourceImage, 
                                    bkgdRect,
                                    0, 0,
                                    bkgdRect.Width,
                                    bkgdRect.Height,
                                    GraphicsUnit.Pixel,
                                    imgAttrib);

                        //Draw the screen text
                        var msg = StringService.MakeMultiLine(StringService.GetString("UpdateAvailableRestartRequired"), 27);
                        // Center alignment centers each line of the wrapped message inside
                        // bodyRect.
                        StringFormat fmt = new StringFormat();
                        fmt.Alignment = StringAlignment.Center;
                        SizeF s = g.MeasureString(msg, GraphicsConfiguration.StandardTextFont);
                        // Centered horizontally with its bottom 15 px above the restart button;
                        // e.g. width 240, text 180×40 and button top 112 give x = 30, y = 112 − 15
                        // − 40 = 57.
                        Rectangle bodyRect = new Rectangle((int)((this.Width - s.Width) / 2), btnDoRestart.Top - MESSAGE_Y_BUFFER - (int)s.Height, (int)s.Width, (int)s.Height);
                        g.DrawString(msg, GraphicsConfiguration.StandardTextFont, borderBrush, bodyRect, fmt);
                    }
                }
            }

            // The message lives only in this bitmap; RedrawStrings does not refresh it.
            BackgroundImage = bmp;

            //Set the header background image
            if (lblHeader.UpImage == null)
            {
                // Built once: a crop of the home background at the header's own position, so the
                // header appears to sit on the screen background.
                var btnBkgd = new Bitmap(lblHeader.Width, lblHeader.Height);
                using (var g = Graphics.FromImage(btnBkgd))
                {
                    g.DrawImage(Resources.Admin_Home_Bkgd, 0, 0, new Rectangle(lblHeader.Left, lblHeader.Top, lblHeader.Width, lblHeader.Height), GraphicsUnit.Pixel); 
                }

                lblHeader.UpImage = btnBkgd;
            }
        }
        
        protected override void RedrawStrings()
        {
            // Only the button and header labels are set here before the base class handles its own
            // strings.
            btnDoRestart.CenterText = StringService.GetString("RestartClock");
            lblHeader.CenterText = StringService.GetString("RestartRequired");

            base.RedrawStrings();
        }
    }
}

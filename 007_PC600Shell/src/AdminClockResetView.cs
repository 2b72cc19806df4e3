/*
 * Builds the admin clock-reset screen, with a header, a back button to the admin home screen and a
 * reset button that asks the presenter to prompt the user. The constructor stores the injected
 * services, sets the texts and paints the background. UpdateBackground overlays an image and a
 * wrapped, centered question just above the reset button, and gives the header a matching crop.
 */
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
    public partial class AdminClockResetView : ViewBaseAdmin
    {
        #region Member Variables

        /// <summary>
        /// Width at which the reset question is wrapped into lines.
        /// </summary>
        const int MAX_CHARS = 40;
        /// <summary>
        /// Gap in pixels between the bottom of the question text and the top of the reset button.
        /// </summary>
        const int MESSAGE_Y_BUFFER = 15;
        const int BUTTON_MARGIN = 10;
        /// <summary>
        /// First background seen by UpdateBackground; kept so each redraw starts from the clean
        /// image instead of drawing text over earlier text.
        /// </summary>
        Image m_originalBackground = null;

        string employeeName = string.Empty;

        #endregion

        #region Properites
        IAdminMenuPresenter Presenter { get; set; }
        IGraphicsConfiguration GraphicsConfiguration { get; set; }


        #endregion

        #region Constructor

        [InjectionConstructor]
        public AdminClockResetView([ServiceDependency]IAdminMenuPresenter presenter,
                                  [ServiceDependency]IStringService stringService,
                                  [ServiceDependency]IConfigurationService configService)
            : base(true)
        {
            // Presenter, graphics configuration and string service are set first because the
            // redraw calls below read them.
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;

            InitializeComponent();

            // Runs after InitializeComponent because it writes into the designer-created buttons;
            // UpdateBackground then needs btnDoReset's position to place the question.
            this.RedrawStrings();

            this.UpdateBackground();


            this.btnBack.UpImage = Resources.BackButtonUP;
            this.btnBack.DownImage = Resources.BackButtonDWN;
            this.btnBack.Click += (a, d) => Presenter.RequestAdminHome();

            this.btnDoReset.UpImage = Resources.ClockResetButtonUP;
            this.btnDoReset.DownImage = Resources.ClockResetButtonDWN;

            this.btnDoReset.Font =
            this.lblHeader.Font = GraphicsConfiguration.ButtonTextFont;

            this.btnDoReset.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            this.btnDoReset.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;

            this.lblHeader.UpTextColor = GraphicsConfiguration.SystemTextColorLight;

            this.btnDoReset.Click += (a, d) => Presenter.PromptUserReset();
        }

        #endregion

        #region Overrides

        public override void OnScreenTimeout()
        {
            // Hidden views ignore the timeout, so only the screen on display reports it to the
            // presenter.
            if (!Visible)
            {
                return;
            }

            Presenter.ScreenTimeout();
        }


        #endregion

        void UpdateBackground()
        {
            if (m_originalBackground == null)
            {
                m_originalBackground = BackgroundImage;
            }

            Bitmap b = new Bitmap(m_originalBackground);
            using (Brush textBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using (Graphics graphic = Graphics.FromImage(b))
                {
                    ImageAttributes imgAttrib = new ImageAttributes();
                    // Pixels of exactly magenta in the overlay are skipped, letting the base image
                    // show through.
                    imgAttrib.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                    Rectangle destRect = new Rectangle(0, 0, Properties.Resources.Admin_ClockBkgd.Width, Properties.Resources.Admin_Home_Bkgd.Height);
                    graphic.DrawImage(Properties.Resources.Admin_ClockResetBkgd, destRect, 0, 0, destRect.Width, destRect.Height, GraphicsUnit.Pixel, imgAttrib);

                    // we have to do this one manually because we want it right above the button
                    string message = this.StringService.MakeMultiLine(this.StringService.GetString("ResetDeviceQuestion"), MAX_CHARS);
                    StringFormat drawFormat = new StringFormat();
                    drawFormat.Alignment = StringAlignment.Center;
                    SizeF size = graphic.MeasureString(message, this.GraphicsConfiguration.StandardTextFont);
                    // Centers the text horizontally with its bottom edge MESSAGE_Y_BUFFER above
                    // the button: with the designer's button top of 112 and a 30-pixel-high
                    // message, y = 112 - 15 - 30 = 67; a 200-pixel-wide message on the 240-pixel
                    // view gets x = 20.
                    Rectangle boundingRect = new Rectangle(
                        (int)((this.Width - size.Width) / 2),
                        this.btnDoReset.Top - MESSAGE_Y_BUFFER - (int)size.Height,
                        (int)size.Width, (int)size.Height);

                    graphic.DrawString(message,
                        this.GraphicsConfiguration.StandardTextFont, textBrush, boundingRect
                        , drawFormat);
                }
            }
            this.BackgroundImage = b;


            // Built once: the header gets the piece of the admin home background at its own
            // location and size, so it looks drawn on the screen.
            if (lblHeader.UpImage == null)
            {
                Bitmap h = new Bitmap(lblHeader.Width, lblHeader.Height);
                using (Graphics graphic = Graphics.FromImage(h))
                {
                    graphic.DrawImage(Properties.Resources.Admin_Home_Bkgd, 0, 0, new Rectangle(lblHeader.Left, lblHeader.Top, lblHeader.Width, lblHeader.Height), GraphicsUnit.Pixel);
                }
                lblHeader.UpImage = h;
            }

        }


        protected override void RedrawStrings()
        {
            btnDoReset.CenterText = StringService.GetString("ResetClock");
            lblHeader.CenterText = StringService.GetString("ClockReset");
            // Local texts are set before the base class redraws its own.
            base.RedrawStrings();
        }

    }
}

/*
 * Shows a full-screen message saying the host could not be reached, with a back button. Each
 * activation sets the message, plays the error sound, starts a one-shot timer from the configured
 * idle message timeout, and draws an error badge and two lines of text onto the background bitmap.
 * Timer expiry, the back button and a click on the view all call Presenter.ScreenTimeout(true),
 * while the framework's screen-timeout hook passes notPunchAttempt. Mouse presses are also
 * published through the IoC event broker as RequestScreenClick.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public class HostErrorView : ViewBase
    {
        private const int NOTFOUNDTEXTTOP = 130;
        private const int BADGEDUPETEXTTOP = 145;
        private const int MAX_CHARS = 20;
        private const int MAX_NAME_CHARS = 17;

        private INotFoundPresenter Presenter { get; set; }
        private IPINPresenter PINPresenter { get; set; }        
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private IConfigurationService ConfigService { get; set; }
        private Image m_originalBackground;
        private Timer m_tmrTimeout;
        private string m_stopErrorText;
        private bool notPunchAttempt = false;

        private System.ComponentModel.IContainer components;
        private ImageButton btnBack;

        [EventPublication("event:RequestScreenClick")]
        public event EventHandler RequestScreenClick;

        [InjectionConstructor]
        public HostErrorView([ServiceDependency] INotFoundPresenter presenter, 
            [ServiceDependency] IPINPresenter pinPresenter, 
            [ServiceDependency] IStringService stringService, 
            [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            ConfigService = configService;
            StringService = stringService;    
            this.PINPresenter = pinPresenter;
            InitializeComponent();
            
            m_tmrTimeout = new Timer();
            // The timer fires once: every tick disables it. The presenter is called only if the
            // view still exists and is visible, so a late tick after the view is left only stops
            // the timer.
            m_tmrTimeout.Tick += (a, d) =>
                                     {
                                         if (!IsDisposed && Visible)
                                         {
                                             Presenter.ScreenTimeout(true);
                                         }
                                         m_tmrTimeout.Enabled = false;
                                     };
            btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;
            btnBack.Click += (a, d) => Presenter.ScreenTimeout(true);
            Click += (a, d) => Presenter.ScreenTimeout(true);
            
            RedrawStrings();
        }

        /// <summary>
        /// Raises RequestScreenClick with null event args before normal mouse handling, so
        /// subscribers to that broker topic hear of every press on the view.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (RequestScreenClick != null)
            {
                RequestScreenClick(this, null);
            }
            base.OnMouseDown(e);
        }       

        private void UpdateBackground()
        {
            // The base bitmap is captured on the first call after OnActivated clears it. The text
            // is then drawn on a new copy of that base.
            if (m_originalBackground == null)
            {
                m_originalBackground = BackgroundImage;
            }
            Bitmap temp = new Bitmap(m_originalBackground);
            Bitmap img = Resources.S_Badge_ErrorBox;
            const int nameTop = NOTFOUNDTEXTTOP;
            using (Graphics g = Graphics.FromImage(temp))
            {
                using (Brush red = new SolidBrush(GraphicsConfiguration.SystemTextColorDark))
                {
                    ImageAttributes imgAttributes = new ImageAttributes();
                    // Only pixels exactly equal to magenta (255,0,255) become transparent, so the
                    // badge's magenta surround lets the background show through.
                    imgAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

                    int x = (Width - img.Width) / 2;
                    const int y = 20;
                    var destRect = new Rectangle(x, y, img.Width, img.Height);
                    g.DrawImage(img, destRect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imgAttributes);

                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;

                    SizeF size = g.MeasureString(m_stopErrorText, GraphicsConfiguration.StandardTextFont);
                    

                      // The rectangle is 30 pixels wider than the measured text and starts 15
                      // pixels further left, so it stays centred. With Width 240 and text width
                      // 100, left is 55 and width is 130, centred on 120.
                      Rectangle textRect = new Rectangle((int)((Width - size.Width) / 2) - 15, (int)(nameTop), (int)size.Width + 30, (int)(size.Height) + 25);
                      g.DrawString(m_stopErrorText, GraphicsConfiguration.ButtonTextFont, red, textRect, stringFormat);

                      string tryAgainText = "Please check your network/\r\nwireless settings & try again.";
                      SizeF strSize = g.MeasureString(tryAgainText, GraphicsConfiguration.ButtonTextFont);
                      // The hint starts below the error text, offset by both the badge top and the
                      // text top. A 40-pixel text height gives strY = 20 + 130 + 40 = 190.
                      int strY =  y + nameTop + (int)size.Height;
                      Rectangle strRectangle = new Rectangle((int)((Width - strSize.Width) / 2), strY, (int)strSize.Width, (int)(strSize.Height));
                      g.DrawString(tryAgainText, GraphicsConfiguration.StandardTextFont, red, strRectangle, stringFormat);
                }
            }
            BackgroundImage = temp;
        }

        public override void OnActivated()
        {
            base.OnActivated();
            // IdleMessageTimeout is used directly as the Timer interval, which is in milliseconds.
            int timeout = ConfigService.GetCurrentConfiguration().IdleMessageTimeout;
            // The message must be set before UpdateBackground runs below, because it is measured
            // and drawn there.
            m_stopErrorText = "Unable to\r\nConnect to Host";
            ShowHeader = false;
            m_originalBackground = null;
            Presenter.ErrorSound();
                // Disabling the timer, changing Interval and enabling it again restarts the
                // countdown from zero on each activation.
                m_tmrTimeout.Enabled = false;
                m_tmrTimeout.Interval = timeout;
                m_tmrTimeout.Enabled = true;
    

            UpdateBackground();
            
        }

        public override void OnScreenTimeout()
        {
            // The culture is reset from the presenter's system language even when the view is
            // hidden. Only the navigation call is skipped then.
            StringService.SetCurrentCulture(Presenter.GetSystemLanguage());
            if (!Visible)
            {
                return;
            }
            Presenter.ScreenTimeout(notPunchAttempt);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed layout for a 240x320 screen at 96 DPI. AutoScaleMode.Dpi scales these coordinates
        /// on displays of other densities.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new Point(12, 275);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(76, 35);
            this.btnBack.TabIndex = 16;
            // 
            // HostErrorView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.ForeColor = Color.FromArgb(0, 0, 0);
            this.Name = "HostErrorView";
            this.Size = new Size(240, 320);
            this.ResumeLayout(false);
        }
    }
}

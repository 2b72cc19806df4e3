/*
 * Shows a not-authorized screen: a centred icon and a localized message are drawn onto the
 * background once, in the constructor. Each activation sets the presenter's display mode to
 * NotFound and plays the error sound. It also works out from the PIN presenter's navigation flags
 * whether a punch was being attempted, and restarts a one-shot idle timer. Timer expiry, the back
 * button, a click on the view and the framework's screen timeout all end in
 * Presenter.ScreenTimeout(notPINPunchAttempt).
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using OpenNETCF.IoC;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;
using System.Windows.Forms;

namespace PC600.Shell
{
    public class InsufficientAccessView : ViewBase
    {
        private const int NOTFOUNDTEXTTOP = 130;
        private INotFoundPresenter Presenter { get; set; }
        private IPINPresenter PINPresenter { get; set; }
        private PC600.Infrastructure.BusinessEntities.IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private IConfigurationService ConfigService { get; set; }
        private string NotFoundText { get; set; }
        private Image m_originalBackground;
        private Timer m_tmrTimeout;
        /// <summary>
        /// True when the current navigation does not include DoPunch. It is recomputed on every
        /// activation and passed to every ScreenTimeout call in this view.
        /// </summary>
        private bool notPINPunchAttempt = false;

        private System.ComponentModel.IContainer components;
        private ImageButton btnBack;

        [EventPublication("event:RequestScreenClick")]
        public event EventHandler RequestScreenClick;

        [InjectionConstructor]
        public InsufficientAccessView([ServiceDependency] INotFoundPresenter presenter, 
            [ServiceDependency] IPINPresenter pinPresenter, 
            [ServiceDependency] IStringService stringService, 
            [ServiceDependency] IConfigurationService configService)
        {
            Presenter = presenter;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            ConfigService = configService;
            StringService = stringService;    
            this.PINPresenter = pinPresenter;
            InitializeComponent();
            
            m_tmrTimeout = new Timer();
            // The timer fires once, because every tick disables it. DisplayMode is set to NotFound
            // again just before the timeout call, which runs only while the view exists and is
            // visible.
            m_tmrTimeout.Tick += (a, d) =>
                                     {
                                         if (!IsDisposed && Visible)
                                         {
                                             Presenter.DisplayMode =
                                                 StopUserErrorType.NotFound;
                                             Presenter.ScreenTimeout(notPINPunchAttempt);
                                         }
                                         m_tmrTimeout.Enabled = false;
                                     };
            Click += (a, d) => Presenter.ScreenTimeout(notPINPunchAttempt);
            btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;
            btnBack.Click += (a, d) => Presenter.ScreenTimeout(notPINPunchAttempt);
            // RedrawStrings must run before UpdateBackground so that NotFoundText holds the
            // localized text that is measured and drawn.
            RedrawStrings();
            UpdateBackground();
        }

        public override void OnActivated()
        {
            base.OnActivated();
            // This is a bit test, so a NavigationType that holds DoPunch along with other flags
            // still counts as a pinned punch, which makes notPINPunchAttempt false.
            bool isPinnedPunch = (PINPresenter.NavigationType & NavigationType.DoPunch) == NavigationType.DoPunch;
            notPINPunchAttempt = !isPinnedPunch; 
            int timeout = ConfigService.GetCurrentConfiguration().IdleMessageTimeout;
            Presenter.DisplayMode = StopUserErrorType.NotFound;
            Presenter.ErrorSound();
                // Disabling the timer, setting the interval in milliseconds and enabling it again
                // restarts the countdown on each activation.
                m_tmrTimeout.Enabled = false;
                m_tmrTimeout.Interval = timeout;
                m_tmrTimeout.Enabled = true;           
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (RequestScreenClick != null)
            {
                RequestScreenClick(this, null);
            }
            base.OnMouseDown(e);
        }

        public override void OnScreenTimeout()
        {
            if (!Visible)
            {
                return;
            }
            Presenter.ScreenTimeout(notPINPunchAttempt);
        }

        private void UpdateBackground()
        {
            // Only the first call captures the base image. UpdateBackground runs only from the
            // constructor here, so the drawn bitmap lasts for the view's lifetime.
            if (m_originalBackground == null)
            {
                m_originalBackground = BackgroundImage;
            }
            Bitmap temp = new Bitmap(m_originalBackground);
            using (Graphics g = Graphics.FromImage(temp))
            {
                using (var black = new SolidBrush(GraphicsConfiguration.SystemTextColorDark))
                {
                    ImageAttributes imgAttributes = new ImageAttributes();
                    imgAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

                    int x = (Width - Resources.not_found.Width)/2;
                    const int y = 20;
                    Rectangle destRect = new Rectangle(x, y, Resources.not_found.Width, Resources.not_found.Height);
                    g.DrawImage(Resources.not_found, destRect, 0, 0, Resources.not_found.Width, Resources.not_found.Height, GraphicsUnit.Pixel, imgAttributes);

                    // The measured text is centred with integer maths: Width 240 and a 140-pixel
                    // text give x = 50, and the text is drawn at y = 130.
                    x = (Width - (int)g.MeasureString(NotFoundText, GraphicsConfiguration.StandardTextFont).Width)/2;
                    g.DrawString(NotFoundText, GraphicsConfiguration.StandardTextFont, black, x, NOTFOUNDTEXTTOP);
                }
            }
            BackgroundImage = temp;
        }

        /// <summary>
        /// This only refreshes the field. The background bitmap drawn in the constructor is not
        /// rebuilt here.
        /// </summary>
        protected override void RedrawStrings()
        {
            NotFoundText = StringService.GetString("NotAuthorized");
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
        /// Fixed layout at 96 DPI, scaled by DPI. This view is 240x262, shorter than the 240x320
        /// host-error and lockout views.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new Point(12, 217);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(76, 35);
            this.btnBack.TabIndex = 15;
            // 
            // InsufficientAccessView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.Name = "InsufficientAccessView";
            this.Size = new Size(240, 262);
            this.ResumeLayout(false);
        }
    }
}

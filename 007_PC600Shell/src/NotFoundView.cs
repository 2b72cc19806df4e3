/*
 * Shows a stop-error screen when an operation cannot go on: a job code that was not found, a badge
 * or PIN already assigned to someone else, a duplicate punch or department transfer, or the
 * employee limit being reached. OnActivated reads the presenter's DisplayMode, picks a short or
 * long background, sets the message text, plays the error sound and restarts a one-shot timer.
 * UpdateBackground then paints the header, the message and, for the assignment errors, the other
 * employee's name onto a copy of the background. The timer, the back button, a click on the view
 * and OnScreenTimeout all lead to Presenter.ScreenTimeout, passing the notPunchAttempt flag
 * computed at activation.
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
using ClockInClockOutTypes = PC600.Infrastructure.Constants.NavigationType;

namespace PC600.Shell
{
    public class NotFoundView : ViewBase
    {
        #region Fields

        /// <summary>
        /// Top of the message text in pixels for every mode except BadgeAssignedToAnotherEmployee,
        /// which uses BADGEDUPETEXTTOP instead.
        /// </summary>
        private const int NOTFOUNDTEXTTOP = 130;
        private const int BADGEDUPETEXTTOP = 145;
        /// <summary>
        /// Limit passed to MakeMultiLine for each message. UpdateBackground also uses it as the
        /// header's top offset, so the header sits 20 pixels down.
        /// </summary>
        private const int MAX_CHARS = 20;
        /// <summary>
        /// Limit passed to FormatEmployeeOut for the name drawn under the assignment-error
        /// messages.
        /// </summary>
        private const int MAX_NAME_CHARS = 17;
        /// <summary>
        /// Background captured before any text is drawn. Each redraw starts from a copy of it, so
        /// earlier text is not painted over. OnActivated clears it when it swaps backgrounds.
        /// </summary>
        private Image m_originalBackground;
        /// <summary>
        /// One-shot timer. Its Tick handler disables it, and OnActivated restarts it each time the
        /// view is shown.
        /// </summary>
        private Timer m_tmrTimeout;
        private string m_stopErrorText;
        /// <summary>
        /// Set in OnActivated and passed to every Presenter.ScreenTimeout call in this view.
        /// </summary>
        private bool notPunchAttempt;
        private System.ComponentModel.IContainer components;
        private ImageButton btnBack;

        #endregion //Fields

        #region Properties

        private INotFoundPresenter Presenter { get; set; }
        private IPINPresenter PINPresenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private IConfigurationService ConfigService { get; set; }

        #endregion //Properties

        #region Constructor

        [InjectionConstructor]
        public NotFoundView([ServiceDependency] INotFoundPresenter presenter, [ServiceDependency] IPINPresenter pinPresenter, [ServiceDependency] IStringService stringService,
            [ServiceDependency] IConfigurationService configService)
        {
            this.Presenter = presenter;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.ConfigService = configService;
            this.StringService = stringService;
            this.PINPresenter = pinPresenter;
            // InitializeComponent creates btnBack, so it must run before the button gets its
            // images and handlers below.
            InitializeComponent();

            m_tmrTimeout = new Timer();
            m_tmrTimeout.Tick += delegate
                                     {
                                         // A late tick does nothing if the view is disposed or
                                         // hidden, so it cannot navigate away from a screen that
                                         // is no longer shown.
                                         if (!IsDisposed && Visible)
                                         {
                                             Presenter.ScreenTimeout(notPunchAttempt);
                                         }

                                         // Disabling here keeps the timer from firing again until
                                         // OnActivated enables it.
                                         m_tmrTimeout.Enabled = false;
                                     };

            btnBack.UpImage = Resources.BackButtonUP;
            btnBack.DownImage = Resources.BackButtonDWN;

            // The back button and a click anywhere on the view dismiss the screen the same way a
            // timeout does.
            btnBack.Click += delegate { Presenter.ScreenTimeout(notPunchAttempt); };
            Click += delegate { Presenter.ScreenTimeout(notPunchAttempt); };

            RedrawStrings();
        }
        #endregion //Constructor

        /// <summary>
        /// Raised on each mouse press, with null event args, before the base handling runs.
        /// </summary>
        [EventPublication("event:RequestScreenClick")]
        public event EventHandler RequestScreenClick;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.RequestScreenClick != null)
            {
                this.RequestScreenClick(this, null);
            }

            base.OnMouseDown(e);
        }

        #region Private Methods

        /// <summary>
        /// Rebuilds BackgroundImage from the cached original. It copies the original and draws the
        /// header image with magenta keyed out as transparent. It then centers the message
        /// horizontally. For badge and PIN assignment errors with a known employee, it also draws
        /// that employee's name directly beneath the message.
        /// </summary>
        private void UpdateBackground()
        {
            if (m_originalBackground == null)
            {
                m_originalBackground = BackgroundImage;
            }

            Bitmap background = new Bitmap(m_originalBackground);
            // Only JobCodeNotFound uses the not_found header; every other mode shares the badge
            // error box.
            Bitmap errorHeader = Presenter.DisplayMode == StopUserErrorType.JobCodeNotFound ? Resources.not_found : Resources.S_Badge_ErrorBox;
            int textTop = Presenter.DisplayMode == StopUserErrorType.BadgeAssignedToAnotherEmployee ? BADGEDUPETEXTTOP : NOTFOUNDTEXTTOP;

            using (Graphics g = Graphics.FromImage(background))
            {
                using (Brush brush = new SolidBrush(this.GraphicsConfiguration.SystemTextColorDark))
                {
                    ImageAttributes imageAttributes = new ImageAttributes();
                    imageAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

                    // Centers the header horizontally. For example, on the 240-pixel-wide view a
                    // 200-pixel header gets headerLeft = (240 - 200) / 2 = 20.
                    int headerLeft = (this.Width - errorHeader.Width)/2;
                    int headerTop = MAX_CHARS;

                    Rectangle headerRect = new Rectangle(headerLeft, headerTop, errorHeader.Width, errorHeader.Height);
                    g.DrawImage(errorHeader, headerRect, 0, 0, errorHeader.Width, errorHeader.Height, GraphicsUnit.Pixel, imageAttributes);
                    StringFormat format = new StringFormat {Alignment = StringAlignment.Center};

                    // draw the error text
                    SizeF textSize = g.MeasureString(m_stopErrorText, GraphicsConfiguration.StandardTextFont);
                    // The text is measured so its rectangle can be centered on the view. The
                    // center alignment then centers each line of multi-line text inside that
                    // rectangle.
                    Rectangle textRect = new Rectangle(((int)((this.Width - textSize.Width) / 2)), textTop, (int)textSize.Width, (int) textSize.Height);
                    g.DrawString(m_stopErrorText, GraphicsConfiguration.StandardTextFont, brush, textRect, format);

                    if ((Presenter.DisplayMode == StopUserErrorType.BadgeAssignedToAnotherEmployee ||
                            Presenter.DisplayMode == StopUserErrorType.PINAssignedToAnotherEmployee) && Presenter.ErroredEmployee != null)
                    {
                        string empTemp = StringService.FormatEmployeeOut(Presenter.ErroredEmployee.FirstName, '\0', Presenter.ErroredEmployee.LastName, MAX_NAME_CHARS);
                        SizeF empTempName = g.MeasureString(empTemp, GraphicsConfiguration.ButtonTextFont);
                        // Placed directly below the message, at textTop plus the measured message
                        // height, and centered the same way.
                        Rectangle empTempNameRect = new Rectangle(((int)((this.Width - empTempName.Width) / 2)), textTop + (int)textSize.Height, (int) empTempName.Width, (int)empTempName.Height);
                        g.DrawString(empTemp, GraphicsConfiguration.ButtonTextFont, brush, empTempNameRect, format);
                    }
                }
            }

            BackgroundImage = background;
        }
        #endregion //Private Methods

        #region Overrides of ViewBase

        public override void OnActivated()
        {
            base.OnActivated();

            // True unless PunchNotPerformed is set, and always true when NotScheduledPunchAttempt
            // is set. For example, PunchNotPerformed alone gives false, while PunchNotPerformed
            // together with NotScheduledPunchAttempt gives true.
            notPunchAttempt = (PINPresenter.NavigationType & ClockInClockOutTypes.PunchNotPerformed) !=
                              ClockInClockOutTypes.PunchNotPerformed ||
                              (PINPresenter.NavigationType & ClockInClockOutTypes.NotScheduledPunchAttempt) ==
                              ClockInClockOutTypes.NotScheduledPunchAttempt;
            // A view that sends the user home drops the pending post-login form, as PINPresenter.ScreenTimeout does.
            if (notPunchAttempt)
            {
                PINPresenter.AfterAuthenticatedForm = null;
            }

            // Used below as the timer interval, which Windows Forms timers take in milliseconds.
            int screenTimeout = ConfigService.GetCurrentConfiguration().IdleMessageTimeout;

            // JobCodeNotFound uses the short background with the header shown; the other handled
            // modes use the long background without it. The layout changes only when ShowHeader
            // has to flip. m_originalBackground is then cleared so UpdateBackground captures the
            // new image rather than the old one.
            if (Presenter.DisplayMode == StopUserErrorType.JobCodeNotFound)
            {
                if (this.ShowHeader == false)
                {
                    this.ShowHeader = true;
                    m_originalBackground = null;
                    this.btnBack.Location = new Point(9, 220);
                    BackgroundImage = Resources.lcd_bkgd;
                }

                m_stopErrorText = StringService.GetString("NotFound");
            }
            else if (Presenter.DisplayMode == StopUserErrorType.BadgeAssignedToAnotherEmployee)
            {
                // When Argument is empty or ErroredEmployee is null, this branch changes neither
                // the layout nor the message text.
                if (!string.IsNullOrEmpty(Presenter.Argument) && Presenter.ErroredEmployee != null)
                {
                    if (this.ShowHeader == true)
                    {
                        this.ShowHeader = false;
                        m_originalBackground = null;
                        this.btnBack.Location = new Point(9, 276);
                        BackgroundImage = Resources.lcd_bkgdLong;
                    }
                    // The leading line break pushes the message down one line. Argument fills the
                    // placeholder in the localized format string before the text is wrapped.
                    m_stopErrorText = "\r\n" + StringService.MakeMultiLine(string.Format(StringService.GetString("BadgeAlreadyAssignedTo"), Presenter.Argument), MAX_CHARS);
                }
            }
            else if (Presenter.DisplayMode == StopUserErrorType.PINAssignedToAnotherEmployee)
            {
                if (!string.IsNullOrEmpty(Presenter.Argument) && Presenter.ErroredEmployee != null)
                {
                    if (this.ShowHeader == true)
                    {
                        this.ShowHeader = false;
                        m_originalBackground = null;
                        this.btnBack.Location = new Point(9, 276);
                        BackgroundImage = Resources.lcd_bkgdLong;
                    }
                    m_stopErrorText = "\r\n" + StringService.MakeMultiLine(string.Format(StringService.GetString("PINAlreadyAssignedTo"), Presenter.Argument), MAX_CHARS);
                }
            }
            else if (Presenter.DisplayMode == StopUserErrorType.DuplicatePunch)
            {
                if (this.ShowHeader == true)
                {
                    this.ShowHeader = false;
                    m_originalBackground = null;
                    this.btnBack.Location = new Point(9, 276);
                    BackgroundImage = Resources.lcd_bkgdLong;
                }

                m_stopErrorText = "\r\n" + StringService.MakeMultiLine(string.Format(StringService.GetString("DuplicatePunch"), Presenter.Argument), MAX_CHARS);
            }
            else if (Presenter.DisplayMode == StopUserErrorType.DuplicateDepartmentTransfer)
            {
                if (this.ShowHeader == true)
                {
                    this.ShowHeader = false;
                    m_originalBackground = null;
                    this.btnBack.Location = new Point(9, 276);
                    BackgroundImage = Resources.lcd_bkgdLong;
                }

                m_stopErrorText = "\r\n" + StringService.MakeMultiLine(string.Format(StringService.GetString("DuplicateDepartmentTransfer"), Presenter.Argument), MAX_CHARS);
            }
            else if (Presenter.DisplayMode == StopUserErrorType.MaxEmployeesReached)
            {
                if (this.ShowHeader == true)
                {
                    this.ShowHeader = false;
                    m_originalBackground = null;
                    this.btnBack.Location = new Point(9, 276);
                    BackgroundImage = Resources.lcd_bkgdLong;
                }

                m_stopErrorText = "\r\n" + StringService.MakeMultiLine(StringService.GetString("MaxEmployees"), MAX_CHARS);
            }
            // Plays for every DisplayMode, including any not handled by the branches above.
            Presenter.ErrorSound();

            // start timer
            m_tmrTimeout.Enabled = false;
            m_tmrTimeout.Interval = screenTimeout;
            m_tmrTimeout.Enabled = true;
            // Runs last so it paints the background, layout and text chosen above.
            UpdateBackground();
        }

        public override void OnScreenTimeout()
        {
            // The culture is reset to the system language even when the view is hidden; only a
            // visible view goes on to navigate away.
            StringService.SetCurrentCulture(Presenter.GetSystemLanguage());
            if (!Visible)
            {
                return;
            }

            Presenter.ScreenTimeout(notPunchAttempt);
        }
        #endregion

        #region Component Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 240x262 view. OnActivated later moves btnBack to (9,220) or
        /// (9,276) whenever it toggles the header.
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
            // NotFoundView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.Name = "NotFoundView";
            this.Size = new Size(240, 262);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Shows a confirmation screen after a punch. On activation it plays the employee's punch audio,
 * stores the punch text and starts a one-shot idle timer. It then redraws its background bitmap
 * with the message, the employee's name and the punch details. The text is drawn into a copy of a
 * cached merged background, and that copy is assigned to BackgroundImage. For any status other
 * than Synchronized, a thread-pool worker fetches the punch status and worked hours under
 * m_syncRoot, and a second UpdateBackground pass on the UI thread draws them and clears them. The
 * idle timer, a click and OnScreenTimeout each end the screen through Presenter.ScreenTimeout.
 */
namespace PC600.Shell
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using OpenNETCF;
    using OpenNETCF.IoC;
    using PC600.Infrastructure;
    using PC600.Infrastructure.BusinessEntities;
    using PC600.Infrastructure.Constants;
    using PINNavigationType = PC600.Infrastructure.Constants.NavigationType;
    using PC600.Infrastructure.Presenters;
    using PC600.Infrastructure.Services;
    using PC600.Shell.Properties;

    /// <summary>
    /// This view shows who has successfully punched in or out and some basic totals.
    /// </summary>
    public class UserConfirmationView : ViewBase
    {
        /// <summary>
        /// Vertical offset from the top of the bitmap to the first text line, which holds the
        /// custom message.
        /// </summary>
        private const int Y_PADDING_FIRST_GAP = 45;

        /// <summary>
        /// Extra vertical gap added before the name line and before the worked-hours line.
        /// </summary>
        private const int Y_PADDING_SECOND_THIRD_GAP = 35;

        private const int Y_PADDING_CENTER_LINE = 5;

        /// <summary>
        /// Passed to FormatEmployeeOut as its length argument for the name header.
        /// </summary>
        private const int HEADER_MAX_CHARS = 27;

        private IAudioCue m_audioMessage;

        private string m_textMessage;
        /// <summary>
        /// True unless the PIN navigation type carries the PunchBoundary flag. Every ScreenTimeout
        /// call in this class passes it.
        /// </summary>
        private bool notPINPunchAttempt;

        /// <summary>
        /// A Forms timer, so Tick runs on the UI thread. It fires at most once per activation
        /// because the handler disables it, and OnActivated arms it again.
        /// </summary>
        private System.Windows.Forms.Timer m_tmrTimeout;
        
        /// <summary>
        /// Guards the two async fields written by the thread-pool worker and by the
        /// ActiveEmployeeChanged handler.
        /// </summary>
        private object m_syncRoot;

        /// <summary>
        /// Null means "not fetched yet", which makes DrawOnlineEmployeeInfo queue a fetch. A value
        /// is drawn once and then reset to null.
        /// </summary>
        private PunchStatus? m_asyncPunchStatus;

        /// <summary>
        /// Fetched together with the status and cleared after it is drawn, so each fetch is shown
        /// in one repaint only.
        /// </summary>
        private decimal? m_asyncWorkedHours;

        private Brush brushDark;
        
        /// <summary>
        /// The original background with ClockedIN_bkgd overlaid, built once. It is kept apart
        /// because BackgroundImage is replaced by each drawn copy, and drawing onto that copy again
        /// would stack the old text.
        /// </summary>
        private Bitmap m_mergedBackground;

        /// <summary>
        /// Bounds of the overlay image at the origin. Its width is the reference for centring the
        /// header lines.
        /// </summary>
        private Rectangle m_rect;

        [InjectionConstructor]
        public UserConfirmationView([ServiceDependency]IActiveEmployeePresenter presenter, [ServiceDependency]IPINPresenter pinPresenter, [ServiceDependency]IStringService stringService, [ServiceDependency]IAudioService audioService, [ServiceDependency]IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;
            Presenter.ActiveEmployeeChanged += Presenter_ActiveEmployeeChanged;

            StringService = stringService;
            PINPresenter = pinPresenter;

            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            ConfigService = configService;

            AudioService = audioService;

            m_syncRoot = new object();

            brushDark = new SolidBrush(GraphicsConfiguration.SystemTextColorDark);

            InitializeComponent();

            m_tmrTimeout = new System.Windows.Forms.Timer();
            m_tmrTimeout.Tick += (a, d) =>
            {
                // A tick can arrive after the view is disposed or hidden, so it only ends the
                // screen while the view is still shown. Disabling afterwards keeps it from firing
                // again.
                if (!IsDisposed && Visible)
                {
                    Presenter.ScreenTimeout(notPINPunchAttempt);
                }

                m_tmrTimeout.Enabled = false;
            };

            Click += (a, d) =>
            {
                // A tap anywhere ends the confirmation at once, just as the timeout does.
                Presenter.ScreenTimeout(notPINPunchAttempt);
            };
        }

        private IActiveEmployeePresenter Presenter { get; set; }
        private IPINPresenter PINPresenter { get; set; }

        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        private IAudioService AudioService { get; set; }

        private IConfigurationService ConfigService { get; set; }

        [EventPublication("event:RequestScreenClick")]
        public event EventHandler RequestScreenClick;

        #region Overrides

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Subscribers receive null EventArgs.
            if (RequestScreenClick != null) RequestScreenClick(this, null);
            base.OnMouseDown(e);
        }

        public override void OnActivated()
        {
            base.OnActivated();

            // Plays the audio and builds the background. For non-Synchronized employees, this
            // first pass also queues the async fetch.
            UpdateInfo(Presenter.ActiveEmployee);

            notPINPunchAttempt = (PINPresenter.NavigationType & PINNavigationType.PunchBoundary) != PINNavigationType.PunchBoundary;

            var timeoutInterval = ConfigService.GetCurrentConfiguration().IdleMessageTimeout;
            // A value under 1000 only raises a warning box; the timer is still armed with that
            // value.
            if (timeoutInterval < 1000)
            {
                MessageBox.Show("User confirmation timeout is < 1000");
            }

            // Disabling before setting Interval and enabling again restarts the countdown from
            // zero, even if an earlier countdown was still running.
            m_tmrTimeout.Enabled = false;
            m_tmrTimeout.Interval = timeoutInterval;
            m_tmrTimeout.Enabled = true;
        }

        public override void OnScreenTimeout()
        {
            // Keeps a hidden view from ending the screen.
            if (!Visible)
            {
                return;
            }

            Presenter.ScreenTimeout(notPINPunchAttempt);
        }

        #endregion

        #region Private methods

        private void UpdateInfo(IEmployee employee)
        {
            // The same message object feeds both the audio lookup and the text lookup.
            var msg = Presenter.GetAndUpdateCustomMessagesForEmployee();

            m_audioMessage = Presenter.GetPunchInAudio(msg);
            // Audio plays only when the presenter returns a cue; with no cue the screen stays
            // silent.
            if (m_audioMessage != null)
            {
                AudioService.PlayPunchAudio(m_audioMessage.Filename);
            }
            m_textMessage = Presenter.GetPunchInText(msg);
            // Null text becomes empty, so measuring and drawing in UpdateBackground always get a
            // string.
            if (string.IsNullOrEmpty(m_textMessage))
            {
                m_textMessage = string.Empty;
            }

            UpdateBackground();
        }

        private void AsyncInfoProc(object o)
        {
            // Both values are written inside one lock, which matches the paired reset in
            // Presenter_ActiveEmployeeChanged.
            lock (m_syncRoot)
            {
                m_asyncPunchStatus = Presenter.ActiveEmployee.PunchStatus;
                m_asyncWorkedHours = Presenter.WorkedHoursForUser();
            }

            // in case the async call takes a few seconds, make sure this panel is still active
            BeginInvoke(new EventHandler((a, d) =>
            {
                // This runs on the UI thread through BeginInvoke, because the bitmap and control
                // must not be touched from the worker. This second UpdateBackground pass is the
                // one that draws the fetched status and hours.
                if (Visible)
                {
                    UpdateBackground();
                    Refresh();
                }
            }));
        }

        private void DoRefresh(object o, EventArgs a)
        {
            Refresh();
        }
        #endregion

        #region Event methods

        private void Presenter_ActiveEmployeeChanged(object sender, GenericEventArgs<IEmployee> e)
        {
            // Clearing under the lock makes the next repaint queue a new fetch rather than draw
            // the previous employee's status or hours.
            lock (m_syncRoot)
            {
                m_asyncPunchStatus = null;
                m_asyncWorkedHours = null;
            }
        }

        #endregion

        private void DrawOnlineEmployeeInfo(Graphics g, int yPos, Brush brushDark, int textWidth)
        {
            // Lines here are centred on the overlay width. For example, with a width of 240 and a
            // string 100 px wide, x = (240 - 100) / 2 = 70.
            var bkgRect = new Rectangle(0, 0, Properties.Resources.ClockedIN_bkgd.Width, Properties.Resources.ClockedIN_bkgd.Height);

            SizeF sz;
            // Without a status, this pass draws no status line and queues AsyncInfoProc, which
            // stores the values and triggers the repaint that shows them.
            if (m_asyncPunchStatus.HasValue)
            {
                string status = m_asyncPunchStatus.Value == PunchStatus.In ? StringService.GetString("In").ToUpper() : StringService.GetString("Out").ToUpper();

                sz = g.MeasureString(status, GraphicsConfiguration.HugeTextFont);
                g.DrawString(status, GraphicsConfiguration.HugeTextFont, brushDark, ((bkgRect.Width) - sz.Width) / 2f, yPos);
                yPos += (int)sz.Height;

                // Reset after drawing, so the next repaint fetches fresh data.
                m_asyncPunchStatus = null;
            }
            else
            {
                ThreadPool.QueueUserWorkItem(AsyncInfoProc);
            }

            // The current time, the total hours after a 35-pixel gap, and the as-of stamp are all
            // drawn only in a pass that follows a fetch.
            if (m_asyncWorkedHours.HasValue)
            {
                // now display the current time
                var lastTimeString = RootWorkItem.Services.Get<ITimeService>().GetCurrentTime().GetTime(Presenter.ClockType, StringService.GetCurrentCulture());
                sz = g.MeasureString(lastTimeString, GraphicsConfiguration.LargeTextFont);
                g.DrawString(lastTimeString, GraphicsConfiguration.LargeTextFont, brushDark, ((bkgRect.Width) - sz.Width) / 2f, yPos);
                yPos += (int)sz.Height;

                // and the hours worked
                var workedHoursString = StringService.GetString("TotalHours") + " " + m_asyncWorkedHours.Value.InHoursAndMinutes();
                sz = g.MeasureString(workedHoursString, GraphicsConfiguration.LargeTextFont);
                yPos += Y_PADDING_SECOND_THIRD_GAP;
                g.DrawString(workedHoursString, GraphicsConfiguration.LargeTextFont, brushDark, ((bkgRect.Width) - sz.Width) / 2f, yPos);
                yPos += (int)sz.Height;

                // and display the time stamp
                DateTime asOfDate = 
                    TimeService.GetLocalTime(Presenter.ActiveEmployee.RealtimeEmployeeInfo.WorkedHours != null ? 
                    Presenter.ActiveEmployee.RealtimeEmployeeInfo.WorkedHours.AsOf : DateTime.MinValue);
                // A missing WorkedHours record passes DateTime.MinValue into GetLocalTime. A
                // MinValue result shows the DataUnavailable text instead of the as-of timestamp.
                if (asOfDate != DateTime.MinValue)
                {
                    var asOfString = string.Format(StringService.GetString("AsOf"), asOfDate.GetDateAbbrev(StringService.GetCurrentCulture()), asOfDate.GetTime(Presenter.ClockType, StringService.GetCurrentCulture()));
                    sz = g.MeasureString(asOfString, GraphicsConfiguration.StandardTextFont);
                    g.DrawString(asOfString, GraphicsConfiguration.StandardTextFont, brushDark, (Width - sz.Width) / 2, yPos);
                }
                else
                {
                    var unavailString = StringService.GetString("DataUnavailable");
                    sz = g.MeasureString(unavailString, GraphicsConfiguration.StandardTextFont);
                    g.DrawString(unavailString, GraphicsConfiguration.StandardTextFont, brushDark, (Width - sz.Width) / 2, yPos);
                }

                // Cleared so the hours appear only in the repaint that follows the fetch.
                m_asyncWorkedHours = null;
            }
        }

        /// <summary>
        /// Used for the Synchronized status. It reads the last punch, the worked hours and the
        /// as-of date from the presenter on the UI thread, with no thread-pool step.
        /// </summary>
        private void DrawOfflineEmployeeInfo(Graphics g, int yPos, Brush brushDark)
        {
            var acceptedString = StringService.GetString("PunchAccepted");
            var sz = g.MeasureString(acceptedString, GraphicsConfiguration.LargeTextFont);
            g.DrawString(acceptedString, GraphicsConfiguration.LargeTextFont, brushDark, (Width - sz.Width) / 2f, yPos);
            yPos += (int)sz.Height;

            var lastTime = Presenter.LastPunchForUser();
            // A DateTime.MinValue last punch is shown as the NotFound text rather than a time.
            var lastTimeString = lastTime == DateTime.MinValue ?
                StringService.GetString("NotFound") : lastTime.GetTime(Presenter.ClockType, StringService.GetCurrentCulture());
            sz = g.MeasureString(lastTimeString, GraphicsConfiguration.LargeTextFont);
            g.DrawString(lastTimeString, GraphicsConfiguration.LargeTextFont, brushDark, (Width - sz.Width) / 2f, yPos);
            yPos += (int)sz.Height;

            // Here the hours come before the TotalHours label, whereas the online layout puts the
            // label first.
            var workedHoursString = Presenter.WorkedHoursForUser().InHoursAndMinutes() + " " + StringService.GetString("TotalHours");
            sz = g.MeasureString(workedHoursString, GraphicsConfiguration.LargeTextFont);
            yPos += Y_PADDING_SECOND_THIRD_GAP;
            g.DrawString(workedHoursString, GraphicsConfiguration.LargeTextFont, brushDark, (Width - sz.Width) / 2f, yPos);
            yPos += (int)sz.Height;

            var asOfDate = TimeService.GetLocalTime(Presenter.RealtimeAsOfDate());
            if (asOfDate != DateTime.MinValue)
            {
                var asOfString = string.Format(StringService.GetString("AsOf"), 
                    asOfDate.GetDateAbbrev(StringService.GetCurrentCulture()), 
                    asOfDate.GetTime(Presenter.ClockType, StringService.GetCurrentCulture()));
                sz = g.MeasureString(asOfString, GraphicsConfiguration.StandardTextFont);
                g.DrawString(asOfString, GraphicsConfiguration.StandardTextFont, brushDark, (Width - sz.Width) / 2f, yPos);
            }
            else
            {
                var unavailString = StringService.GetString("DataUnavailable");
                sz = g.MeasureString(unavailString, GraphicsConfiguration.StandardTextFont);
                g.DrawString(unavailString, GraphicsConfiguration.StandardTextFont, brushDark, (Width - sz.Width) / 2f, yPos);
            }
        }

        private void UpdateBackground()
        {
            SizeF sz;
            int yPos = 0;

            // The merge is done on the first call only, from whatever BackgroundImage holds at
            // that moment.
            if (m_mergedBackground == null)
            {
                m_mergedBackground = new Bitmap(BackgroundImage);
                using (Graphics g = Graphics.FromImage(m_mergedBackground))
                {
                    m_rect = new Rectangle(0, 0, Properties.Resources.ClockedIN_bkgd.Width, Properties.Resources.ClockedIN_bkgd.Height);

                    // The overlay is drawn at the origin at its natural size, using the
                    // transparency attributes from the graphics configuration.
                    g.DrawImage(Properties.Resources.ClockedIN_bkgd, m_rect, 0, 0, m_rect.Width, m_rect.Height, GraphicsUnit.Pixel, GraphicsConfiguration.Transparency);
                }
            }

            // A fresh copy on each call keeps earlier text from building up.
            var bkg = new Bitmap(m_mergedBackground);
            {
                using (Graphics g = Graphics.FromImage(bkg))
                {
                    // With no active employee, the plain merged copy becomes the background.
                    if (Presenter.ActiveEmployee != null)
                    {
                        sz = g.MeasureString(m_textMessage, GraphicsConfiguration.LargeTextFont);
                        // Layout example: a message 20 px high puts the name line at 45 + 20 + 35
                        // = 100, and the details start below the name.
                        yPos += Y_PADDING_FIRST_GAP;
                        g.DrawString(m_textMessage, GraphicsConfiguration.LargeTextFont, brushDark, (m_rect.Width - sz.Width) / 2f, yPos);
                        yPos += (int)sz.Height;

                        var nameString = StringService.FormatEmployeeOut(Presenter.ActiveEmployee.FirstName, '\0', Presenter.ActiveEmployee.LastName, HEADER_MAX_CHARS);
                        sz = g.MeasureString(nameString, GraphicsConfiguration.LargeTextFont);
                        yPos += Y_PADDING_SECOND_THIRD_GAP;

                        g.DrawString(nameString, GraphicsConfiguration.LargeTextFont, brushDark, (m_rect.Width - sz.Width) / 2f, yPos);
                        yPos += (int)sz.Height;

                        // Any status other than Synchronized goes to the variant that depends on
                        // the async fetch.
                        if (Presenter.ActiveEmployee.PunchStatus != PunchStatus.Synchronized)
                        {
                            DrawOnlineEmployeeInfo(g, yPos, brushDark, m_rect.Width - (int)sz.Width);
                        }
                        else
                        {
                            DrawOfflineEmployeeInfo(g, yPos, brushDark);
                        }
                    }
                }
                // The finished copy replaces the background, and the control shows it the next
                // time it paints.
                BackgroundImage = bkg;
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            // UserConfirmationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Name = "UserConfirmationView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

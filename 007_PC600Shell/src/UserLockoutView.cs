/*
 * Shows an employee lockout screen with a back button and a supervisor override button. The
 * background is redrawn from the presenter's active employee. The constructor and the
 * ActiveEmployeeChanged subscription set updatePending, and drawing happens at once if the view is
 * visible, otherwise on the next activation. Each activation also decides from the PIN presenter's
 * navigation flags whether a punch was being attempted, and restarts a one-shot idle timer. That
 * result goes to the override request and to the back-button timeout path, while timer expiry and
 * clicks on the view pass true.
 */
using System;
using OpenNETCF;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;
using Resources = PC600.Shell.Properties.Resources;

namespace PC600.Shell
{
    public class UserLockoutView : ViewBase
    {
        private const int Y_PADDING_FIRST_GAP = 50;
        private const int Y_PADDING_SECOND_THIRD_GAP = 25;
        private const int Y_PADDING_CENTER_LINE = 5;
        private const int HEADER_MAX_CHARS = 27;
        private const int BODY_MAX_CHARS = 20;
        private const int BODY2_MAX_CHARS = 15;

        private IActiveEmployeePresenter Presenter { get; set; }
        private IPINPresenter PINPresenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private IConfigurationService ConfigService { get; set; }

        private Timer m_tmrTimeout;
        /// <summary>
        /// Set when the employee may have changed but the background has not been redrawn yet. It
        /// is cleared once drawing is done.
        /// </summary>
        private bool updatePending = false;
        private bool notPunchAttempt = false;

        private System.ComponentModel.IContainer components;
        private ImageButton btnBack;
        private ImageButton btnOverride;

        [EventPublication("event:RequestScreenClick")]
        public event EventHandler RequestScreenClick;

        [InjectionConstructor]
        public UserLockoutView([ServiceDependency] IActiveEmployeePresenter presenter, 
            [ServiceDependency] IPINPresenter pinPresenter, 
            [ServiceDependency] IStringService stringService, 
            [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;            
            this.PINPresenter = pinPresenter;
            StringService = stringService;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            ConfigService = configService;
            updatePending = true;
            InitializeComponent();
            RedrawStrings();

            m_tmrTimeout = new Timer();
            // The timer fires once, because every tick disables it. The presenter is called only
            // while the view exists and is visible.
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
            // The back button goes through OnScreenTimeout, so it respects the visibility check
            // and passes notPunchAttempt rather than the constant true used by the timer and by a
            // click on the view.
            btnBack.Click += (a, d) => OnScreenTimeout();

            btnOverride.UpImage = Resources.EmpOverride_UP;
            btnOverride.DownImage = Resources.EmpOverride_DWN;
            // The override request carries whether this lockout came from a punch attempt, as
            // worked out in OnActivated.
            btnOverride.Click +=
                (a, d) => Presenter.SupervisorOverridePIN(notPunchAttempt);

            Click += (a, d) => Presenter.ScreenTimeout(true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (RequestScreenClick != null)
                RequestScreenClick(this, null);

            base.OnMouseDown(e);
        }

        [EventSubscription("event:ActiveEmployeeChanged", ThreadOption.UserInterface)]
        public void ActiveEmployeeChangedHandler(object sender, GenericEventArgs<IEmployee> employee)
        {
            // When the event is raised off the UI thread, the handler re-posts itself with
            // BeginInvoke and returns, so the code below only runs on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<GenericEventArgs<IEmployee>>(ActiveEmployeeChangedHandler),
                            new[] { sender, employee });
                return;
            }
            // A hidden view only records the change. OnActivated draws it later from
            // Presenter.ActiveEmployee.
            updatePending = true;
            if (Visible)
            {
                UpdateInfo(employee.Value);
                updatePending = false;
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();
            // Draws the deferred change, or the first drawing flagged in the constructor, when the
            // view is activated.
            if (updatePending)
            {
                UpdateInfo(Presenter.ActiveEmployee);
                updatePending = false;
            }
            // Either flag bit makes it a pinned punch. A NavigationType holding only
            // RetryPunchIfFailed still gives isPinnedPunch true and notPunchAttempt false.
            bool isPinnedPunch =
                (this.PINPresenter.NavigationType & NavigationType.DoPunch) == NavigationType.DoPunch ||
                (this.PINPresenter.NavigationType & NavigationType.RetryPunchIfFailed) ==
                NavigationType.RetryPunchIfFailed;
            notPunchAttempt = !isPinnedPunch;
            int timeout = ConfigService.GetCurrentConfiguration().IdleMessageTimeout;
            // Disabling the timer, setting the interval in milliseconds and enabling it again
            // restarts the countdown on each activation.
            m_tmrTimeout.Enabled = false;
            m_tmrTimeout.Interval = timeout;
            m_tmrTimeout.Enabled = true;
        }

        public override void OnScreenTimeout()
        {
            // Ignored while hidden, so nothing happens here while another screen is showing.
            if (!Visible)
            {
                return;
            }            
            Presenter.ScreenTimeout(notPunchAttempt);
        }

        protected override void RedrawStrings()
        {
                  // Only the override button caption is localized here. The lockout texts are
                  // fetched each time the background is drawn.
                  btnOverride.CenterText = StringService.GetString("Override");
        }

        private void UpdateInfo(IEmployee employee)
        {
            UpdateBackground();
        }

        private void UpdateBackground()
        {
            // Each redraw starts from the current BackgroundImage, not from a saved original. The
            // lock image is drawn over it at the origin at its own size, with magenta pixels left
            // transparent.
            var temp = new Bitmap(BackgroundImage);
            using (Brush black = new SolidBrush(GraphicsConfiguration.SystemTextColorLight))
            {
                using (Graphics g = Graphics.FromImage(temp))
                {
                    ImageAttributes imgAttributes = new ImageAttributes();
                    imgAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                    

                    SizeF nameStrSize;

                    int y = 0;
                        #region bg and name drawing

                    Rectangle destRect = new Rectangle(0, 0, Resources.EmpLock_bkgd.Width, Resources.EmpLock_bkgd.Height);
                    g.DrawImage(Resources.EmpLock_bkgd, destRect, 0, 0, destRect.Width, destRect.Height, GraphicsUnit.Pixel, imgAttributes);
                    //parsing -> employee header -> employee fullname
                    if (Presenter.ActiveEmployee != null)
                    {
                        // The string service limits the formatted name to 27 characters, using
                        // first name, '\0' and last name.
                        String fullName = StringService.FormatEmployeeOut(Presenter.ActiveEmployee.FirstName, '\0', Presenter.ActiveEmployee.LastName, HEADER_MAX_CHARS);
                        nameStrSize = g.MeasureString(fullName, GraphicsConfiguration.LargeTextFont);
                        // The vertical layout is a 50-pixel gap, the name, a 25-pixel gap, the
                        // status line, a 25-pixel gap, then the body. With a 30-pixel name and a
                        // 35-pixel status line, the status starts at y = 105 and the body at y =
                        // 165.
                        y += Y_PADDING_FIRST_GAP;
                        // The name and status line are centred on the lock image's width, while
                        // the body below is centred on the control's Width.
                        g.DrawString(fullName, GraphicsConfiguration.LargeTextFont, black, ((destRect.Width - nameStrSize.Width) / 2), y);                        
                        y += (int)nameStrSize.Height;

                        //add in a little bit of space
                        y += Y_PADDING_SECOND_THIRD_GAP;

                        using (Font locked = new Font("Trebuchet MS", 21, FontStyle.Bold))
                        {
                            string nameStr;

                            nameStr = StringService.GetString("OutOfSchedule");                        
                            nameStrSize = g.MeasureString(nameStr, locked);
                            g.DrawString(nameStr, locked, black, (destRect.Width - nameStrSize.Width) / 2, y);
                            y += (int)nameStrSize.Height;

                            //add in a little bit of space
                            y += Y_PADDING_SECOND_THIRD_GAP;
                        }

                        StringFormat stringFormat = new StringFormat();
                        stringFormat.Alignment = StringAlignment.Center;

                        // The retry text is wrapped at 15 characters per line. The centred
                        // StringFormat then centres each line inside a rectangle sized to the
                        // measured block.
                        string bodyText = StringService.MakeMultiLine(StringService.GetString("TryAgain"), BODY2_MAX_CHARS);

                        nameStrSize = g.MeasureString(bodyText, GraphicsConfiguration.LargeTextFont);
                       
                        Rectangle textRect = new Rectangle((int)((Width - nameStrSize.Width) / 2), y, (int)nameStrSize.Width, (int)nameStrSize.Height);
                        g.DrawString(bodyText, GraphicsConfiguration.LargeTextFont, black, textRect, stringFormat);
                        y += (int)nameStrSize.Height;

                        // Set only when an employee was drawn. With no active employee, only the
                        // lock image appears and the flag keeps its value.
                        updatePending = false;
                    }
                    #endregion 
                }
            }
            BackgroundImage = temp;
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
        /// Fixed layout at 96 DPI for a 240x320 screen, scaled by DPI. Both buttons sit on the same
        /// row at y = 276.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new ImageButton();
            this.btnOverride = new ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(76, 35);
            this.btnBack.TabIndex = 15;
            // 
            // btnOverride
            // 
            this.btnOverride.Location = new Point(127, 276);
            this.btnOverride.Name = "btnOverride";
            this.btnOverride.Size = new Size(106, 35);
            this.btnOverride.TabIndex = 16;
            // 
            // UserLockoutView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnOverride);
            this.Controls.Add(this.btnBack);
            this.ForeColor = Color.FromArgb(0, 0, 0);
            this.Name = "UserLockoutView";
            this.Size = new Size(240, 320);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows a full-screen idle clock with the time, an AM/PM marker and the date, and redraws it each
 * time the injected presenter raises TimeChanged. Any tap hands control back through the
 * presenter. The injecting constructor stores the services, subscribes to TimeChanged, builds and
 * styles the controls, then draws the presenter's current time. entryTicks is reset at
 * construction and on each activation, and it gates a memory check. Once three minutes have
 * passed, each visible time tick asks the admin presenter whether memory use is in warning mode
 * and, if so, has it reboot. Activation itself reboots at once when memory use is in error mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF;
using OpenNETCF.IoC;
using OpenNETCF.Windows.Forms;
using PC600.Infrastructure.Constants;
using OpenNETCF.Extensions;

using System.Drawing;
using PC600.Infrastructure.Presenters;
using NETLogger;

namespace PC600.Shell
{
    class IdleView : ViewBase
    {
        // Number of minutes after screen wakes up to check for high memory usage
        private const int TimeoutMemCheckWarning = 3;

        // Time since the screen wakeup
        private int entryTicks;

        private System.ComponentModel.IContainer components;
        private ImageButton date;
        private ImageButton time;
        private ImageButton ampm;

        // Properties within the constructor
        private IConfigurationService ConfigurationService { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private ScreenIdlePresenter Presenter { get; set; }
        private IAdminMenuPresenter AdminPresenter { get; set; }

        [InjectionConstructor]
        public IdleView([ServiceDependency] IConfigurationService configService
                    , [ServiceDependency] IStringService stringService
                    , [ServiceDependency] ScreenIdlePresenter presenter
                    , [ServiceDependency] IAdminMenuPresenter adminPresenter)
            : base(true)
        {
            this.Presenter = presenter;
            this.ConfigurationService = configService;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.StringService = stringService;
            this.AdminPresenter = adminPresenter;

            // Each tick both redraws the clock and may run the memory check in
            // Presenter_TimeChanged.
            this.Presenter.TimeChanged += new EventHandler<GenericEventArgs<DateTime>>(Presenter_TimeChanged);
            // InitializeComponent creates the date, time and ampm buttons that InitializeControls
            // then styles with fonts from GraphicsConfiguration, so these two calls must stay in
            // this order and after the services above are stored.
            InitializeComponent();
            InitializeControls();

            this.AccessMode = PC600.Infrastructure.Constants.AccessMode.UserAccess;

            // Record idle start
            this.entryTicks = System.Environment.TickCount;

            // Update the time on the Idle Screen
            DrawTime(this.Presenter.CurrentTime);
        }

        /// <summary>
        /// The visibility and memory checks run on the UI thread through InvokeIfRequired, so
        /// Visible is read there. The clock is redrawn whether or not the view is visible, and
        /// DrawTime does its own thread marshalling.
        /// </summary>
        void Presenter_TimeChanged(object sender, GenericEventArgs<DateTime> e)
        {
            this.InvokeIfRequired(t => {
                if (this.Visible)
                {
                    NetLogger.Instance.WriteLine("IdleView: TimeChanged");

                    // The limit is 3 * 60 * 1000 = 180000 ms of TickCount since entryTicks; a tick
                    // 200000 ms after activation checks warning mode, while one at 120000 ms does
                    // not.
                    if ((System.Environment.TickCount - this.entryTicks) >=
                        TimeoutMemCheckWarning * 60 * 1000)
                    {
                        NetLogger.Instance.WriteLine("IdleView: Check IsMemoryUsageInWarning");

                        if (this.AdminPresenter.IsMemoryUsageInWarningMode)
                        {
                            this.AdminPresenter.RebootDueToMemoryUsage();
                        }
                    }
                }
                else
                {
                    NetLogger.Instance.WriteLine("IdleView: Not Visible");
                }
            });

            DrawTime(e.Value);
        }

        /// <summary>
        /// Restarts the three-minute window so the warning check waits afresh after each
        /// activation. If memory use is already in error mode, it reboots immediately rather than
        /// waiting for a tick.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            NetLogger.Instance.WriteLine("IdleView: OnActivated");

            // Record idle start
            this.entryTicks = System.Environment.TickCount;

            if (this.AdminPresenter.IsMemoryUsageInErrorMode)
            {
                this.AdminPresenter.RebootDueToMemoryUsage();
            }
        }

        /// <summary>
        /// In 12-hour mode 14:05 shows "2:05" with the PM designator and 9:30 shows "9:30" with AM,
        /// chosen by Hour &lt; 12. 24-hour mode, also used for any other ClockType, shows "14:05"
        /// and hides the AM/PM button. The date text comes from StringService in both modes.
        /// </summary>
        private void DrawTime(DateTime newTime)
        {
            this.InvokeIfRequired(t =>
            {
                switch (this.Presenter.ClockType)
                {
                    case ClockType.Clock12hr:
                        this.time.CenterText = newTime.ToString("h:mm");

                        if (newTime.Hour < 12)
                            this.ampm.RightText = StringService.AMDesignator;
                        else
                            this.ampm.RightText = StringService.PMDesignator;

                        this.ampm.Visible = true;

                        break;
                    case ClockType.Clock24hr:
                    default:
                        this.time.CenterText = newTime.ToString("HH:mm");
                        this.ampm.Visible = false;
                        break;
                }

                this.date.CenterText = StringService.GetFormattedDate(newTime);
            });
        }

        /// <summary>
        /// Builds only the child controls: no services are stored, TimeChanged is not subscribed
        /// and InitializeControls is not run.
        /// </summary>
        public IdleView()
            : base(true)
        {
            InitializeComponent();
        }

        private void InitializeControls()
        {
            this.BackgroundImage = Properties.Resources.IdleBackground;

            this.time.Font = GraphicsConfiguration.IdleTimeFont;
            this.time.UpTextColor = Color.White;
            // Each label button forwards MouseDown to Dismiss, so a tap over a label leaves the
            // idle view just as a tap on the background does; click sounds are turned off for all
            // three.
            this.time.MouseDown += control_MouseDown;
            this.time.PlayClickSound = false;

            this.ampm.Font = GraphicsConfiguration.IdleAMPMFont;
            this.ampm.UpTextColor = Color.White;
            this.ampm.MouseDown += control_MouseDown;
            this.ampm.PlayClickSound = false;

            this.date.Font = GraphicsConfiguration.IdleHeaderFooterFont;
            this.date.UpTextColor = Color.White;
            this.date.MouseDown += control_MouseDown;
            this.date.PlayClickSound = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// The base handler is not called; a press on the view's own surface only dismisses it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Dismiss();
        }

        private void Dismiss()
        {
            // Let the presenter know and they'll start the proper
            // workflow
            Presenter.OnIdleScreenDismissed();

            NetLogger.Instance.WriteLine("IdleView->Dismiss()");
        }

        void control_MouseDown(object sender, MouseEventArgs e)
        {
            this.Dismiss();
        }

        /// <summary>
        /// Releases the designer components container, when one exists, before the base class
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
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
            this.date = new PC600.Shell.ImageButton();
            this.time = new PC600.Shell.ImageButton();
            this.ampm = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            // 
            // date
            // 
            this.date.Location = new System.Drawing.Point(0, 264);
            this.date.Name = "date";
            this.date.Size = new System.Drawing.Size(240, 56);
            this.date.TabIndex = 23;
            // 
            // time
            // 
            this.time.Location = new System.Drawing.Point(3, 92);
            this.time.Name = "time";
            this.time.Size = new System.Drawing.Size(234, 104);
            this.time.TabIndex = 24;
            // 
            // ampm
            // 
            this.ampm.Location = new System.Drawing.Point(162, 196);
            this.ampm.Name = "ampm";
            this.ampm.Size = new System.Drawing.Size(62, 43);
            this.ampm.TabIndex = 25;
            // 
            // IdleView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ampm);
            this.Controls.Add(this.date);
            this.Controls.Add(this.time);
            this.Name = "IdleView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

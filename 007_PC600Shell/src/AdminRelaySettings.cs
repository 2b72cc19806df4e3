/*
 * Admin screen for relay settings. It lets the user pick one of three relay modes, set a relay
 * duration of 1 to 99 seconds, open the signal event schedule, fire a test, or go back to the
 * admin home. The constructor builds the controls, tags each mode button with its RelayMode and
 * wires the press handlers. ModeChange then locks the chosen button down, shows the schedule
 * controls only for SignalAccel, and writes the mode to the presenter. The view keeps no settings
 * of its own: the constructor and OnActivated read RelayMode and RelayDurationSeconds from the
 * IAdminMenuPresenter, and every mode or duration change is written straight back to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenNETCF.IoC;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;
using OpenNETCF.Schedule;
using PC600.Infrastructure.Constants;

namespace PC600.Shell
{
    public class AdminRelaySettings : ViewBaseAdmin
    {
        private const int HEADER_MAX_CHARS = 27;

        private Font timeFont;
        private Font headerFont;
        private Font buttonFont;
        private Font largeFont;
        /// <summary>
        /// Mode last applied by ModeChange, taken from the pressed button's Tag and written to the
        /// presenter at the same time.
        /// </summary>
        private RelayMode m_relay;
        private ListScroller buttonScroller;
        private System.ComponentModel.IContainer components;
        private ImageButton btnBack;
        private ImageButton header;
        private ImageButton btnSecondsDown;
        private ImageButton btnSecondsUp;
        private ImageButton lblSeconds;
        private ImageButton lblMode;
        private ImageButton lblSignalEvents;
        private ImageButton btnSchedule;
        private ImageButton lblDuration;
        private ImageButton btnRelayModeOff;
        private ImageButton btnRelayModeAccess;
        private ImageButton btnRelayModeSignal;
        private ImageButton testRelayButton;

        /// <summary>
        /// Built by the IoC container with the presenter and services injected. The steps run in
        /// order: InitializeComponent must create the controls before strings, images, Tags and
        /// handlers are set on them, and the closing UpdateScheduleButtonState call needs the Tags
        /// already in place.
        /// </summary>
        [InjectionConstructor]
        public AdminRelaySettings([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService,
            [ServiceDependency] IConfigurationService configService)
            : base(true) 
        {
            Presenter = presenter;
            // Every font and text color set below is read from this configuration, so it must be
            // assigned first.
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            StringService = stringService;

            InitializeComponent();

            // Initialize the display strings
            RedrawStrings();

            // Set the images for the buttons, both in the up and
            // down directions.
            this.btnSecondsUp.UpImage = Resources.Signal_Up_ButtonUP;
            this.btnSecondsUp.DownImage = Resources.Signal_Up_ButtonDWN;
            this.btnSecondsDown.UpImage = Resources.Signal_Dwn_ButtonUP;
            this.btnSecondsDown.DownImage = Resources.Signal_Dwn_ButtonDWN;
            this.btnSchedule.UpImage = Resources.Signal_UpDwn_ButtonUP;
            this.btnSchedule.DownImage = Resources.Signal_UpDwn_ButtonDWN;
            this.btnBack.UpImage = Resources.BackButtonUP;
            this.btnBack.DownImage = Resources.BackButtonDWN;
            this.btnRelayModeOff.UpImage = Resources.relayModeOffUp;
            this.btnRelayModeOff.DownImage = Resources.relayModeOffDown;
            this.btnRelayModeAccess.UpImage = Resources.relayModeAccessUp;
            this.btnRelayModeAccess.DownImage = Resources.relayModeAccessDown;
            this.btnRelayModeSignal.UpImage = Resources.relayModeSignalUp;
            this.btnRelayModeSignal.DownImage = Resources.relayModeSignalDown;
            // ModeChange unboxes the sender's Tag as a RelayMode, so any button passed to it must
            // carry a RelayMode Tag; unboxing a null Tag throws.
            this.btnRelayModeOff.Tag = RelayMode.NoBehavior;
            this.btnRelayModeSignal.Tag = RelayMode.SignalAccel;
            this.btnRelayModeAccess.Tag = RelayMode.KeypadAccel; ;

            // Set the background displayed when the view is shown
            this.BackgroundImage = Resources.Admin_Signal_Relay_Bkgd;

            // Set the fonts on the display string controls
            timeFont = new Font(
                GraphicsConfiguration.SystemFont.Name,
                GraphicsConfiguration.HugeTextSize - 6,
                GraphicsConfiguration.LargeTextStyle);
            //for the header
            this.headerFont = GraphicsConfiguration.StandardTextFont;
            //for the buttons
            this.buttonFont = GraphicsConfiguration.ButtonTextFont;
            //for the labels
            this.largeFont = GraphicsConfiguration.LargeTextFont;

            // The seconds display gets a custom font that is 6 points smaller than HugeTextSize;
            // the other controls use the shared configured fonts.
            this.lblSeconds.Font = timeFont;
            this.header.Font = GraphicsConfiguration.ButtonTextFont;
            this.lblMode.Font = this.lblSignalEvents.Font = this.btnSchedule.Font = this.lblDuration.Font = GraphicsConfiguration.TitleTextFont;
            this.btnRelayModeAccess.Font = this.btnRelayModeOff.Font = this.btnRelayModeSignal.Font = GraphicsConfiguration.TitleTextFont;
            this.btnBack.Font = buttonFont;
            // All the labels and buttons on the background are not focusable.
            this.lblSeconds.Enabled = this.header.Enabled = this.lblMode.Enabled = this.lblSignalEvents.Enabled = this.lblDuration.Enabled = false;
            // Set the text colors on the buttons
            this.header.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            this.btnBack.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            this.btnBack.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;
            // The duration digits are drawn in lime, while the other labels use the configured
            // light system color.
            this.lblSeconds.UpTextColor = Color.Lime;
            this.lblMode.UpTextColor = this.lblDuration.UpTextColor = this.lblSignalEvents.UpTextColor = GraphicsConfiguration.SystemTextColorLight;
            // Handle the click action for the buttons.

            this.btnRelayModeAccess.MouseDown += new System.Windows.Forms.MouseEventHandler(ModeChange);
            this.btnRelayModeSignal.MouseDown += new System.Windows.Forms.MouseEventHandler(ModeChange);
            this.btnRelayModeOff.MouseDown += new System.Windows.Forms.MouseEventHandler(ModeChange);

            this.btnSecondsUp.MouseDown += new System.Windows.Forms.MouseEventHandler(TimeChangeButtonClick);
            this.btnSecondsDown.MouseDown += new System.Windows.Forms.MouseEventHandler(TimeChangeButtonClick);

            // Back and Schedule only ask the presenter to navigate; this view saves nothing on
            // leaving, because every change has already been written through.
            this.btnBack.Click += (a, s) => { Presenter.RequestAdminHome(); };
            this.btnSchedule.Click += (a, d) => { Presenter.RequestSignalEventSchedule(); };
            
            this.testRelayButton.UpImage = Resources.AddButtonUP;
            this.testRelayButton.DownImage = Resources.AddButtonDWN;
            this.testRelayButton.Font = GraphicsConfiguration.ButtonTextFont;
            // The scroller is created through the root work item's item collection and attached to
            // the two seconds buttons. This has to happen after InitializeComponent, which creates
            // those buttons.
            buttonScroller = RootWorkItem.Items.AddNew<ListScroller>();
            buttonScroller.Attach(
                new List<ImageButton>{
                this.btnSecondsUp,
                this.btnSecondsDown
            });
            // Applies the stored mode at startup. Through ModeChange this also writes RelayMode
            // and SchedulerEnabled back to the presenter and loads the stored duration into the
            // display.
            UpdateScheduleButtonState(Presenter.RelayMode);
        }

        /// <summary>
        /// Maps a RelayMode to its button and runs ModeChange as if that button had been pressed,
        /// so startup and activation use the same path as a user press. The e argument is null,
        /// which ModeChange never reads.
        /// </summary>
        private void UpdateScheduleButtonState(RelayMode mode)
        {
            ImageButton toTouch = null;
            switch(mode)
            {
                case RelayMode.KeypadAccel:
                    toTouch = btnRelayModeAccess;
                    break;

                case RelayMode.NoBehavior:
                    toTouch = btnRelayModeOff;
                    break;

                case RelayMode.SignalAccel:
                    toTouch = btnRelayModeSignal;
                    break;
            }

            ModeChange(toTouch, null); 
        }


        private IAdminMenuPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        /// <summary>
        /// Makes the pressed mode button the only one held down and sets schedule visibility. Only
        /// SignalAccel enables the presenter's scheduler and shows the Schedule button and its
        /// label; the other two modes hide them. The display is then reloaded and the chosen mode
        /// is stored.
        /// </summary>
        void ModeChange(object sender, EventArgs e)
        {
            //Set the appearance
            if (sender == this.btnRelayModeOff)
            {
                this.btnRelayModeOff.PressDownAndLocked(true);
                this.btnRelayModeAccess.PressUpAndUnlock();
                this.btnRelayModeSignal.PressUpAndUnlock();
                Presenter.SchedulerEnabled = false;
                btnSchedule.Visible = lblSignalEvents.Visible = false;  //reset the scheduler button
            }
            else if (sender == this.btnRelayModeAccess)
            {
                this.btnRelayModeAccess.PressDownAndLocked(true);
                this.btnRelayModeSignal.PressUpAndUnlock();
                this.btnRelayModeOff.PressUpAndUnlock();
                Presenter.SchedulerEnabled = false;
                btnSchedule.Visible = lblSignalEvents.Visible = false;  //reset the scheduler button
            }
            else if (sender == this.btnRelayModeSignal)
            {
                this.btnRelayModeSignal.PressDownAndLocked(true);
                this.btnRelayModeOff.PressUpAndUnlock();
                this.btnRelayModeAccess.PressUpAndUnlock();
                Presenter.SchedulerEnabled = true;
                btnSchedule.Visible = lblSignalEvents.Visible = true;  //initial scheduler button
            }

            // TimeChangeButtonClick writes each change through to the presenter, so reloading here
            // shows the stored duration rather than discarding an edit.
            InitializeTimeDisplay();
            // The chained assignment stores the Tag's mode both in the presenter and in m_relay.
            m_relay = Presenter.RelayMode = (RelayMode)((ImageButton)sender).Tag;
        }
        /// <summary>
        /// Current duration shown in lblSeconds. The buttons keep it within 1 to 99. The initial 1
        /// is replaced by the presenter's value whenever InitializeTimeDisplay runs.
        /// </summary>
        int durationSeconds = 1;
        /// <summary>
        /// Changes the duration by one second, clamped to 1 to 99, and shows it padded to two
        /// digits. For example, 9 becomes "10" on Up, and 10 becomes "09" on Down. At 99, Up
        /// changes nothing, and at 1, Down changes nothing. The presenter is written on every
        /// press, including presses at a limit.
        /// </summary>
        void TimeChangeButtonClick(object sender, EventArgs e)
        {
            if (sender == this.btnSecondsUp && durationSeconds < 99)
            {
                this.lblSeconds.CenterText = (++durationSeconds).ToString().PadLeft(2, '0');
            }
            else if (sender == this.btnSecondsDown && durationSeconds > 1)
            {
                this.lblSeconds.CenterText = (--durationSeconds).ToString().PadLeft(2, '0');
            }
            Presenter.RelayDurationSeconds = durationSeconds;
        }

        /// <summary>
        /// Filled by the container through property injection rather than through the constructor.
        /// </summary>
        [ServiceDependency]
        private IScheduleService ScheduleService
        {
            get;
            set;
        }

        /// <summary>
        /// Re-syncs the controls with the stored settings each time the view is shown. After all
        /// three mode buttons are released and the stored one is locked, UpdateScheduleButtonState
        /// runs ModeChange, which repeats the lock, sets the schedule controls' visibility and
        /// rewrites the mode to the presenter.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            //Reset the buttons & time; recalling values from the store
            this.btnRelayModeOff.PressUpAndUnlock();
            this.btnRelayModeSignal.PressUpAndUnlock();
            this.btnRelayModeAccess.PressUpAndUnlock();

            if (Presenter.RelayMode == RelayMode.NoBehavior)
            {
                this.btnRelayModeOff.PressDownAndLocked(true);
            }
            else if (Presenter.RelayMode == RelayMode.KeypadAccel)
            {
                this.btnRelayModeAccess.PressDownAndLocked(true);
            }
            else if (Presenter.RelayMode == RelayMode.SignalAccel)
            {
                this.btnRelayModeSignal.PressDownAndLocked(true);
            }
            UpdateScheduleButtonState(Presenter.RelayMode);
            InitializeTimeDisplay();
        }

        public override void OnScreenTimeout()
        {
            // Only a visible instance forwards the timeout to the presenter; a hidden one ignores
            // it.
            if (!this.Visible) return;
            Presenter.ScreenTimeout();
        }

        /// <summary>
        /// Loads all display text from the string service by key, so the view can be redrawn with
        /// other strings. The duration caption goes through MakeMultiLine with 15 so it spans lines
        /// in the 114x44 lblDuration control.
        /// </summary>
        protected override void RedrawStrings() {
            this.header.CenterText = StringService.GetString("RelaySettings");
            this.btnSchedule.CenterText = StringService.GetString("Schedule");
            this.lblMode.LeftText = StringService.GetString("Mode");
            this.lblSignalEvents.LeftText = StringService.GetString("SignalEvents");
            this.lblDuration.LeftText = StringService.MakeMultiLine(StringService.GetString("DurationSeconds"), 15);
            this.btnRelayModeOff.CenterText = StringService.GetString("OFF");
            this.btnRelayModeAccess.CenterText = StringService.GetString("Access");
            this.btnRelayModeSignal.CenterText = StringService.GetString("Signal");
            testRelayButton.CenterText = StringService.GetString("TestRelay");
        }



        /// <summary>
        /// Reads the stored duration into the field and the display, padded to two digits, so 5
        /// shows as "05".
        /// </summary>
        private void InitializeTimeDisplay()
        {
            durationSeconds = Presenter.RelayDurationSeconds;
            lblSeconds.CenterText = durationSeconds.ToString().PadLeft(2, '0');
        }        

        /// <summary>
        /// Builds a composite background and per-label images. It copies the current background,
        /// draws AdminClockSetBkgd over it, and sets the result as the background. Then, for each
        /// label whose UpImage is still null, it crops the same-sized region of
        /// Admin_Signal_Relay_Bkgd into a new bitmap.
        /// </summary>
        private void UpdateBackground()
        {
            // We need to update the background image to include
            // the image data that will serve as the button background.  
            // First copy the background.
            Bitmap background = new Bitmap(this.BackgroundImage);

            // Now copy each of the buttons themselves into the background image.
            using (Graphics g = Graphics.FromImage(background))
            {
                // Set the transparency key
                System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
                // The low and high keys are the same color, so only pixels of exactly (255, 0,
                // 255) are left out of the drawing, and the background shows through there.
                imageAttributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                // Draw the image into the graphics location.
                Rectangle backgroundRect = new Rectangle(0, 0, Resources.AdminClockSetBkgd.Width, Resources.AdminClockSetBkgd.Height);
                g.DrawImage(Resources.AdminClockSetBkgd, backgroundRect, 0, 0, backgroundRect.Width, backgroundRect.Height, GraphicsUnit.Pixel, imageAttributes);

            }
            // Set the new bitmap with the button graphics as the new background.
            this.BackgroundImage = background;

            // Now fill the button images so they will properly clear over the backgound.
            if (header.UpImage == null)
            {
                // The crop uses the control's own bounds as the source rectangle. For the header
                // at (9,5) with size 218x20, that means source pixels x 9 to 226 and y 5 to 24,
                // drawn at the new bitmap's origin.
                Bitmap image = new Bitmap(this.header.Width, this.header.Height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.DrawImage(Resources.Admin_Signal_Relay_Bkgd, 0, 0, new Rectangle(this.header.Left, this.header.Top,
                        this.header.Width, this.header.Height), GraphicsUnit.Pixel);
                }
                this.header.UpImage = image;
            }
            if (lblSeconds.UpImage == null)
            {
                Bitmap image = new Bitmap(this.lblSeconds.Width, this.lblSeconds.Height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.DrawImage(Resources.Admin_Signal_Relay_Bkgd, 0, 0, new Rectangle(this.lblSeconds.Left, this.lblSeconds.Top,
                        this.lblSeconds.Width, this.lblSeconds.Height), GraphicsUnit.Pixel);
                }
                this.lblSeconds.UpImage = image;
            }
            if (lblMode.UpImage == null)
            {
                Bitmap image = new Bitmap(this.lblMode.Width, this.lblMode.Height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.DrawImage(Resources.Admin_Signal_Relay_Bkgd, 0, 0, new Rectangle(this.lblMode.Left, this.lblMode.Top,
                        this.lblMode.Width, this.lblMode.Height), GraphicsUnit.Pixel);
                }
                this.lblMode.UpImage = image;
            }
            if (lblSignalEvents.UpImage == null)
            {
                Bitmap image = new Bitmap(this.lblSignalEvents.Width, this.lblSignalEvents.Height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.DrawImage(Resources.Admin_Signal_Relay_Bkgd, 0, 0, new Rectangle(this.lblSignalEvents.Left, this.lblSignalEvents.Top,
                        this.lblSignalEvents.Width, this.lblSignalEvents.Height), GraphicsUnit.Pixel);
                }
                this.lblSignalEvents.UpImage = image;
            }
            if (lblDuration.UpImage == null)
            {
                Bitmap image = new Bitmap(this.lblDuration.Width, this.lblDuration.Height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.DrawImage(Resources.Admin_Signal_Relay_Bkgd, 0, 0, new Rectangle(this.lblDuration.Left, this.lblDuration.Top,
                        this.lblDuration.Width, this.lblDuration.Height), GraphicsUnit.Pixel);
                }
                this.lblSignalEvents.UpImage = image;
            }
            
        }

        /// <summary>
        /// Wired in InitializeComponent rather than in the constructor; it only asks the presenter
        /// to fire the relay.
        /// </summary>
        private void testRelayButton_Click(object sender, EventArgs e)
        {
            this.Presenter.FireRelay();
        }

        /// <summary>
        /// Disposes the designer component container, when one exists, before the base class cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 240x320 view. The three mode buttons sit side by side at y 56. The
        /// seconds Up and Down buttons frame the 50x50 digit display at x 148, and Back and Test
        /// Relay share the bottom row at y 276.
        /// </summary>
        private void InitializeComponent() {
            this.btnBack = new ImageButton();
            this.header = new ImageButton();
            this.btnSecondsDown = new ImageButton();
            this.btnSecondsUp = new ImageButton();
            this.lblSeconds = new ImageButton();
            this.lblMode = new ImageButton();
            this.lblSignalEvents = new ImageButton();
            this.btnSchedule = new ImageButton();
            this.lblDuration = new ImageButton();
            this.btnRelayModeSignal = new ImageButton();
            this.btnRelayModeAccess = new ImageButton();
            this.btnRelayModeOff = new ImageButton();
            this.testRelayButton = new ImageButton();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 0;
            // 
            // header
            // 
            this.header.Location = new System.Drawing.Point(9, 5);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(218, 20);
            this.header.TabIndex = HEADER_MAX_CHARS;
            // 
            // btnSecondsDown
            // 
            this.btnSecondsDown.Location = new System.Drawing.Point(123, 237);
            this.btnSecondsDown.Name = "btnSecondsDown";
            this.btnSecondsDown.Size = new System.Drawing.Size(97, 25);
            this.btnSecondsDown.TabIndex = 40;
            // 
            // btnSecondsUp
            // 
            this.btnSecondsUp.Location = new System.Drawing.Point(123, 144);
            this.btnSecondsUp.Name = "btnSecondsUp";
            this.btnSecondsUp.Size = new System.Drawing.Size(97, 25);
            this.btnSecondsUp.TabIndex = 39;
            // 
            // lblSeconds
            // 
            this.lblSeconds.Location = new System.Drawing.Point(148, 177);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(50, 50);
            this.lblSeconds.TabIndex = 41;
            // 
            // lblMode
            // 
            this.lblMode.Location = new System.Drawing.Point(27, 58);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(50, 20);
            this.lblMode.TabIndex = 42;
            // 
            // lblSignalEvents
            // 
            this.lblSignalEvents.Location = new System.Drawing.Point(27, 102);
            this.lblSignalEvents.Name = "lblSignalEvents";
            this.lblSignalEvents.Size = new System.Drawing.Size(88, 20);
            this.lblSignalEvents.TabIndex = 43;
            // 
            // btnSchedule
            // 
            this.btnSchedule.Location = new System.Drawing.Point(123, 100);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(97, 25);
            this.btnSchedule.TabIndex = 44;
            // 
            // lblDuration
            // 
            this.lblDuration.Location = new System.Drawing.Point(28, 180);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(114, 44);
            this.lblDuration.TabIndex = 45;
            // 
            // btnRelayModeSignal
            // 
            this.btnRelayModeSignal.Location = new System.Drawing.Point(173, 56);
            this.btnRelayModeSignal.Name = "btnRelayModeSignal";
            this.btnRelayModeSignal.Size = new System.Drawing.Size(50, 25);
            this.btnRelayModeSignal.TabIndex = 48;
            // 
            // btnRelayModeAccess
            // 
            this.btnRelayModeAccess.Location = new System.Drawing.Point(126, 56);
            this.btnRelayModeAccess.Name = "btnRelayModeAccess";
            this.btnRelayModeAccess.Size = new System.Drawing.Size(48, 25);
            this.btnRelayModeAccess.TabIndex = 47;
            // 
            // btnRelayModeOff
            // 
            this.btnRelayModeOff.Location = new System.Drawing.Point(76, 56);
            this.btnRelayModeOff.Name = "btnRelayModeOff";
            this.btnRelayModeOff.Size = new System.Drawing.Size(50, 25);
            this.btnRelayModeOff.TabIndex = 46;
            // 
            // testRelayButton
            // 
            this.testRelayButton.Location = new System.Drawing.Point(155, 276);
            this.testRelayButton.Name = "testRelayButton";
            this.testRelayButton.Size = new System.Drawing.Size(76, 35);
            this.testRelayButton.TabIndex = 49;
            this.testRelayButton.Click += new System.EventHandler(this.testRelayButton_Click);
            // 
            // AdminRelaySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.testRelayButton);
            this.Controls.Add(this.btnRelayModeSignal);
            this.Controls.Add(this.btnRelayModeAccess);
            this.Controls.Add(this.btnRelayModeOff);
            this.Controls.Add(this.lblDuration);
            this.Controls.Add(this.btnSchedule);
            this.Controls.Add(this.lblSignalEvents);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.btnSecondsDown);
            this.Controls.Add(this.btnSecondsUp);
            this.Controls.Add(this.lblSeconds);
            this.Controls.Add(this.header);
            this.Controls.Add(this.btnBack);
            this.Name = "AdminRelaySettings";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Touch keypad for entering a numeric PIN. Digit buttons append their Tag to the PIN string, Clear
 * drops the last digit, and Enter checks a few reserved codes before handing the PIN to the
 * IPINPresenter. Every change of PIN redraws pinDisplay as a bitmap with one asterisk per digit,
 * over a bar image chosen from the presenter's NavigationType. Fingerprint and access-level events
 * are re-posted to the UI thread, then either submit a matched employee's PIN or redraw the bar.
 * Activation clears the PIN, and Back and screen timeout return control through the presenter.
 */
namespace PC600.Shell {
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    using Microsoft.WindowsCE.Forms;

    using OpenNETCF;
    using OpenNETCF.Extensions;
    using OpenNETCF.IoC;
    using OpenNETCF.IoC.UI;
    using OpenNETCF.Windows.Forms;

    using PC600.Infrastructure.BusinessEntities;
    using PC600.Infrastructure.Constants;
    using PC600.Infrastructure.Presenters;
    using PC600.Infrastructure.Services;
    using PC600.Shell.Views;

    /// <summary>
    /// Pin Entry page of the Functional Shell of PunchClock600
    /// </summary>
    public class PINEntryView : ViewBase {
        #region Constructor
        /// <summary>
        /// Presenter, StringService and GraphicsConfiguration are stored first because
        /// RedrawStrings and the styling below read them. The buttons only exist after
        /// InitializeComponent, so every button setup has to follow it.
        /// </summary>
        [InjectionConstructor]
        public PINEntryView(
            [ServiceDependency] IPINPresenter presenter,
            [ServiceDependency] IStringService stringService,
            [ServiceDependency] IConfigurationService configService) {
                
            this.Presenter = presenter;
            this.StringService = stringService;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();

            InitializeComponent();

            this.RedrawStrings();

            // create references for the centertext control
            // to discriminate number pressed or not
            this.pin0.MouseDown += pinNumberClick;
            // Tag carries the digit that pinNumberClick appends, and CenterText shows the same
            // digit on the button face.
            this.pin0.Tag = this.pin0.CenterText = "0";

            this.pin1.MouseDown += pinNumberClick;
            this.pin1.Tag = this.pin1.CenterText = "1";

            this.pin2.MouseDown += pinNumberClick;
            this.pin2.Tag = this.pin2.CenterText = "2";

            this.pin3.MouseDown += pinNumberClick;
            this.pin3.Tag = this.pin3.CenterText = "3";

            this.pin4.MouseDown += pinNumberClick;
            this.pin4.Tag = this.pin4.CenterText = "4";

            this.pin5.MouseDown += pinNumberClick;
            this.pin5.Tag = this.pin5.CenterText = "5";

            this.pin6.MouseDown += pinNumberClick;
            this.pin6.Tag = this.pin6.CenterText = "6";

            this.pin7.MouseDown += pinNumberClick;
            this.pin7.Tag = this.pin7.CenterText = "7";

            this.pin8.MouseDown += pinNumberClick;
            this.pin8.Tag = this.pin8.CenterText = "8";

            this.pin9.MouseDown += pinNumberClick;
            this.pin9.Tag = this.pin9.CenterText = "9";

            // Handlers hook MouseDown rather than Click, so a key acts as soon as it is pressed.
            this.pinClear.MouseDown += pinClear_Click;
            this.pinEnter.MouseDown += pinEnter_Click;

            this.btnBack.UpImage    = Properties.Resources.BackButtonUP;
            this.btnBack.DownImage  = Properties.Resources.BackButtonDWN;

            // pin buttons look the same except for the text
            this.pin0.UpImage = this.pin1.UpImage = this.pin2.UpImage =
                this.pin3.UpImage = this.pin4.UpImage = this.pin5.UpImage =
                this.pin6.UpImage = this.pin7.UpImage = this.pin8.UpImage =
                this.pin9.UpImage = this.pin0.UpImage = this.pinClear.UpImage =
                this.pinEnter.UpImage = Properties.Resources.pin_button_up;

            this.pin0.DownImage = this.pin1.DownImage = this.pin2.DownImage =
                this.pin3.DownImage = this.pin4.DownImage = this.pin5.DownImage =
                this.pin6.DownImage = this.pin7.DownImage = this.pin8.DownImage =
                this.pin9.DownImage = this.pin0.DownImage = this.pinClear.DownImage = 
                this.pinEnter.DownImage = Properties.Resources.pin_button_dwn;

            // setup formatting
            this.pin0.Font = this.pin1.Font = this.pin2.Font =
                this.pin3.Font = this.pin4.Font = this.pin5.Font =
                this.pin6.Font = this.pin7.Font = this.pin8.Font =
                this.pin9.Font = this.pinClear.Font = this.pinEnter.Font =
                new Font(this.GraphicsConfiguration.SystemFont.Name,
                    this.GraphicsConfiguration.ButtonFontSize,
                    this.GraphicsConfiguration.ButtonFontStyle);

            this.pin0.UpTextColor = this.pin1.UpTextColor = this.pin2.UpTextColor =
                this.pin3.UpTextColor = this.pin4.UpTextColor = this.pin5.UpTextColor =
                this.pin6.UpTextColor = this.pin7.UpTextColor = this.pin8.UpTextColor =
                this.pin9.UpTextColor = this.pinClear.UpTextColor = this.pinEnter.UpTextColor =
                this.GraphicsConfiguration.ButtonTextUpColor;

            this.pin0.DownTextColor = this.pin1.DownTextColor = this.pin2.DownTextColor =
                this.pin3.DownTextColor = this.pin4.DownTextColor = this.pin5.DownTextColor =
                this.pin6.DownTextColor = this.pin7.DownTextColor = this.pin8.DownTextColor =
                this.pin9.DownTextColor = this.pinClear.DownTextColor = this.pinEnter.DownTextColor =
                this.GraphicsConfiguration.ButtonTextDownColor;

            // PIN display
            this.PinDisplayBrush = new SolidBrush(this.GraphicsConfiguration.SystemTextColorLight);
            this.PINFont = this.GraphicsConfiguration.LargeTextFont;

            // Disabled so it takes no touches; it is only the surface whose UpImage DrawPINDisplay
            // replaces.
            this.pinDisplay.Enabled = false;
            this.btnBack.Click += new EventHandler(btnBack_Click);
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Digit presses past this length are dropped, except while they follow the prefix of
        /// PIN_SECRET_EXIT in pinNumberClick.
        /// </summary>
        private const int MAX_PIN_LENGTH = 8;

        /// <summary>
        /// The asterisks are right-aligned this many pixels inside the display's right edge.
        /// </summary>
        private const int PIN_ENTRY_MARGIN = 14;
        /// <summary>
        /// Added after vertical centring, shifting both the asterisks and the caption down.
        /// </summary>
        private const int PIN_ENTRY_Y_OFFSET = 1;
        /// <summary>
        /// Checked by CheckSecretExit on Enter. It is longer than MAX_PIN_LENGTH, so pinNumberClick
        /// lets digits past the limit only while they still match its beginning.
        /// </summary>
        private const string PIN_SECRET_EXIT = "5550100123";
        private const char ASTERISK = '*';

        /// <summary>
        /// Set after the first forced DrawPINDisplay in OnActivated, so later activations skip that
        /// draw.
        /// </summary>
        private bool m_pinDisplayInit = false;
        #endregion

        #region Private Properties
        /// <summary>
        /// The setter ignores equal values, so clearing an already empty PIN does not redraw; any
        /// real change redraws pinDisplay at once.
        /// </summary>
        private string PIN {
            get { return this.m_pin; }
            set {
                if (this.m_pin == value) { return; }

                this.m_pin = value; 
                this.DrawPINDisplay();
            }
        }
        private string m_pin = string.Empty;

        private Font PINFont { get; set; }
        private Bitmap PINDisplayBackground { get; set; }        
        private Brush PinDisplayBrush { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        #endregion

        #region Public Properties
        public IPINPresenter Presenter { get; set; }
        #endregion

        #region Event Handlers
        #region Pin Button Handlers
        /// <summary>
        /// Reserved codes are checked in order. CheckExit and CheckSecretExit end the application
        /// and stop here. CheckIdleChange toggles idle detection. Any PIN that reaches the last
        /// line is validated as a typed PIN number.
        /// </summary>
        private void pinEnter_Click(object sender, System.Windows.Forms.MouseEventArgs e) {
            if( this.CheckExit() ) return;
            if( this.CheckSecretExit() ) return;
            if( this.CheckIdleChange() ) return;            

            this.Presenter.PINEntered(this.PIN, UserValidationTypes.PINNumber);
        }

        private void pinClear_Click(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Returns early on an empty PIN, because Substring would otherwise get a length of -1
            // and throw.
            if (this.PIN.Length == 0) { return; }

            this.PIN = this.PIN.Substring(0, this.PIN.Length - 1);
        }

        private void pinNumberClick(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Example: with eight digits entered, a ninth is kept only if NavigationType is
            // HomeLeft and the nine digits so far begin PIN_SECRET_EXIT; otherwise the press is
            // ignored.
            if( this.PIN.Length + 1 > MAX_PIN_LENGTH ) {
                if( this.Presenter.NavigationType == NavigationType.HomeLeft && PIN_SECRET_EXIT.StartsWith(this.PIN + ((Control)sender).Tag) ) {
                    this.PIN += ((Control)sender).Tag as string;
                }
                return;
            }
           
            this.PIN += ((Control)sender).Tag as string;
        }
        #endregion
        /// <summary>
        /// Back discards the typed digits and turns a LockView navigation back into HomeFull. It
        /// then lets the presenter handle the press as a screen timeout.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e) {
            this.PIN = string.Empty;
            
            if (this.Presenter.NavigationType == NavigationType.LockView) {
                this.Presenter.NavigationType = NavigationType.HomeFull;
            }

            this.Presenter.ScreenTimeout();
        }

        /// <summary>
        /// Off the UI thread, the handler re-posts itself through BeginInvoke with the same
        /// arguments and returns. It redraws only while visible and when the new type is not
        /// HomeFull, because DrawPINDisplay picks its bar image from the presenter's
        /// NavigationType.
        /// </summary>
        [EventSubscription("event:EmployeeAccessLevelChanged", ThreadOption.UserInterface)]
        public void EmployeeAccessLevelChangedHandler(object sender, GenericEventArgs<NavigationType> navType) {
            if(this.InvokeRequired) {
                this.BeginInvoke(new EventHandler((_, x) => this.EmployeeAccessLevelChangedHandler(sender, navType)));
                return;
            }

            if (this.Visible && navType.Value != NavigationType.HomeFull) {
                this.DrawPINDisplay();
            }
        }

        /// <summary>
        /// Uses the same UI-thread re-post. While visible, a non-null matched employee's stored PIN
        /// is submitted with FingerPrint validation, bypassing the keypad and the reserved-code
        /// checks.
        /// </summary>
        [EventSubscription("event:FingerprintUserChange", ThreadOption.UserInterface)]
        public void OnFingerprintUserChange(object sender, GenericEventArgs<IEmployee> employee) {
            if(this.InvokeRequired) {
                this.BeginInvoke(new EventHandler((_, x) => this.OnFingerprintUserChange(sender, employee)));
                return;
            }

            if (this.Visible && employee.Value != null) {
                this.Presenter.PINEntered(employee.Value.EmployeePIN, UserValidationTypes.FingerPrint);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Acts only with a debugger attached. It then exits the application and returns true, so
        /// pinEnter_Click stops.
        /// </summary>
        private bool CheckExit() {
            if( !Debugger.IsAttached ) return false;
            if( PIN != "867530" ) return false;
            Application2.Exit();
            return true;
        }

        /// <summary>
        /// Returns false even after toggling, so pinEnter_Click goes on to submit this code to the
        /// presenter.
        /// </summary>
        private bool CheckIdleChange() {
            if( PIN != "528436" ) return false;
            this.Presenter.ToggleScreenIdleDetection();
            return false;
        }

        /// <summary>
        /// Any failure to start the process is swallowed. After a one-second pause the application
        /// exits whether or not the process started.
        /// </summary>
        private bool CheckSecretExit() {
            if( PIN != PIN_SECRET_EXIT ) return false;
            try {
                Process.Start(@"\windows\explorer.exe",null);
            }
            catch {
            }
            Thread.Sleep(1000);
            Application2.Exit();
            return true;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds a new bitmap off-screen in layers: the form background behind pinDisplay, then
        /// the bar image, then the right-aligned asterisks, then the localised caption at the left,
        /// both vertically centred. The finished bitmap becomes pinDisplay's UpImage.
        /// </summary>
        private void DrawPINDisplay() {
            Bitmap pinBar = null;
            // The bitwise test requires every bit of EmployeeLockPIN, so combined flag values also
            // get the plain PIN_Bar, as does HomeFull. Every other type gets S_PIN_Bar.
            if ((int)(this.Presenter.NavigationType & NavigationType.EmployeeLockPIN) == (int) NavigationType.EmployeeLockPIN || this.Presenter.NavigationType == NavigationType.HomeFull) {
                // non-super user PIN Entry bar
                pinBar = Properties.Resources.PIN_Bar;
            } else {
                pinBar = Properties.Resources.S_PIN_Bar;
            }

            var bitmap = new Bitmap(pinBar.Width, pinBar.Height);
            using (Graphics surface = Graphics.FromImage(bitmap)) {
                // draw background marquee
                surface.DrawImage(this.BackgroundImage, new Rectangle(0, 0, pinBar.Width, pinBar.Height), this.pinDisplay.Left, this.pinDisplay.Top, this.pinDisplay.Width, this.pinDisplay.Height, GraphicsUnit.Pixel, this.GraphicsConfiguration.Transparency);

                // draw the PIN display
                surface.DrawImage(pinBar, new Rectangle(0, 0, pinBar.Width, pinBar.Height), 0, 0, pinBar.Width, pinBar.Height, GraphicsUnit.Pixel, this.GraphicsConfiguration.Transparency);

                // One asterisk per character, so a four-digit PIN draws "****".
                string pin = String.Empty.PadLeft(this.PIN.Length, ASTERISK);
                SizeF pinMetrics = surface.MeasureString(pin, this.PINFont);

                // Example at the designer width of 216: a string 60 pixels wide starts at x = 216
                // - 60 - 14 = 142.
                int x = (int)(this.pinDisplay.Width - pinMetrics.Width - PIN_ENTRY_MARGIN);
                // Example: a display height of 40 and a text height of 20 give y = 1 + (40 - 20) /
                // 2 = 11.
                int y = PIN_ENTRY_Y_OFFSET + ((int)(this.pinDisplay.Height - pinMetrics.Height) / 2);

                surface.DrawString(pin, this.PINFont, this.PinDisplayBrush, x, y);

                string caption = this.StringService.GetString("EnterPIN");
                SizeF captionMetrics = surface.MeasureString(caption, this.GraphicsConfiguration.StandardTextFont);
                // The caption's x is pinDisplay.Left (12 in the designer layout), used here as a
                // left inset inside the bitmap.
                surface.DrawString(caption, this.GraphicsConfiguration.StandardTextFont, this.PinDisplayBrush, this.pinDisplay.Left, PIN_ENTRY_Y_OFFSET + ((int)(this.pinDisplay.Height - captionMetrics.Height) / 2));
            }

            // Each redraw allocates a new Bitmap, so the previous one is disposed before it is
            // replaced rather than left for collection.
            if (this.pinDisplay.UpImage != null) { this.pinDisplay.UpImage.Dispose(); }
            this.pinDisplay.UpImage = bitmap;
        }
        #endregion

        #region Overrided Members
        /// <summary>
        /// InitializeComponent never assigns components, so the null check skips it and only
        /// base.Dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// m_pin starts empty, so the assignment below redraws only when digits are left from an
        /// earlier visit. That is why the first activation needs the explicit draw.
        /// </summary>
        public override void OnActivated() {
            base.OnActivated();

            // clear on every activation
            this.PIN = string.Empty;

            // initial PIN draw to cover the slow animation art refresh
            if (!this.m_pinDisplayInit) {
                this.DrawPINDisplay();
                this.m_pinDisplayInit = true;
            }
        }

        /// <summary>
        /// Hidden instances return at once. Presenter.ScreenTimeout is skipped when all the
        /// EmployeeLockFingerprint flag bits are set.
        /// </summary>
        public override void OnScreenTimeout() {
            if (!this.Visible) { return; }

            // don't inform the presenter of screentimeout here
            // cause it will bubble down from other views that are on top
            // just simply return to main view
            if(((int)this.Presenter.NavigationType & (int)NavigationType.EmployeeLockFingerprint) != (int)NavigationType.EmployeeLockFingerprint) {
                    this.Presenter.ScreenTimeout();
            }

            // forcing this will restore the once inhibited navigation types that were overridden
            // this is actually not needed by PIN view since it doesn't inhibit any
            this.Presenter.NavigationType = this.Presenter.NavigationType;
        }

        /// <summary>
        /// Called from the constructor to set the localised Clear and Enter captions; the digit
        /// captions are fixed there.
        /// </summary>
        protected override void RedrawStrings() {
            this.pinClear.CenterText = StringService.GetString("CLEAR");
            this.pinEnter.CenterText = StringService.GetString("ENTER");
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays out a three-column keypad of 60x37 buttons, with columns 68 pixels apart and rows
        /// 43 apart. The display bar sits on top and Back below. Positions are scaled by DPI from a
        /// 96 DPI base.
        /// </summary>
        private void InitializeComponent() {
            this.pin1 = new PC600.Shell.ImageButton();
            this.pin2 = new PC600.Shell.ImageButton();
            this.pin3 = new PC600.Shell.ImageButton();
            this.pin6 = new PC600.Shell.ImageButton();
            this.pin5 = new PC600.Shell.ImageButton();
            this.pin4 = new PC600.Shell.ImageButton();
            this.pin9 = new PC600.Shell.ImageButton();
            this.pin8 = new PC600.Shell.ImageButton();
            this.pin7 = new PC600.Shell.ImageButton();
            this.pinEnter = new PC600.Shell.ImageButton();
            this.pin0 = new PC600.Shell.ImageButton();
            this.pinClear = new PC600.Shell.ImageButton();
            this.pinDisplay = new PC600.Shell.ImageButton();
            this.btnBack = new PC600.Shell.ImageButton();
            this.SuspendLayout();
            // 
            // pin1
            // 
            this.pin1.Location = new System.Drawing.Point(21, 45);
            this.pin1.Name = "pin1";
            this.pin1.Size = new System.Drawing.Size(60, 37);
            this.pin1.TabIndex = 1;
            // 
            // pin2
            // 
            this.pin2.Location = new System.Drawing.Point(89, 45);
            this.pin2.Name = "pin2";
            this.pin2.Size = new System.Drawing.Size(60, 37);
            this.pin2.TabIndex = 2;
            // 
            // pin3
            // 
            this.pin3.Location = new System.Drawing.Point(157, 45);
            this.pin3.Name = "pin3";
            this.pin3.Size = new System.Drawing.Size(60, 37);
            this.pin3.TabIndex = 3;
            // 
            // pin6
            // 
            this.pin6.Location = new System.Drawing.Point(157, 88);
            this.pin6.Name = "pin6";
            this.pin6.Size = new System.Drawing.Size(60, 37);
            this.pin6.TabIndex = 6;
            // 
            // pin5
            // 
            this.pin5.Location = new System.Drawing.Point(89, 88);
            this.pin5.Name = "pin5";
            this.pin5.Size = new System.Drawing.Size(60, 37);
            this.pin5.TabIndex = 5;
            // 
            // pin4
            // 
            this.pin4.Location = new System.Drawing.Point(21, 88);
            this.pin4.Name = "pin4";
            this.pin4.Size = new System.Drawing.Size(60, 37);
            this.pin4.TabIndex = 4;
            // 
            // pin9
            // 
            this.pin9.Location = new System.Drawing.Point(157, 131);
            this.pin9.Name = "pin9";
            this.pin9.Size = new System.Drawing.Size(60, 37);
            this.pin9.TabIndex = 9;
            // 
            // pin8
            // 
            this.pin8.Location = new System.Drawing.Point(89, 131);
            this.pin8.Name = "pin8";
            this.pin8.Size = new System.Drawing.Size(60, 37);
            this.pin8.TabIndex = 8;
            // 
            // pin7
            // 
            this.pin7.Location = new System.Drawing.Point(21, 131);
            this.pin7.Name = "pin7";
            this.pin7.Size = new System.Drawing.Size(60, 37);
            this.pin7.TabIndex = 7;
            // 
            // pinEnter
            // 
            this.pinEnter.Location = new System.Drawing.Point(157, 174);
            this.pinEnter.Name = "pinEnter";
            this.pinEnter.Size = new System.Drawing.Size(60, 37);
            this.pinEnter.TabIndex = 12;
            // 
            // pin0
            // 
            this.pin0.Location = new System.Drawing.Point(89, 174);
            this.pin0.Name = "pin0";
            this.pin0.Size = new System.Drawing.Size(60, 37);
            this.pin0.TabIndex = 11;
            // 
            // pinClear
            // 
            this.pinClear.Location = new System.Drawing.Point(21, 174);
            this.pinClear.Name = "pinClear";
            this.pinClear.Size = new System.Drawing.Size(60, 37);
            this.pinClear.TabIndex = 10;
            // 
            // pinDisplay
            // 
            this.pinDisplay.Location = new System.Drawing.Point(12, 2);
            this.pinDisplay.Name = "pinDisplay";
            this.pinDisplay.Size = new System.Drawing.Size(216, 40);
            this.pinDisplay.TabIndex = 14;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(12, 217);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 13;
            // 
            // PINEntryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pinDisplay);
            this.Controls.Add(this.pinEnter);
            this.Controls.Add(this.pin0);
            this.Controls.Add(this.pinClear);
            this.Controls.Add(this.pin9);
            this.Controls.Add(this.pin8);
            this.Controls.Add(this.pin7);
            this.Controls.Add(this.pin6);
            this.Controls.Add(this.pin5);
            this.Controls.Add(this.pin4);
            this.Controls.Add(this.pin3);
            this.Controls.Add(this.pin2);
            this.Controls.Add(this.pin1);
            this.Name = "PINEntryView";
            this.Size = new System.Drawing.Size(240, 262);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Fields
        private ImageButton pin1;
        private ImageButton pin2;
        private ImageButton pin3;
        private ImageButton pin6;
        private ImageButton pin5;
        private ImageButton pin4;
        private ImageButton pin9;
        private ImageButton pin8;
        private ImageButton pin7;
        private ImageButton pinEnter;
        private ImageButton pin0;
        private ImageButton pinClear;
        private ImageButton pinDisplay;
        private ImageButton btnBack;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}

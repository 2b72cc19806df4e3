/*
 * Provides a supervisor screen for setting an employee's PIN on a twelve-key on-screen keypad. The
 * constructor styles all keypad buttons from the graphics configuration and wires each digit
 * button's MouseDown to one shared handler, which reads the digit from the button's Tag.
 * OnActivated loads the administered employee's stored PIN into the PIN string. The digit and
 * clear keys edit that string and redraw the display, and Enter passes it to the presenter and
 * empties it. DrawPINDisplay renders the display into a new bitmap on each call and disposes the
 * one it replaces.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public class EmployeeSettingsPINSetView : ViewBaseSupervisor
    {
        /// <summary>
        /// Once the PIN has six characters, pinNumberClick ignores further digit presses.
        /// </summary>
        private const int MAX_PIN_LENGTH = 6;
        /// <summary>
        /// Gap in pixels between the right-aligned PIN text and the right edge of the display.
        /// </summary>
        private const int PIN_ENTRY_MARGIN = 14;
        /// <summary>
        /// Added after vertical centering, so the PIN and the prompt sit one pixel lower.
        /// </summary>
        private const int PIN_ENTRY_Y_OFFSET = 1;
        private System.ComponentModel.IContainer components = null;
        private PC600.Shell.ImageButton pin1;
        private PC600.Shell.ImageButton pin2;
        private PC600.Shell.ImageButton pin3;
        private PC600.Shell.ImageButton pin6;
        private PC600.Shell.ImageButton pin5;
        private PC600.Shell.ImageButton pin4;
        private PC600.Shell.ImageButton pin9;
        private PC600.Shell.ImageButton pin8;
        private PC600.Shell.ImageButton pin7;
        private PC600.Shell.ImageButton pinEnter;
        private PC600.Shell.ImageButton pin0;
        private PC600.Shell.ImageButton pinDel;
        private PC600.Shell.ImageButton pinDisplay;
        private PC600.Shell.ImageButton btnBack;

        [InjectionConstructor]
        public EmployeeSettingsPINSetView(
            [ServiceDependency] IEmployeeAdminPresenter presenter,
            [ServiceDependency] IStringService stringService,
            [ServiceDependency] IConfigurationService configService)
        {
            Presenter = presenter;
            StringService = stringService;
            // Must be assigned before the font and colour assignments below, which read from it.
            GraphicsConfiguration = configService.GetGraphicsConfiguration();
            InitializeComponent();

            // Runs after InitializeComponent because it writes to pinDel and pinEnter, which do
            // not exist before then.
            RedrawStrings();

            pin0.MouseDown += pinNumberClick;
            // The chained assignment gives Tag and CenterText the same digit string;
            // pinNumberClick appends the Tag value, and CenterText is the visible label.
            pin0.Tag = pin0.CenterText = "0";
            pin1.MouseDown += pinNumberClick;
            pin1.Tag = pin1.CenterText = "1";
            pin2.MouseDown += pinNumberClick;
            pin2.Tag = pin2.CenterText = "2";
            pin3.MouseDown += pinNumberClick;
            pin3.Tag = pin3.CenterText = "3";
            pin4.MouseDown += pinNumberClick;
            pin4.Tag = pin4.CenterText = "4";
            pin5.MouseDown += pinNumberClick;
            pin5.Tag = pin5.CenterText = "5";
            pin6.MouseDown += pinNumberClick;
            pin6.Tag = pin6.CenterText = "6";
            pin7.MouseDown += pinNumberClick;
            pin7.Tag = pin7.CenterText = "7";
            pin8.MouseDown += pinNumberClick;
            pin8.Tag = pin8.CenterText = "8";
            pin9.MouseDown += pinNumberClick;
            pin9.Tag = pin9.CenterText = "9";
            // The clear key removes only the last character, as pinBack_Click shows.
            pinDel.MouseDown += pinBack_Click;
            pinEnter.MouseDown += pinEnter_Click;

            btnBack.UpImage = Properties.Resources.BackButtonUP;
            btnBack.DownImage = Properties.Resources.BackButtonDWN;

            Image upImage = Properties.Resources.pin_button_up;
            // All twelve keypad buttons share one up image instance and one down image instance.
            pinEnter.UpImage = pin0.UpImage = pin1.UpImage = pin2.UpImage = pin3.UpImage =
                pin4.UpImage = pin5.UpImage = pin6.UpImage = pin7.UpImage = pin8.UpImage =
                pin9.UpImage = pinDel.UpImage = upImage;

            Image downImage = Properties.Resources.pin_button_dwn;
            pinEnter.DownImage = pin0.DownImage = pin1.DownImage = pin2.DownImage = pin3.DownImage =
                pin4.DownImage = pin5.DownImage = pin6.DownImage = pin7.DownImage = pin8.DownImage =
                pin9.DownImage = pinDel.DownImage = downImage;

            // All twelve buttons share a single Font instance built from the configured system
            // font name, size and style.
            pin0.Font = pin1.Font = pin2.Font = pin3.Font = pin4.Font
                = pin5.Font = pin6.Font = pin7.Font = pin8.Font = pin9.Font
                = pinDel.Font = pinEnter.Font = new Font(GraphicsConfiguration.SystemFont.Name,
                    GraphicsConfiguration.ButtonFontSize, GraphicsConfiguration.ButtonFontStyle);

            pin0.UpTextColor = pin1.UpTextColor = pin2.UpTextColor = pin3.UpTextColor = pin4.UpTextColor
                = pin5.UpTextColor = pin6.UpTextColor = pin7.UpTextColor = pin8.UpTextColor
                = pin9.UpTextColor = pinDel.UpTextColor = pinEnter.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;

            pin0.DownTextColor = pin1.DownTextColor = pin2.DownTextColor = pin3.DownTextColor = pin4.DownTextColor
                = pin5.DownTextColor = pin6.DownTextColor = pin7.DownTextColor = pin8.DownTextColor
                = pin9.DownTextColor = pinDel.DownTextColor = pinEnter.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;

            PinDisplayBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight);
            PINFont = GraphicsConfiguration.LargeTextFont;

            // Disabled so that the display only shows output and takes no input.
            pinDisplay.Enabled = false;

            // Unlike the keypad, which listens to MouseDown, the back button uses Click and hands
            // navigation to the presenter.
            btnBack.Click += (a, d) => { Presenter.RegistrationRequested(); };
        }

        /// <summary>
        /// The key handlers read PIN.Length, so OnActivated must assign PIN before any key press.
        /// </summary>
        private string PIN { get; set; }
        private Font PINFont { get; set; }
        private Bitmap PINDisplayBackground { get; set; }
        private Brush PinDisplayBrush { get; set; }
        public IEmployeeAdminPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        void pinEnter_Click(object sender, MouseEventArgs e)
        {
            // The presenter gets the text as typed. The display is not redrawn here; the next key
            // press redraws it from the emptied string.
            Presenter.ValidateAndPromptNewPIN(PIN);
            PIN = string.Empty;
        }

        void pinBack_Click(object sender, MouseEventArgs e)
        {
            // An empty PIN has nothing to remove, so the method returns without redrawing.
            if (PIN.Length == 0)
                return;

            // For example, "1234" becomes "123" and is then redrawn.
            PIN = PIN.Substring(0, PIN.Length - 1);
            DrawPINDisplay();
        }

        void pinNumberClick(object sender, MouseEventArgs e)
        {
            // With five characters, 5 + 1 <= 6 accepts a sixth digit. With six characters, 7 > 6,
            // so the press is dropped and nothing is redrawn.
            if (PIN.Length + 1 <= MAX_PIN_LENGTH)
            {
                PIN += (sender as ImageButton).Tag as string;
                DrawPINDisplay();
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();
            // Starts from the stored PIN, so its digits appear at once and can be cleared or
            // extended.
            PIN = Presenter.AdministeredEmployee.EmployeePIN;
            DrawPINDisplay();
        }

        public override void OnScreenTimeout()
        {
            // Timeouts that arrive while the view is hidden are ignored.
            if (!this.Visible)
            {
                return;
            }
            Presenter.EmployeeSettingsPINRequested();
        }

        protected override void RedrawStrings()
        {
            // The clear and enter labels come from the string service keys, unlike the digit
            // labels, which are fixed.
            pinDel.CenterText = StringService.GetString("CLEAR");
            pinEnter.CenterText = StringService.GetString("ENTER");
        }

        /// <summary>
        /// Draws the entered PIN and the entry prompt in the pin code display
        /// </summary>
        private void DrawPINDisplay()
        {
            // The size of the PIN_Bar resource sets the size of the bitmap that becomes the
            // display image.
            var backgroundImage = Properties.Resources.PIN_Bar;
            var b = new Bitmap(backgroundImage.Width, backgroundImage.Height);
            using (var g = Graphics.FromImage(b))
            {
                // Passing the same low and high colour makes exactly pure magenta transparent in
                // both draws below.
                var attr = new ImageAttributes();
                attr.SetColorKey(Color.FromArgb(0xFF, 0x00, 0xFF), Color.FromArgb(0xFF, 0x00, 0xFF));
                // Copies the part of the view's own background behind pinDisplay, scaled to the
                // bar's size, so that transparent pixels of the bar show the screen behind it.
                g.DrawImage(this.BackgroundImage,
                    new Rectangle(0, 0, backgroundImage.Width, backgroundImage.Height),
                    this.pinDisplay.Left,
                    this.pinDisplay.Top,
                    this.pinDisplay.Width,
                    this.pinDisplay.Height,
                    GraphicsUnit.Pixel,
                    attr);
                g.DrawImage(backgroundImage,
                    new Rectangle(0, 0, backgroundImage.Width, backgroundImage.Height),
                    0,
                    0,
                    backgroundImage.Width,
                    backgroundImage.Height,
                    GraphicsUnit.Pixel,
                    attr);

                // Right-aligns the PIN and centres it vertically. For example, with width 216,
                // height 40 and a text size of 60 by 20: x = 216 - 60 - 14 = 142, y = 40 - 20 =
                // 20, then 1 + 20 / 2 = 11.
                SizeF size = g.MeasureString(PIN, PINFont);
                int x = (int)(pinDisplay.Width - size.Width - PIN_ENTRY_MARGIN);
                int y = (int)(pinDisplay.Height - size.Height);
                y = (int)(PIN_ENTRY_Y_OFFSET + y / 2);

                g.DrawString(PIN, PINFont, PinDisplayBrush, x, y);

                // The prompt is drawn at pinDisplay.Left in bitmap coordinates, so its left inset
                // equals the control's own left offset. Its vertical centring uses the same
                // one-pixel offset as the PIN.
                string promptText = StringService.GetString("EnterPIN");
                SizeF promptTextSize = g.MeasureString(promptText, GraphicsConfiguration.StandardTextFont);
                g.DrawString(promptText,
                    GraphicsConfiguration.StandardTextFont,
                    PinDisplayBrush,
                    pinDisplay.Left,
                    PIN_ENTRY_Y_OFFSET + (int)(pinDisplay.Height - promptTextSize.Height) / 2);
            }
            // Disposes the bitmap from the previous redraw before replacing it, so repeated key
            // presses do not keep old bitmaps alive.
            if (pinDisplay.UpImage != null)
                pinDisplay.UpImage.Dispose();
            pinDisplay.UpImage = b;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is released here, and only on explicit
            // disposal.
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
            this.pinDel = new PC600.Shell.ImageButton();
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
            // pinDel
            // 
            this.pinDel.Location = new System.Drawing.Point(21, 174);
            this.pinDel.Name = "pinDel";
            this.pinDel.Size = new System.Drawing.Size(60, 37);
            this.pinDel.TabIndex = 10;
            // 
            // pinDisplay
            // 
            this.pinDisplay.Location = new System.Drawing.Point(12, 2);
            this.pinDisplay.Name = "pinDisplay";
            this.pinDisplay.Size = new System.Drawing.Size(216, 40);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(12, 217);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 13;
            // 
            // EmployeeSettingsPINSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pinDisplay);
            this.Controls.Add(this.pinEnter);
            this.Controls.Add(this.pin0);
            this.Controls.Add(this.pinDel);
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


    }
}

/*
 * Lets an administrator type a Wi-Fi passcode on an on-screen keypad and hands it to the admin
 * presenter. Four mode buttons choose between upper-case, lower-case, number and symbol keypad
 * panels; each panel is created on first use and reports key presses through OnCharChange to
 * InputCharChange, which edits PasscodeText. Every change of PasscodeText redraws the pinDisplay
 * image, which shows the longest tail of the text that fits. Each activation clears the text,
 * hides the last panel and starts a 200 ms timer whose tick selects upper-case mode. OK passes the
 * text to RequestWiFiConnection, and Back asks for the Wi-Fi configuration view.
 */
namespace PC600.Shell
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using Microsoft.WindowsCE.Forms;
    using System.Drawing.Imaging;
    using OpenNETCF.Net.NetworkInformation;

    public class WiFiPasscodeView : ViewBaseAdmin
    {
        private const int MAX_PIN_LENGTH = 6;
        /// <summary>
        /// Left inset of the drawn passcode text; twice this value is subtracted from the display
        /// width when deciding how many characters fit.
        /// </summary>
        private const int PIN_ENTRY_MARGIN = 6;
        /// <summary>
        /// Extra pixels added to the vertically centred text position in DrawPINDisplay.
        /// </summary>
        private const int PIN_ENTRY_Y_OFFSET = 1;
        /// <summary>
        /// Upper bound on passcode length: InputCharChange ignores new characters once the text
        /// already has 99.
        /// </summary>
        private const int MAX_DIGITS = 99;
        /// <summary>
        /// Set on the first activation so the empty display is drawn once; after that, the
        /// PasscodeText setter does the drawing.
        /// </summary>
        private bool m_pinDisplayInit;
        /// <summary>
        /// Keypad mode currently shown; it defaults to AlphaUpper, the first enum value, until
        /// changed.
        /// </summary>
        private WIFI_KEY_ENTRY_MODE m_entryMode;
        private readonly string ABC_UPPER = "ABC";
        private readonly string ABC_LOWER = "abc";
        private readonly string NUMBER = "123";
        private readonly string SPECIAL = "@ & %";
        /// <summary>
        /// Keypad panel currently on screen, or null before the first one is shown; it is hidden on
        /// each mode change and on activation.
        /// </summary>
        private UserControl m_lastPanel;
        private Timer m_tmrTimeout;
        /// <summary>
        /// Keypad panels are created lazily by SwitchMode and then reused; the alpha panel serves
        /// both letter cases.
        /// </summary>
        private PasscodeAlpha m_alphaInput;
        private PasscodeNumeric m_numericInput;
        private PasscodeSpecial m_specialInput;
        /// <summary>
        /// Draw attributes for the background; the constructor makes pure magenta transparent for
        /// UpdateBackground.
        /// </summary>
        private ImageAttributes m_transparency = new ImageAttributes();
        private string m_passcodeText = string.Empty;
        private enum WIFI_KEY_ENTRY_MODE
        {
            AlphaUpper,
            AlphaLower,
            Numerical,
            Special,
        }
     
        private IContainer components;
        private ImageButton back;
        private ImageButton header;
        private Infrastructure.Services.IWiFiService WiFiService { get; set; }
        private ImageButton ok;
        private ImageButton pinDisplay;
        private ImageButton btnAlphaUpper;
        private ImageButton btnAlphaLower;
        private ImageButton btnNumbers;
        private ImageButton btnSymbols;
        private Infrastructure.Presenters.IAdminMenuPresenter Presenter { get; set; }
        private Infrastructure.BusinessEntities.IGraphicsConfiguration GraphicsConfiguration { get; set; }
        private Font PINFont { get; set; }
        private Bitmap PINDisplayBackground { get; set; }
        private Brush PinDisplayBrush { get; set; }

        /// <summary>
        /// Setting a different value redraws the display at once, while assigning the same value
        /// does nothing, which is why OnActivated needs m_pinDisplayInit for the first draw.
        /// </summary>
        private string PasscodeText
        {
            get
            {
                return this.m_passcodeText;
            }

            set
            {
                if (this.m_passcodeText != value)
                {
                    this.m_passcodeText = value;
                    this.DrawPINDisplay();
                }
            }
        }

        [OpenNETCF.IoC.InjectionConstructor]
        public WiFiPasscodeView([OpenNETCF.IoC.ServiceDependency]Infrastructure.Presenters.IAdminMenuPresenter presenter, [OpenNETCF.IoC.ServiceDependency]Infrastructure.Services.IStringService stringService, [OpenNETCF.IoC.ServiceDependency]Infrastructure.Services.IConfigurationService configService, [OpenNETCF.IoC.ServiceDependency]Infrastructure.Services.IWiFiService wiFiService)
            : base(true)
        {
            this.Presenter = presenter;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            this.StringService = stringService;
            this.WiFiService = wiFiService;
            m_transparency.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

            this.InitializeComponent();
            // Layout stays suspended while the buttons are styled below and resumes at the end of
            // the constructor.
            this.SuspendLayout();
            this.UpdateBackground();

            this.m_tmrTimeout = new Timer();
            // This one-shot tick forces upper-case letter mode a short time after activation, so
            // the keypad panel is created after the view is laid out. The timer then stops
            // itself, and OnActivated enables it again on the next visit.
            m_tmrTimeout.Tick += new EventHandler((a, d) => 
            {
                this.ClearModeButtons();
                btnAlphaUpper.PressDownAndLocked(true);
                this.m_entryMode = WIFI_KEY_ENTRY_MODE.AlphaUpper;
                this.SwitchMode(WIFI_KEY_ENTRY_MODE.AlphaUpper);
                this.m_tmrTimeout.Enabled = false;
            });

            this.back.UpImage = Properties.Resources.BackButtonUP;
            this.back.DownImage = Properties.Resources.BackButtonDWN;
            this.back.Click += new EventHandler(this.Back_Click);

            this.header.UpTextColor = this.GraphicsConfiguration.SystemTextColorLight;
            this.header.Font = this.GraphicsConfiguration.ButtonTextFont;
            this.header.Enabled = false;

            this.ok.Font = this.GraphicsConfiguration.TitleTextFont;
            this.ok.UpImage = Properties.Resources.SettingsButtonUP;
            this.ok.DownImage = Properties.Resources.SettingsButtonDWN;
            this.ok.Click += new EventHandler(this.ok_Click);

            this.PinDisplayBrush = new SolidBrush(this.GraphicsConfiguration.SystemTextColorLight);
            this.PINFont = this.GraphicsConfiguration.LargeTextFont;
            // The display is not clickable; DrawPINDisplay replaces its UpImage on every text
            // change.
            this.pinDisplay.Enabled = false;

            this.btnAlphaLower.MouseDown += new MouseEventHandler(this.InputModePress);
            this.btnAlphaUpper.MouseDown += new MouseEventHandler(this.InputModePress);
            this.btnNumbers.MouseDown += new MouseEventHandler(this.InputModePress);
            this.btnSymbols.MouseDown += new MouseEventHandler(this.InputModePress);

            this.btnAlphaLower.CenterText = ABC_LOWER;
            this.btnAlphaUpper.CenterText = ABC_UPPER;
            this.btnNumbers.CenterText = NUMBER;
            this.btnSymbols.CenterText = SPECIAL;
            // Each mode button carries its mode in Tag so the shared InputModePress handler can
            // cast it back.
            this.btnAlphaLower.Tag = WIFI_KEY_ENTRY_MODE.AlphaLower;
            this.btnAlphaUpper.Tag = WIFI_KEY_ENTRY_MODE.AlphaUpper;
            this.btnNumbers.Tag = WIFI_KEY_ENTRY_MODE.Numerical;
            this.btnSymbols.Tag = WIFI_KEY_ENTRY_MODE.Special;
            this.btnAlphaLower.UpImage = this.btnAlphaUpper.UpImage = this.btnNumbers.UpImage = this.btnSymbols.UpImage = Properties.Resources.Alpha_Med_Button_Up;
            this.btnAlphaLower.DownImage = this.btnAlphaUpper.DownImage = this.btnNumbers.DownImage = this.btnSymbols.DownImage = Properties.Resources.Alpha_Med_Button_Dwn;

            // One font instance is shared by all four mode buttons.
            Font buttonFont = new Font(this.GraphicsConfiguration.SystemFont.Name, this.GraphicsConfiguration.SmallTextSize, this.GraphicsConfiguration.ButtonFontStyle);
            this.btnAlphaLower.Font = this.btnAlphaUpper.Font = this.btnNumbers.Font = this.btnSymbols.Font = buttonFont;
            this.btnAlphaLower.UpTextColor = this.btnAlphaUpper.UpTextColor = this.btnNumbers.UpTextColor = this.btnSymbols.UpTextColor = this.GraphicsConfiguration.ButtonTextUpColor;
            this.btnAlphaLower.DownTextColor = this.btnAlphaUpper.DownTextColor = this.btnNumbers.DownTextColor = this.btnSymbols.DownTextColor = this.GraphicsConfiguration.ButtonTextDownColor;

            this.RedrawStrings();

            this.ResumeLayout();
        }

        public override void OnActivated()
        {
            base.OnActivated();
            // Clears any passcode left from a previous visit; this redraws only if text was
            // present.
            this.PasscodeText = string.Empty;

            if (!this.m_pinDisplayInit)
            {
                this.m_pinDisplayInit = true;
                this.DrawPINDisplay();
            }

            // Hides the previous visit's keypad so that none shows until the timer tick selects
            // upper-case mode.
            if (m_lastPanel != null)
            {
                this.m_lastPanel.Hide();
            }

            // Disabling first and then enabling restarts the 200 ms countdown even if the timer
            // was still running.
            this.m_tmrTimeout.Enabled = false;
            this.m_tmrTimeout.Interval = 200;
            this.m_tmrTimeout.Enabled = true;
        }

        /// <summary>
        /// Unlocks all mode buttons, locks the pressed one down, then switches to the mode stored
        /// in its Tag.
        /// </summary>
        private void InputModePress(object sender, EventArgs args)
        {
            this.ClearModeButtons();
            ((ImageButton)sender).PressDownAndLocked(true);
            this.SwitchMode((WIFI_KEY_ENTRY_MODE)((UserControl)sender).Tag);
        }

        private void SwitchMode(WIFI_KEY_ENTRY_MODE mode)
        {
            // m_entryMode changes here only when a panel already exists; before the first panel,
            // the caller must set m_entryMode itself, as the timer tick does, because the switch
            // below reads m_entryMode, not mode.
            if (this.m_entryMode != mode)
            {
                if (this.m_lastPanel != null)
                {
                    this.m_entryMode = mode;
                    this.m_lastPanel.Hide();
                    this.Refresh();
                }
            }

            // Shows the panel for m_entryMode, creating it and adding it to Controls on first use,
            // and records it in m_lastPanel for the next switch.
            switch (this.m_entryMode)
            {
                case WIFI_KEY_ENTRY_MODE.AlphaLower:
                    {
                        if (this.m_alphaInput == null)
                        {
                            // The flag is true here and false in the AlphaUpper case; it picks the
                            // letter case at creation, and later through SetText on the existing
                            // panel.
                            this.m_alphaInput = new PasscodeAlpha(this.GraphicsConfiguration, true, this.StringService);
                            this.m_alphaInput.OnCharChange += new EventHandler<OpenNETCF.GenericEventArgs<char>>(this.InputCharChange);
                            this.m_alphaInput.Left = 11;
                            this.m_alphaInput.Top = 81;
                            this.Controls.Add(this.m_alphaInput);
                        }
                        else
                        {
                            this.m_alphaInput.SetText(true);
                        }

                        this.m_lastPanel = this.m_alphaInput;
                        m_alphaInput.Visible = true;
                        m_alphaInput.Show();
                        break;
                    }

                case WIFI_KEY_ENTRY_MODE.AlphaUpper:
                    {
                        if (this.m_alphaInput == null)
                        {
                            this.m_alphaInput = new PasscodeAlpha(this.GraphicsConfiguration, false, this.StringService);
                            this.m_alphaInput.OnCharChange += new EventHandler<OpenNETCF.GenericEventArgs<char>>(this.InputCharChange);
                            this.m_alphaInput.Left = 11;
                            this.m_alphaInput.Top = 81;
                            this.Controls.Add(this.m_alphaInput);
                        }
                        else
                        {
                            this.m_alphaInput.SetText(false);
                        }

                        this.m_lastPanel = this.m_alphaInput;
                        m_alphaInput.Visible = true;
                        m_alphaInput.Show();
                        break;
                    }

                case WIFI_KEY_ENTRY_MODE.Numerical:
                    {
                        if (this.m_numericInput == null)
                        {
                            this.m_numericInput = new PasscodeNumeric(this.GraphicsConfiguration, this.StringService);
                            this.m_numericInput.OnCharChange += new EventHandler<OpenNETCF.GenericEventArgs<char>>(this.InputCharChange);
                            this.m_numericInput.Left = 11;
                            this.m_numericInput.Top = 81;
                            this.Controls.Add(this.m_numericInput);
                        }

                        this.m_lastPanel = this.m_numericInput;
                        m_numericInput.Visible = true;
                        m_numericInput.Show();
                        break;
                    }

                case WIFI_KEY_ENTRY_MODE.Special:
                    {
                        if (this.m_specialInput == null)
                        {
                            this.m_specialInput = new PasscodeSpecial(this.GraphicsConfiguration, this.StringService);
                            this.m_specialInput.OnCharChange += new EventHandler<OpenNETCF.GenericEventArgs<char>>(this.InputCharChange);
                            this.m_specialInput.Left = 11;
                            this.m_specialInput.Top = 81;
                            this.Controls.Add(this.m_specialInput);
                        }

                        this.m_lastPanel = this.m_specialInput;
                        m_specialInput.Visible = true;
                        m_specialInput.Show();
                        break;
                    }
            }
        }

        private void Back_Click(object sender, EventArgs args)
        {
            this.Presenter.RequestWifiConfigView();
        }

        /// <summary>
        /// Sends the typed text as the second argument; the first is always null here.
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {
            this.Presenter.RequestWiFiConnection(null, PasscodeText);
        }

        private void InputCharChange(object sender, OpenNETCF.GenericEventArgs<char> val)
        {
            // A character value of 0 from a panel means delete: it removes the last character and
            // does nothing when the text is empty.
            if (val.Value == 0)
            {
                if (this.PasscodeText.Length > 0)
                {
                    this.PasscodeText = PasscodeText.Substring(0, PasscodeText.Length - 1);
                }
                return;
            }

            // Appending goes through the setter, so every accepted key redraws the display.
            if (PasscodeText.Length < MAX_DIGITS)
            {
                this.PasscodeText = this.PasscodeText + val.Value;
            }
        }

        /// <summary>
        /// Releases all four mode buttons and repaints them so that only the one locked afterwards
        /// looks pressed.
        /// </summary>
        private void ClearModeButtons()
        {
            this.btnAlphaLower.PressDownAndLocked(false);
            this.btnAlphaUpper.PressDownAndLocked(false);
            this.btnNumbers.PressDownAndLocked(false);
            this.btnSymbols.PressDownAndLocked(false);
            this.btnAlphaLower.ButtonState = ButtonState.Up;
            this.btnAlphaUpper.ButtonState = ButtonState.Up;
            this.btnNumbers.ButtonState = ButtonState.Up;
            this.btnSymbols.ButtonState = ButtonState.Up;
            this.btnAlphaLower.Refresh();
            this.btnAlphaUpper.Refresh();
            this.btnNumbers.Refresh();
            this.btnSymbols.Refresh();
        }

        /// <summary>
        /// Rebuilds the pinDisplay image in layers: the part of the view background behind the
        /// display, the Passcode_Cell frame on top, then the tail of the passcode that fits,
        /// left-aligned and vertically centred.
        /// </summary>
        private void DrawPINDisplay()
        {
            Bitmap bm = Properties.Resources.Passcode_Cell;

            // The new image takes the size of the cell bitmap, not of the control.
            Bitmap okButtonBackground = new Bitmap(bm.Width, bm.Height);
            using (Graphics g = Graphics.FromImage(okButtonBackground))
            {
                // Copy the background of the display
                g.DrawImage(this.BackgroundImage, new Rectangle(0, 0, bm.Width, bm.Height), this.pinDisplay.Left, this.pinDisplay.Top, this.pinDisplay.Width, this.pinDisplay.Height, GraphicsUnit.Pixel,  GraphicsConfiguration.Transparency);

                // Draw in the input box
                g.DrawImage(bm, new Rectangle(0, 0, bm.Width, bm.Height), 0, 0, bm.Width, bm.Height, GraphicsUnit.Pixel, GraphicsConfiguration.Transparency);

                string pinText = string.Empty;

                // The search for the longest fitting suffix starts at 10 characters; shorter texts
                // skip the loop and are shown whole.
                int maxLen = 10;

                // Grows maxLen while the last maxLen characters are narrower than the display
                // width minus both margins, which is 216 - 12 = 204 pixels at the designer size.
                while ((maxLen <= this.PasscodeText.Length) && (g.MeasureString(this.PasscodeText.Substring(this.PasscodeText.Length - maxLen, maxLen), this.PINFont).Width < (this.pinDisplay.Width - PIN_ENTRY_MARGIN * 2)))
                {
                    maxLen++;
                }
                // Steps back to the last length that fit. Example: for 30 characters where 18 fit
                // but 19 do not, the loop stops at 19 and this gives 18. A 5-character text never
                // enters the loop and ends at 9, which covers it whole. If 10 characters are
                // already too wide, the result is 9 without being measured.
                maxLen--;
                if (maxLen >= this.PasscodeText.Length)
                {
                    pinText = this.PasscodeText;
                }
                else
                {
                    pinText = this.PasscodeText.Substring(this.PasscodeText.Length - maxLen, maxLen);
                }

                SizeF strBounds = g.MeasureString(pinText, this.PINFont);
                int xPos = PIN_ENTRY_MARGIN;
                // The cast applies to the height difference before the division: a 19-pixel line
                // in the 25-pixel display gives (25 - 19) / 2 + 1 = 4.
                int yPos = PIN_ENTRY_Y_OFFSET + (int)(this.pinDisplay.Height - strBounds.Height) / 2;

                g.DrawString(pinText, this.PINFont, this.PinDisplayBrush, xPos, yPos);

            }

            bm.Dispose();

            // The previously generated image is disposed before being replaced, so repeated
            // redraws do not pile up bitmaps.
            if (this.pinDisplay.UpImage != null)
            {
                this.pinDisplay.UpImage.Dispose();
            }

            this.pinDisplay.UpImage = okButtonBackground;
        }

        /// <summary>
        /// Header and OK captions are looked up by key from the string service each time strings
        /// are redrawn.
        /// </summary>
        protected override void RedrawStrings()
        {
            this.header.CenterText = StringService.GetString("EnterPasscode");
            this.ok.CenterText = StringService.GetString("OK");
            base.RedrawStrings();
        }

        /// <summary>
        /// Copies the current background and paints Admin_Home_Bkgd over it, leaving that image's
        /// magenta pixels transparent.
        /// </summary>
        private void UpdateBackground()
        {
            Bitmap Image = new Bitmap(this.BackgroundImage);
            using (Graphics g = Graphics.FromImage(Image))
            {
                Rectangle r = new Rectangle(0, 0, Properties.Resources.Admin_Home_Bkgd.Width, Properties.Resources.Admin_Home_Bkgd.Height);
                g.DrawImage(Properties.Resources.Admin_Home_Bkgd, r, 0, 0, r.Width, r.Height, GraphicsUnit.Pixel, this.m_transparency);
            }

            this.BackgroundImage = Image;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The mode-selection timer is created in the constructor, outside the designer
            // components, so it is disposed here separately.
            if (disposing && (this.m_tmrTimeout != null))
            {
                this.m_tmrTimeout.Dispose();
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
            this.back = new ImageButton();
            this.header = new ImageButton();
            this.ok = new ImageButton();
            this.pinDisplay = new ImageButton();
            this.btnAlphaUpper = new ImageButton();
            this.btnAlphaLower = new ImageButton();
            this.btnNumbers = new ImageButton();
            this.btnSymbols = new ImageButton();
            this.SuspendLayout();
            // 
            // back
            // 
            this.back.Location = new Point(10, 270);
            this.back.Name = "back";
            this.back.Size = new Size(76, 35);
            this.back.TabIndex = 15;
            // 
            // header
            // 
            this.header.Location = new Point(11, 0);
            this.header.Name = "header";
            this.header.Size = new Size(216, 29);
            this.header.TabIndex = 25;
            // 
            // ok
            // 
            this.ok.Location = new Point(154, 270);
            this.ok.Name = "ok";
            this.ok.Size = new Size(76, 35);
            this.ok.TabIndex = 26;
            // 
            // pinDisplay
            // 
            this.pinDisplay.Location = new Point(11, 44);
            this.pinDisplay.Name = "pinDisplay";
            this.pinDisplay.Size = new Size(216, 25);
            this.pinDisplay.TabIndex = 27;
            // 
            // btnAlphaUpper
            // 
            this.btnAlphaUpper.Location = new Point(10, 237);
            this.btnAlphaUpper.Name = "btnAlphaUpper";
            this.btnAlphaUpper.Size = new Size(49, 25);
            this.btnAlphaUpper.TabIndex = 28;
            // 
            // btnAlphaLower
            // 
            this.btnAlphaLower.Location = new Point(66, 237);
            this.btnAlphaLower.Name = "btnAlphaLower";
            this.btnAlphaLower.Size = new Size(49, 25);
            this.btnAlphaLower.TabIndex = 29;
            // 
            // btnNumbers
            // 
            this.btnNumbers.Location = new Point(122, 237);
            this.btnNumbers.Name = "btnNumbers";
            this.btnNumbers.Size = new Size(49, 25);
            this.btnNumbers.TabIndex = 30;
            // 
            // btnSymbols
            // 
            this.btnSymbols.Location = new Point(178, 237);
            this.btnSymbols.Name = "btnSymbols";
            this.btnSymbols.Size = new Size(49, 25);
            this.btnSymbols.TabIndex = 31;
            // 
            // WiFiPasscodeView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnSymbols);
            this.Controls.Add(this.btnNumbers);
            this.Controls.Add(this.btnAlphaLower);
            this.Controls.Add(this.btnAlphaUpper);
            this.Controls.Add(this.pinDisplay);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.header);
            this.Controls.Add(this.back);
            this.Name = "WiFiPasscodeView";
            this.Size = new Size(240, 320);
            this.ResumeLayout(false);
        }
        #endregion

    }
}

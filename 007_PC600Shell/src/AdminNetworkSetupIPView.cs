/*
 * Lets an administrator type an IPv4 address on an on-screen keypad and store it as the IP of the
 * presenter's last network interface. Digit, period and clear presses edit the four octet buffers
 * in IPPortions, with pos marking the octet being typed. Every edit redraws the display through
 * DrawNetworkDisplay, which renders GetIP(false) into a bitmap shown on the digitDisplay button.
 * OnActivated must run before any key press, since it fills the buffers that the handlers trim and
 * index. OK builds the dotted form with GetIP(true), checks it, and then either saves it through
 * the presenter or asks for the entry error view.
 */
using System;
using System.Drawing;

using OpenNETCF.IoC;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;

namespace PC600.Shell
{
    public class AdminNetworkSetupIPView : ViewBaseAdmin
    {
        /// <summary>
        /// Digits per octet; once an octet holds this many, the next digit moves on to the
        /// following octet.
        /// </summary>
        private const int MAX_OCTET_LENGTH = 3;
        /// <summary>
        /// Number of octets; every handler keeps pos between 0 and MAX_OCTETS - 1.
        /// </summary>
        private const int MAX_OCTETS = 4;
        /// <summary>
        /// Subtracted from the view width when DrawNetworkDisplay works out the text's left edge.
        /// </summary>
        private const int ENTRY_MARGIN = 24; // pixels
        private const int ENTRY_Y_OFFSET = 0;

        /// <summary>
        /// Each entry is three spaces after OnActivated, then the digits typed. Readers trim it, so
        /// padding never counts as a digit, and an octet cleared by backspace becomes an empty
        /// string.
        /// </summary>
        private readonly string[] IPPortions = new string[MAX_OCTETS]; // used to hold input for pieces of IP address
        /// <summary>
        /// Index of the octet being edited; it also decides how many separators the display shows.
        /// </summary>
        private int pos;

        private System.ComponentModel.IContainer components;
        private ImageButton digit1;
        private ImageButton digit2;
        private ImageButton digit3;
        private ImageButton digit6;
        private ImageButton digit5;
        private ImageButton digit4;
        private ImageButton digit9;
        private ImageButton digit8;
        private ImageButton digit7;
        private ImageButton digitPeriod;
        private ImageButton digit0;
        private ImageButton digitDel;
        private ImageButton digitDisplay;
        private ImageButton btnBack;
        private ImageButton btnOK;
        private ImageButton lblHeader;

        [InjectionConstructor]
        public AdminNetworkSetupIPView([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService, [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;
            StringService = stringService;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();

            // Must run before RedrawStrings and the handler wiring below, because it creates the
            // buttons they use.
            InitializeComponent();

            RedrawStrings();

            // Set up all the onClick events for the digits
            digit0.MouseDown += digitClick;
            // Tag carries the digit that digitClick appends, so each digit button's Tag must be a
            // one-character string.
            digit0.Tag = digit0.CenterText = "0";

            digit1.MouseDown += digitClick;
            digit1.Tag = digit1.CenterText = "1";

            digit2.MouseDown += digitClick;
            digit2.Tag = digit2.CenterText = "2";

            digit3.MouseDown += digitClick;
            digit3.Tag = digit3.CenterText = "3";

            digit4.MouseDown += digitClick;
            digit4.Tag = digit4.CenterText = "4";

            digit5.MouseDown += digitClick;
            digit5.Tag = digit5.CenterText = "5";

            digit6.MouseDown += digitClick;
            digit6.Tag = digit6.CenterText = "6";

            digit7.MouseDown += digitClick;
            digit7.Tag = digit7.CenterText = "7";

            digit8.MouseDown += digitClick;
            digit8.Tag = digit8.CenterText = "8";

            digit9.MouseDown += digitClick;
            digit9.Tag = digit9.CenterText = "9";

            digitDel.MouseDown += digitBack_Click;
            digitPeriod.MouseDown += digitPeriod_Click;

            // Setup the background images
            this.BackgroundImage = Resources.Admin_IP_Bkgd;
            btnBack.UpImage = Resources.BackButtonUP;
            btnOK.UpImage = Resources.YesNo_UP;

            btnBack.DownImage = Resources.BackButtonDWN;
            btnOK.DownImage = Resources.YesNo_DWN;

            digit0.UpImage =
                digit1.UpImage =
                digit2.UpImage =
                digit3.UpImage =
                digit4.UpImage =
                digit5.UpImage =
                digit6.UpImage =
                digit7.UpImage =
                digit8.UpImage =
                digit9.UpImage =
                digit0.UpImage =
                digitDel.UpImage =
                digitPeriod.UpImage = Resources.NumberButton_UP;

            digit0.DownImage =
                digit1.DownImage =
                digit2.DownImage =
                digit3.DownImage =
                digit4.DownImage =
                digit5.DownImage =
                digit6.DownImage =
                digit7.DownImage =
                digit8.DownImage =
                digit9.DownImage =
                digit0.DownImage =
                digitDel.DownImage =
                digitPeriod.DownImage = Resources.NumberButton_DWN;

            // Setup the button properties
            btnOK.Font =
                digit0.Font =
                digit1.Font =
                digit2.Font =
                digit3.Font =
                digit4.Font =
                digit5.Font =
                digit6.Font =
                digit7.Font =
                digit8.Font =
                digit9.Font =
                digitDel.Font =
                digitPeriod.Font = GraphicsConfiguration.ButtonTextFont;

            lblHeader.DownTextColor =
                btnOK.UpTextColor =
                digit0.UpTextColor =
                digit1.UpTextColor =
                digit2.UpTextColor =
                digit3.UpTextColor =
                digit4.UpTextColor =
                digit5.UpTextColor =
                digit6.UpTextColor =
                digit7.UpTextColor =
                digit8.UpTextColor =
                digit9.UpTextColor =
                digitDel.UpTextColor =
                digitPeriod.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;

            lblHeader.UpTextColor =
                btnOK.DownTextColor =
                digit0.DownTextColor =
                digit1.DownTextColor =
                digit2.DownTextColor =
                digit3.DownTextColor =
                digit4.DownTextColor =
                digit5.DownTextColor =
                digit6.DownTextColor =
                digit7.DownTextColor =
                digit8.DownTextColor =
                digit9.DownTextColor =
                digitDel.DownTextColor =
                digitPeriod.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;

            // Used only by DrawNetworkDisplay for the address text.
            DigitDisplayBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight);
            DigitFont = GraphicsConfiguration.LargeTextFont;

            lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
            // Disable the buttons we do not need
            lblHeader.Enabled = digitDisplay.Enabled = 
                false;

            // Back returns to the network setup view without saving the typed address.
            btnBack.Click += (a, d) => Presenter.RequestNetworkSetupView();
            btnOK.Click += btnOK_Click;
        }

        /// <summary>
        /// The dotted form joins trimmed octets, so an unfinished entry such as 192, period, 168
        /// yields "192.168.." before it reaches IsValidIPv4.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            string ip = GetIP(true);

            if (ConnectivityService.IsValidIPv4(ip))
            {
                System.Net.IPAddress address = null;
                try
                {
                    address = System.Net.IPAddress.Parse(ip);
                }
                catch
                {
                }

                // If IsValidIPv4 accepts the text but Parse throws, address stays null and nothing
                // is saved or shown, so the entry stays on screen.
                if (address != null)
                {
                    // Only the ip field is replaced; the rest of the last network info is written
                    // back unchanged for Presenter.LastNIC.
                    var info = Presenter.GetLastNetworkInfo();
                    info.ip = address;
                    Presenter.SetNetworkInfo(Presenter.LastNIC, info);

                    Presenter.RequestNetworkSetupView();
                }
            }
            else
            {
                Presenter.RequestEntryErrorView();
            }
        }

        private Font DigitFont { get; set; }
        private Brush DigitDisplayBrush { get; set; }

        public IAdminMenuPresenter Presenter { get; set; }

        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        /// <summary>
        /// Moves to the next octet without checking the current one, so the display gains one
        /// separator; on the last octet the press is ignored.
        /// </summary>
        private void digitPeriod_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (pos + 1 < MAX_OCTETS)
            {
                pos++;
                DrawNetworkDisplay();
            }
        }

        /// <summary>
        /// Removes one character from the current octet. When that octet is already empty, it only
        /// steps back to the previous octet, which drops the separator in front of the empty one
        /// from the display but keeps the previous octet's digits. At pos 0 with an empty octet
        /// nothing changes.
        /// </summary>
        private void digitBack_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string part = IPPortions[pos].Trim();
            if (part.Length == 0)
            {
                // Go to previous octet if there's anything to bkspace
                if (pos - 1 >= 0)
                {
                    part = IPPortions[--pos].Trim();
                    DrawNetworkDisplay();
                    // Change previous octet
                    // NOTE: Nothing to do since at the start of a new "part" no characters are entered
                }
                return;
            }
            // For example "192" becomes "19"; removing the last digit leaves "", which trims the
            // same as the padded blank.
            IPPortions[pos] = part.Substring(0, part.Length - 1);
            DrawNetworkDisplay();
        }

        /// <summary>
        /// Appends the pressed button's Tag to the current octet and moves on once the octet is
        /// full. Typing 1, 9, 2, 1 fills octet 0 with "192"; the fourth digit finds it full,
        /// advances pos to 1 and starts "1" there.
        /// </summary>
        private void digitClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Valid entry form for each "part": 1 up to 3 characters.
            // Prepare a new buffer
            string part = null;
            // Move to new buffer if it's invalid
            if (pos < MAX_OCTETS)
            {
                part = IPPortions[pos].Trim();
                if (part.Trim().Length >= MAX_OCTET_LENGTH)
                {
                    pos++;
                    // If still valid then re-extract it
                    if (pos < MAX_OCTETS)
                    {
                        part = IPPortions[pos].Trim();
                    }
                    else
                    {
                        // With the last octet full, pos is held at 3 and part still holds that
                        // full octet, so the length check below drops the digit.
                        pos = MAX_OCTETS - 1;
                    }
                }
            }
            if (part != null)
            {
                if ((part.Length < MAX_OCTET_LENGTH))
                {
                    part += (sender as System.Windows.Forms.Control).Tag as string;
                    // Record the part
                    IPPortions[pos] = part;
                    // Draw it
                    DrawNetworkDisplay();
                }
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();
            // Reset the values
            for (int i = 0; i < IPPortions.Length; i++)
            {
                // Each activation starts a blank entry; untouched octets keep three spaces in the
                // displayed text.
                IPPortions[i] = string.Empty.PadLeft(MAX_OCTET_LENGTH, ' ');
            }
            pos = 0;
            DrawNetworkDisplay();
        }

        /// <summary>
        /// Timeouts raised while the view is hidden are ignored.
        /// </summary>
        public override void OnScreenTimeout()
        {
            if (!this.Visible)
                return;
            Presenter.ScreenTimeout();
        }

        #region Screen stuff
        /// <summary>
        /// The PERIOD string is also the separator in the displayed address, so the key label and
        /// the shown separator match.
        /// </summary>
        protected override void RedrawStrings()
        {
            digitDel.CenterText = StringService.GetString("CLEAR");
            digitPeriod.CenterText = StringService.GetString("PERIOD");
            lblHeader.CenterText = StringService.GetString("IPAddress");
            btnOK.CenterText = StringService.GetString("OK");
        }

        /// <summary>
        /// Composes a new bitmap the size of the cell image from three layers: the part of the view
        /// background under digitDisplay, the cell image over it, and the address text. The result
        /// becomes digitDisplay's up image.
        /// </summary>
        private void DrawNetworkDisplay()
        {
            // Extract the cells image
            Bitmap btmIPCells = Resources.Admin_IP_Cell;

            Bitmap output = new Bitmap(btmIPCells.Width, btmIPCells.Height);
            using (Graphics graphics = Graphics.FromImage(output))
            {
                // Draw in the display area background
                System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
                // Magenta pixels count as transparent in both draws, so the background shows
                // through magenta areas of the cell image.
                attr.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                graphics.DrawImage(
                    BackgroundImage,
                    new Rectangle(0, 0, btmIPCells.Width, btmIPCells.Height),
                    digitDisplay.Left,
                    digitDisplay.Top,
                    digitDisplay.Width,
                    digitDisplay.Height,
                    GraphicsUnit.Pixel,
                    attr);
                // Draw in the display image
                graphics.DrawImage(
                    btmIPCells,
                    new Rectangle(0, 0, btmIPCells.Width, btmIPCells.Height),
                    0,
                    0,
                    btmIPCells.Width,
                    btmIPCells.Height,
                    GraphicsUnit.Pixel,
                    attr);

                // Get the text for the IP
                string ip = GetIP(false);

                // Get the size of the text
                SizeF textDimensions = graphics.MeasureString(ip, DigitFont);

                // Find the left x coordinate
                int centerX = (int)(this.Width - textDimensions.Width - ENTRY_MARGIN) / 2;
                // centerX uses the whole view width: a 240-wide view and text 100 wide give (240 -
                // 100 - 24) / 2 = 58. centerY centres in the display height: 40 high with text 26
                // high gives 7.
                int centerY = ((int)(digitDisplay.Height - textDimensions.Height) / 2) + ENTRY_Y_OFFSET;
                graphics.DrawString(ip, DigitFont, DigitDisplayBrush, centerX, centerY);
            }

            // The cell bitmap is only needed for composing and is released here.
            btmIPCells.Dispose();

            // The previous rendering is disposed before it is replaced, so digitDisplay holds one
            // bitmap at a time.
            if (digitDisplay.UpImage != null)
                digitDisplay.UpImage.Dispose();
            digitDisplay.UpImage = output;
        }

        /// <summary>
        /// With realIP false it returns the display text: untrimmed octets joined by the localized
        /// separator, shown before octet i only once pos has reached i. For example, pos 1 with
        /// "192" and "16" shows 192, separator, 16, then the two padded octets with no separators.
        /// With realIP true it joins all four trimmed octets with dots.
        /// </summary>
        private string GetIP(bool realIP)
        {
            string delim;
            if (realIP)
                delim = ".";
            else
                delim = StringService.GetString("PERIOD");

            string IP = string.Empty;
            if (!realIP)
                IP = string.Format("{0}{1}{2}{3}{4}{5}{6}",
                    IPPortions[0],
                    (pos >= 1 ? delim : string.Empty),
                    IPPortions[1],
                    (pos >= 2 ? delim : string.Empty),
                    IPPortions[2],
                    (pos == 3 ? delim : string.Empty),
                    IPPortions[3]);
            else
                // Trim real time IP; add dots
                IP = string.Format("{0}.{1}.{2}.{3}",
                    IPPortions[0].Trim(), IPPortions[1].Trim(), IPPortions[2].Trim(), IPPortions[3].Trim());

            return IP;
        }
        #endregion

        /// <summary>
        /// Disposes the designer container only when disposing, then defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 240 by 320 view: the header at the top and the 216 by 40 display below it.
        /// Under them sits a three-column keypad of 60 by 37 keys, with clear, 0 and period on its
        /// bottom row, and Back and OK at the foot.
        /// </summary>
        private void InitializeComponent()
        {
            this.digit1 = new ImageButton();
            this.digit2 = new ImageButton();
            this.digit3 = new ImageButton();
            this.digit6 = new ImageButton();
            this.digit5 = new ImageButton();
            this.digit4 = new ImageButton();
            this.digit9 = new ImageButton();
            this.digit8 = new ImageButton();
            this.digit7 = new ImageButton();
            this.digitPeriod = new ImageButton();
            this.digit0 = new ImageButton();
            this.digitDel = new ImageButton();
            this.digitDisplay = new ImageButton();
            this.btnBack = new ImageButton();
            this.btnOK = new ImageButton();
            this.lblHeader = new ImageButton();
            this.SuspendLayout();
            // 
            // digit1
            // 
            this.digit1.Location = new System.Drawing.Point(21, 96);
            this.digit1.Name = "digit1";
            this.digit1.Size = new System.Drawing.Size(60, 37);
            this.digit1.TabIndex = 1;
            // 
            // digit2
            // 
            this.digit2.Location = new System.Drawing.Point(89, 96);
            this.digit2.Name = "digit2";
            this.digit2.Size = new System.Drawing.Size(60, 37);
            this.digit2.TabIndex = 2;
            // 
            // digit3
            // 
            this.digit3.Location = new System.Drawing.Point(157, 96);
            this.digit3.Name = "digit3";
            this.digit3.Size = new System.Drawing.Size(60, 37);
            this.digit3.TabIndex = 3;
            // 
            // digit6
            // 
            this.digit6.Location = new System.Drawing.Point(157, 139);
            this.digit6.Name = "digit6";
            this.digit6.Size = new System.Drawing.Size(60, 37);
            this.digit6.TabIndex = 6;
            // 
            // digit5
            // 
            this.digit5.Location = new System.Drawing.Point(89, 139);
            this.digit5.Name = "digit5";
            this.digit5.Size = new System.Drawing.Size(60, 37);
            this.digit5.TabIndex = 5;
            // 
            // digit4
            // 
            this.digit4.Location = new System.Drawing.Point(21, 139);
            this.digit4.Name = "digit4";
            this.digit4.Size = new System.Drawing.Size(60, 37);
            this.digit4.TabIndex = 4;
            // 
            // digit9
            // 
            this.digit9.Location = new System.Drawing.Point(157, 182);
            this.digit9.Name = "digit9";
            this.digit9.Size = new System.Drawing.Size(60, 37);
            this.digit9.TabIndex = 9;
            // 
            // digit8
            // 
            this.digit8.Location = new System.Drawing.Point(89, 182);
            this.digit8.Name = "digit8";
            this.digit8.Size = new System.Drawing.Size(60, 37);
            this.digit8.TabIndex = 8;
            // 
            // digit7
            // 
            this.digit7.Location = new System.Drawing.Point(21, 182);
            this.digit7.Name = "digit7";
            this.digit7.Size = new System.Drawing.Size(60, 37);
            this.digit7.TabIndex = 7;
            // 
            // digitPeriod
            // 
            this.digitPeriod.Location = new System.Drawing.Point(157, 225);
            this.digitPeriod.Name = "digitPeriod";
            this.digitPeriod.Size = new System.Drawing.Size(60, 37);
            this.digitPeriod.TabIndex = 12;
            // 
            // digit0
            // 
            this.digit0.Location = new System.Drawing.Point(89, 225);
            this.digit0.Name = "digit0";
            this.digit0.Size = new System.Drawing.Size(60, 37);
            this.digit0.TabIndex = 11;
            // 
            // digitDel
            // 
            this.digitDel.Location = new System.Drawing.Point(21, 225);
            this.digitDel.Name = "digitDel";
            this.digitDel.Size = new System.Drawing.Size(60, 37);
            this.digitDel.TabIndex = 10;
            // 
            // digitDisplay
            // 
            this.digitDisplay.Location = new System.Drawing.Point(12, 50);
            this.digitDisplay.Name = "digitDisplay";
            this.digitDisplay.Size = new System.Drawing.Size(216, 40);
            this.digitDisplay.TabIndex = 14;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(9, 276);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(76, 35);
            this.btnBack.TabIndex = 13;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(152, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 35);
            this.btnOK.TabIndex = 15;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(9, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(218, 20);
            this.lblHeader.TabIndex = 16;
            // 
            // AdminNetworkSetupIPView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.digitDisplay);
            this.Controls.Add(this.digitPeriod);
            this.Controls.Add(this.digit0);
            this.Controls.Add(this.digitDel);
            this.Controls.Add(this.digit9);
            this.Controls.Add(this.digit8);
            this.Controls.Add(this.digit7);
            this.Controls.Add(this.digit6);
            this.Controls.Add(this.digit5);
            this.Controls.Add(this.digit4);
            this.Controls.Add(this.digit3);
            this.Controls.Add(this.digit2);
            this.Controls.Add(this.digit1);
            this.Name = "AdminNetworkSetupIPView";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Lets an administrator type a subnet mask on an on-screen keypad and saves it into the current
 * network information. Four string slots hold the octets, and pos marks the one being edited; the
 * digit, period and clear keys change those slots and pos, then call DrawNetworkDisplay, which
 * paints the formatted text onto the display button's image. OnActivated must run before any key
 * press, because it fills every slot with blanks and resets pos to zero. OK joins the trimmed
 * octets with dots and asks the connectivity service whether the result is a valid IPv4 address.
 * It then either stores the address through the presenter and returns to the network setup view,
 * or opens the entry error view.
 */
namespace PC600.Shell
{
    using System;
    using System.Net;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using PC600.Shell.Properties;
    using PC600.Infrastructure.Services;
    using PC600.Infrastructure.Presenters;
    using PC600.Infrastructure.BusinessEntities;

    /// <summary>
    /// The subnet mask entry view.
    /// </summary>
    public class AdminNetworkSetupSubnetView : ViewBaseAdmin
    {
        /// <summary>
        /// The maximum length of an Octet.
        /// </summary>
        private const int MAX_OCTET_LENGTH = 3;

        /// <summary>
        /// The maximum number of Octets.
        /// </summary>
        private const int MAX_OCTETS = 4;

        /// <summary>
        /// The horizontal margin used when centering the entry text.
        /// </summary>
        private const int ENTRY_MARGIN = 24;

        /// <summary>
        /// The vertical offset of the entry text.
        /// </summary>
        private const int ENTRY_Y_OFFSET = 0;

        /// <summary>
        /// The Subnet Octets.
        /// </summary>
        private string[] SubnetPortions = new string[MAX_OCTETS];

        /// <summary>
        /// The position of the digit being entered.
        /// </summary>
        private int pos;

        #region Constructor-y Stuffs

        /// <summary>
        /// Initializes a new instance of the <see cref="AdminNetworkSetupSubnetView"/> class.
        /// </summary>
        /// <param name="presenter">The <see cref="AdminMenuPresenter"/></param>
        /// <param name="stringService">The <see cref="IStringService"/> to use.</param>
        [OpenNETCF.IoC.InjectionConstructorAttribute]
        public AdminNetworkSetupSubnetView(
            [OpenNETCF.IoC.ServiceDependency()]IAdminMenuPresenter presenter,
            [OpenNETCF.IoC.ServiceDependency()]IStringService stringService,
            [OpenNETCF.IoC.ServiceDependency()]IConfigurationService configService)
            : base(true)
        {
            this.Presenter = presenter;
            this.StringService = stringService;
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();
            // The configuration must be read before this point, because the rest of the
            // constructor takes fonts and colours from it.
            this.InitializeComponent();

            // RedrawStrings writes captions onto controls that InitializeComponent creates, so it
            // has to come after that call.
            this.RedrawStrings();

            // Each digit key carries its digit as its caption and as its Tag; digitClick appends
            // the Tag string, so the Tag must hold exactly the digit. Handlers hang on MouseDown,
            // so keys act on press rather than on release.
            this.digit0.MouseDown += new MouseEventHandler(this.digitClick);
            digit0.Tag = digit0.CenterText = "0";

            this.digit1.MouseDown += new MouseEventHandler(this.digitClick);
            digit1.Tag = digit1.CenterText = "1";

            this.digit2.MouseDown += new MouseEventHandler(this.digitClick);
            digit2.Tag = digit2.CenterText = "2";

            this.digit3.MouseDown += new MouseEventHandler(this.digitClick);
            digit3.Tag = digit3.CenterText = "3";

            this.digit4.MouseDown += new MouseEventHandler(this.digitClick);
            digit4.Tag = digit4.CenterText = "4";

            this.digit5.MouseDown += new MouseEventHandler(this.digitClick);
            digit5.Tag = digit5.CenterText = "5";

            this.digit6.MouseDown += new MouseEventHandler(this.digitClick);
            digit6.Tag = digit6.CenterText = "6";

            this.digit7.MouseDown += new MouseEventHandler(this.digitClick);
            digit7.Tag = digit7.CenterText = "7";

            this.digit8.MouseDown += new MouseEventHandler(this.digitClick);
            digit8.Tag = digit8.CenterText = "8";

            this.digit9.MouseDown += new MouseEventHandler(this.digitClick);
            digit9.Tag = digit9.CenterText = "9";

            // Clear and period have no Tag; they go to their own handlers, and their captions come
            // from RedrawStrings.
            this.digitDel.MouseDown += new MouseEventHandler(this.digitBack_Click);
            this.digitPeriod.MouseDown += new MouseEventHandler(this.digitPeriod_Click);

            // configure images
            this.BackgroundImage = Resources.Admin_IP_Bkgd;
            this.btnBack.UpImage = Resources.BackButtonUP;
            this.btnOK.UpImage = Resources.YesNo_UP;
            this.btnBack.DownImage = Resources.BackButtonDWN;
            this.btnOK.DownImage = Resources.YesNo_DWN;

            // Every keypad key shares the same up and down number-button images.
            ImageButton[] keys = { digit0, digit1, digit2, digit3, digit4, digit5, digit6, digit7, digit8, digit9, digit0, digitDel, digitPeriod };
            foreach (ImageButton number in keys)
            {
                number.UpImage = Resources.NumberButton_UP;
            }

            foreach (ImageButton number in keys)
            {
                number.DownImage = Resources.NumberButton_DWN;
            }

            this.btnOK.Font =
            this.digit0.Font =
            this.digit1.Font =
            this.digit2.Font =
            this.digit3.Font =
            this.digit4.Font =
            this.digit5.Font =
            this.digit6.Font =
            this.digit7.Font =
            this.digit8.Font =
            this.digit9.Font =
            this.digitDel.Font =
            this.digitPeriod.Font = GraphicsConfiguration.ButtonTextFont;

            this.lblHeader.DownTextColor =
            this.btnOK.UpTextColor =
            this.digit0.UpTextColor =
            this.digit1.UpTextColor =
            this.digit2.UpTextColor =
            this.digit3.UpTextColor =
            this.digit4.UpTextColor =
            this.digit5.UpTextColor =
            this.digit6.UpTextColor =
            this.digit7.UpTextColor =
            this.digit8.UpTextColor =
            this.digit9.UpTextColor =
            this.digitDel.UpTextColor =
            this.digitPeriod.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;

            this.lblHeader.UpTextColor =
            this.btnOK.DownTextColor =
            this.digit0.DownTextColor =
            this.digit1.DownTextColor =
            this.digit2.DownTextColor =
            this.digit3.DownTextColor =
            this.digit4.DownTextColor =
            this.digit5.DownTextColor =
            this.digit6.DownTextColor =
            this.digit7.DownTextColor =
            this.digit8.DownTextColor =
            this.digit9.DownTextColor =
            this.digitDel.DownTextColor =
            this.digitPeriod.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;

            // DrawNetworkDisplay uses this brush and font to draw the entered address.
            this.DigitDisplayBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight);
            this.DigitFont = GraphicsConfiguration.LargeTextFont;
            this.lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
            // The header and the display are only for showing; disabling them stops taps on them
            // from acting as input, while DrawNetworkDisplay still replaces the display's image.
            this.lblHeader.Enabled = this.digitDisplay.Enabled = false;

            // attach handlers
            this.btnBack.Click += new EventHandler((a, d) =>
                {
                    // Back leaves without saving; the typed octets are dropped and cleared on the
                    // next OnActivated.
                    this.Presenter.RequestNetworkSetupView();
                });

            this.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        /// <summary>
        /// Render OK press
        /// </summary>
        /// <param name="sender">The <see cref="object"/> invoking.</param>
        /// <param name="e">Event Args</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // ensure its valid first...
            string subnet = this.GetSubnet(true);
            // GetSubnet(true) trims every octet and joins the octets with literal dots, so blank
            // octets give empty parts. For example, 255, 255, 0 and an untouched last octet give
            // "255.255.0."; whether such text passes is decided by IsValidIPv4.
            if (ViewBase.ConnectivityService.IsValidIPv4(subnet))
            {
                // update network info
                IPAddress subnetAddress = null;
                try
                {
                    // If parsing throws, the exception is swallowed and subnetAddress stays null, so
                    // nothing is saved and the view stays open.
                    subnetAddress = IPAddress.Parse(subnet);
                }
                catch
                {
                }

                if (subnetAddress != null)
                {
                    // update network info and notify
                    NetworkInformation info = this.Presenter.GetLastNetworkInfo();
                    // Only the subnet field of the last-read network information changes; the rest
                    // is written back unchanged for the presenter's last NIC.
                    info.subnet = subnetAddress;
                    this.Presenter.SetNetworkInfo(this.Presenter.LastNIC, info);

                    // move to the Setting view...
                    this.Presenter.RequestNetworkSetupView();
                }
                }
            else
            {
                // redirect to error page...
                this.Presenter.RequestEntryErrorView();
            }
        }

        /// <summary>
        /// Gets or sets the Digit Font.
        /// </summary>
        private Font DigitFont { get; set; }

        /// <summary>
        /// Gets or sets the Digit Display Brush.
        /// </summary>
        private Brush DigitDisplayBrush { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the <see cref="AdminMenuPresenter"/>.
        /// </summary>
        public IAdminMenuPresenter Presenter { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="GraphicsConfiguration"/> to use.
        /// </summary>
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }
        #endregion

        /// <summary>
        /// Handle Period Click Action
        /// </summary>
        /// <param name="sender">The object invoking</param>
        /// <param name="e">Args</param>
        private void digitPeriod_Click(object sender, MouseEventArgs e)
        {
            // Period only moves to the next octet, up to the fourth (pos 3), and does nothing from
            // there. It does not look at the current octet, so pressing it on a blank octet leaves
            // that octet blank.
            if (this.pos + 1 < MAX_OCTETS)
            {
                this.pos++;
                this.DrawNetworkDisplay();
            }
        }

        /// <summary>
        /// Remove a character to the current Octet.
        /// </summary>
        /// <param name="sender">The object invoking.</param>
        /// <param name="e">Args</param>
        private void digitBack_Click(object sender, MouseEventArgs e)
        {
            // Trim is needed because untouched octets hold three spaces from OnActivated.
            string octet = this.SubnetPortions[this.pos].Trim();
            // An empty octet after the first steps back to the previous one without deleting
            // anything, so the next press starts removing that octet's digits. At pos 0 with
            // nothing typed, the key does nothing.
            if (octet.Length == 0 && this.pos - 1 >= 0)
            {
                octet = this.SubnetPortions[this.pos = this.pos - 1].Trim();
                this.DrawNetworkDisplay();
            }
            else if (octet.Length != 0)
            {
                // This stores the trimmed text minus its last character, so the slot loses its
                // blank padding: "192" becomes "19". An octet emptied this way holds "", and the
                // next press moves back.
                this.SubnetPortions[this.pos] = octet.Substring(0, octet.Length - 1);
                this.DrawNetworkDisplay();
            }
        }

        /// <summary>
        /// Handle a portion of the subnet being clicked.
        /// </summary>
        /// <param name="sender">The object invoking.</param>
        /// <param name="e">Args</param>
        private void digitClick(object sender, MouseEventArgs e)
        {
            // octet stays null only if pos were 4 or more, which the other handlers never allow; a
            // null octet skips the append below.
            string octet = null;
            if (this.pos < MAX_OCTETS)
            {
                // pad it out if required...
                octet = this.SubnetPortions[this.pos].Trim();

                // move along...
                if (octet.Trim().Length >= MAX_OCTET_LENGTH)
                {
                    // A full octet makes the key spill into the next one. For example, with "255"
                    // at pos 0, pressing 0 moves to pos 1 and stores "0" there. At the last octet,
                    // pos is put back to 3 and octet stays the full "255", so the length check
                    // below drops the digit.
                    if (++this.pos < MAX_OCTETS)
                    {
                        octet = this.SubnetPortions[this.pos].Trim();
                    }
                    else
                    {
                        this.pos = MAX_OCTETS - 1;
                    }
                }
            }

            // The length test caps each octet at three characters. Values over 255, such as 999,
            // are not stopped here and are left to the validity check on OK.
            if (octet != null && octet.Length < MAX_OCTET_LENGTH)
            {
                // The digit comes from the pressed key's Tag set in the constructor and is stored
                // without padding.
                octet = octet + ((sender as ImageButton).Tag as string);
                this.SubnetPortions[this.pos] = octet;
                this.DrawNetworkDisplay();
            }
        }

        /// <summary>
        /// View OnActivated Callback
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            // Each activation clears the entry. PadLeft on an empty string gives three spaces, so
            // the display keeps room for unfilled octets and the handlers can Trim each slot
            // without null checks.
            for (int i = 0; i < this.SubnetPortions.Length; i++)
            {
                this.SubnetPortions[i] = string.Empty.PadLeft(MAX_OCTET_LENGTH, ' ');
            }

            this.pos = 0;
            this.DrawNetworkDisplay();
        }

        #region View Implementation

        /// <summary>
        /// Kill any activity.
        /// </summary>
        public override void OnScreenTimeout()
        {
            // Timeouts reach the presenter only while this view is visible, so a hidden view does
            // not act on them.
            if(!this.Visible)
                return;

            this.Presenter.ScreenTimeout();
        }
        #endregion

        /// <summary>
        /// This puts localized captions on the clear, period, header and OK keys. The period
        /// caption is also the separator that GetSubnet uses for the on-screen text.
        /// </summary>
        protected override void RedrawStrings()
        {
            this.digitDel.CenterText = this.StringService.GetString("CLEAR");
            this.digitPeriod.CenterText = this.StringService.GetString("PERIOD");
            this.lblHeader.CenterText = this.StringService.GetString("SubnetMask");
            this.btnOK.CenterText = this.StringService.GetString("OK");
        }

        /// <summary>
        /// Render the IP Address display
        /// </summary>
        private void DrawNetworkDisplay()
        {
            // re-draw the network information...
            Bitmap cellImage = Resources.Admin_IP_Cell;
            // Every call builds a new bitmap the size of the cell image, and it becomes the
            // display's image.
            Bitmap newDisplay = new Bitmap(cellImage.Width, cellImage.Height);

            // draw the background and paint it on top
            using (Graphics g = Graphics.FromImage(newDisplay))
            {
                ImageAttributes attributes = new ImageAttributes();
                // Magenta pixels count as transparent in both draws below.
                attributes.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                // First this copies the part of the view background that lies under digitDisplay,
                // stretched to the cell size, so the cell's transparent pixels show the same
                // background as the area around the control. The cell is then drawn on top.
                g.DrawImage(this.BackgroundImage, new Rectangle(0, 0, cellImage.Width, cellImage.Height), digitDisplay.Left, digitDisplay.Top, digitDisplay.Width, digitDisplay.Height, GraphicsUnit.Pixel, attributes);
                g.DrawImage(cellImage, new Rectangle(0, 0, cellImage.Width, cellImage.Height), 0, 0, cellImage.Width, cellImage.Height, GraphicsUnit.Pixel, attributes);

                // determine the full subnet with periods
                string text = this.GetSubnet(false);

                // draw the subnet in the center of the background
                SizeF textSize = g.MeasureString(text, this.DigitFont);
                // x centres on the whole view's width less ENTRY_MARGIN, then halves. A 240-wide
                // view with 150-wide text gives (240 - 150 - 24) / 2 = 33. y centres within
                // digitDisplay's height.
                int x = (int)(this.Width - textSize.Width - ENTRY_MARGIN) / 2;
                int y = (int)(this.digitDisplay.Height - textSize.Height) / 2;
                g.DrawString(text, this.DigitFont, this.DigitDisplayBrush, x, y + ENTRY_Y_OFFSET);
            }

            // The cell image is needed only for the drawing above; newDisplay is what the control
            // keeps.
            cellImage.Dispose();

            // dispose of the old display image
            if (this.digitDisplay.UpImage != null)
            {
                // Each redraw makes a new bitmap, so the previous one is disposed before it is
                // replaced; on the first draw there is none to dispose.
                this.digitDisplay.UpImage.Dispose();
            }

            this.digitDisplay.UpImage = newDisplay;
            }

        /// <summary>
        /// Get the Subnet that is being entered.
        /// </summary>
        /// <param name="realSubnet">If <c>true</c> then its stripped.</param>
        /// <returns>The Subnet that is currently being entered.</returns>
        private string GetSubnet(bool realSubnet)
        {
            // The on-screen separator is the localized period caption, the same text shown on the
            // period key.
            string period = this.StringService.GetString("PERIOD");

            string subnet = string.Empty;
            if (!realSubnet)
            {
                // In display form, each slot keeps its padding, and a separator follows an octet
                // only once pos has moved past it. At pos 1 with "192" typed, this gives "192",
                // the period text, then three blank slots of spaces.
                subnet = string.Format("{0}{1}{2}{3}{4}{5}{6}",
                    this.SubnetPortions[0],
                    this.pos >= 1 ? period : string.Empty,
                    this.SubnetPortions[1],
                    this.pos >= 2 ? period : string.Empty,
                    this.SubnetPortions[2],
                    this.pos == (MAX_OCTETS - 1) ? period : string.Empty,
                    this.SubnetPortions[3]);
            }
            else
            {
                // In value form, the octets are trimmed and joined with literal dots whatever the
                // localized period is. For example, "10", "0" and two blank slots give "10.0..".
                subnet = string.Format("{0}.{1}.{2}.{3}",
                    this.SubnetPortions[0].Trim(),
                    this.SubnetPortions[1].Trim(),
                    this.SubnetPortions[2].Trim(),
                    this.SubnetPortions[3].Trim());
            }

            return subnet;
        }

        #region Designer Generated
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These are sixteen image buttons: the ten digit keys, clear, period, the display, back,
        /// OK and the header.
        /// </summary>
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

        /// <summary>
        /// Clean up any .NET CF resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, when disposing is true, and
            // base cleanup runs in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.digit1 = new PC600.Shell.ImageButton();
            this.digit2 = new PC600.Shell.ImageButton();
            this.digit3 = new PC600.Shell.ImageButton();
            this.digit6 = new PC600.Shell.ImageButton();
            this.digit5 = new PC600.Shell.ImageButton();
            this.digit4 = new PC600.Shell.ImageButton();
            this.digit9 = new PC600.Shell.ImageButton();
            this.digit8 = new PC600.Shell.ImageButton();
            this.digit7 = new PC600.Shell.ImageButton();
            this.digitPeriod = new PC600.Shell.ImageButton();
            this.digit0 = new PC600.Shell.ImageButton();
            this.digitDel = new PC600.Shell.ImageButton();
            this.digitDisplay = new PC600.Shell.ImageButton();
            this.btnBack = new PC600.Shell.ImageButton();
            this.btnOK = new PC600.Shell.ImageButton();
            this.lblHeader = new PC600.Shell.ImageButton();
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

        #endregion
        #endregion
    }
}

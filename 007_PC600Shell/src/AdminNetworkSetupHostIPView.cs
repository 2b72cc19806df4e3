using System;
using System.Text;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using OpenNETCF;
using OpenNETCF.IoC;


namespace PC600.Shell
{
    /// <summary>
    /// Represents the view that the user can use to set up the network host ip entry setting.
    /// </summary>
    public class AdminNetworkSetupHostIPView : ViewBaseAdmin
    {
        /// <summary>
        /// The maximum number of characters for an IP address display.
        /// </summary>
        private const int MAX_OCTET_LENGTH = 3;
        /// <summary>
        /// The maximum number of octets in the entry display.
        /// </summary>
        private const int MAX_OCTETS = 4;

        private const int ENTRY_MARGIN = 24;
        private const int ENTRY_Y_OFFSET = 0;

        /// <summary>
        /// Used to store the IP address portions that the user inputs for the IP address.
        /// </summary>
        private string[] IPPortions = new string[MAX_OCTETS];

        /// <summary>
        /// Keep track of the current octet.
        /// </summary>
        private int m_pos;

        private System.ComponentModel.IContainer components = null;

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

        private Font DigitFont { get; set; }
        private Brush DigitDisplayBrush { get; set; }

        public IAdminMenuPresenter Presenter { get; set; }

        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdminNetworkSetupHostIPView"/> class.
        /// </summary>
        /// <param name="presenter">The presenter that controls this view.</param>
        /// <param name="stringService">The string service.</param>
        [InjectionConstructor]
        public AdminNetworkSetupHostIPView([ServiceDependency] IAdminMenuPresenter presenter, [ServiceDependency] IStringService stringService,
            [ServiceDependency] IConfigurationService configService)
            : base(true)
        {


            // StringService must be set before InitializeComponent and RedrawStrings, because
            // RedrawStrings reads it.
            this.Presenter = presenter;
            this.StringService = stringService;
            // GraphicsConfiguration is read once here and supplies the fonts and colours set
            // below.
            this.GraphicsConfiguration = configService.GetGraphicsConfiguration();

            //Create Designer Code
            InitializeComponent();

            //Redraw the strings using the newly loaded language choice, if necessary. 
            //NOTE: Should be done after initiallizing components, but before any other work since label sizes may deped on string size
            RedrawStrings();

            #region Widget Event handlers

            digit0.MouseDown += new MouseEventHandler(digitClick);
            // Tag holds the digit that digitClick appends. CenterText is only the caption.
            digit0.Tag = digit0.CenterText = "0";

            digit1.MouseDown += new MouseEventHandler(digitClick);
            digit1.Tag = digit1.CenterText = "1";

            digit2.MouseDown += new MouseEventHandler(digitClick);
            digit2.Tag = digit2.CenterText = "2";

            digit3.MouseDown += new MouseEventHandler(digitClick);
            digit3.Tag = digit3.CenterText = "3";

            digit4.MouseDown += new MouseEventHandler(digitClick);
            digit4.Tag = digit4.CenterText = "4";

            digit5.MouseDown += new MouseEventHandler(digitClick);
            digit5.Tag = digit5.CenterText = "5";

            digit6.MouseDown += new MouseEventHandler(digitClick);
            digit6.Tag = digit6.CenterText = "6";

            digit7.MouseDown += new MouseEventHandler(digitClick);
            digit7.Tag = digit7.CenterText = "7";

            digit8.MouseDown += new MouseEventHandler(digitClick);
            digit8.Tag = digit8.CenterText = "8";

            digit9.MouseDown += new MouseEventHandler(digitClick);
            digit9.Tag = digit9.CenterText = "9";

            // Digits, CLEAR and period react on MouseDown rather than Click.
            digitDel.MouseDown += new MouseEventHandler(digitBack_Click);
            digitPeriod.MouseDown += new MouseEventHandler(digitPeriod_Click);
            #endregion Widget Event handlers

            //Load Bitmaps - First Pass
            BackgroundImage = Properties.Resources.Admin_IP_Bkgd;

            btnBack.UpImage = Properties.Resources.BackButtonUP;
            btnOK.UpImage = Properties.Resources.YesNo_UP;

            btnBack.DownImage = Properties.Resources.BackButtonDWN;
            btnOK.DownImage = Properties.Resources.YesNo_DWN;


            //Set up colors for control
            //----------------------------
            //Set up fonts
            btnOK.Font = digit0.Font = digit1.Font = digit2.Font = digit3.Font =
                                            digit4.Font = digit5.Font = digit6.Font = digit7.Font = digit8.Font = digit9.Font =
                                            digitDel.Font = digitPeriod.Font = GraphicsConfiguration.ButtonTextFont;
            // lblHeader takes the opposite colour pairing from the buttons: its down colour is the
            // buttons' up colour.
            lblHeader.DownTextColor = btnOK.UpTextColor = digit0.UpTextColor = digit1.UpTextColor = digit2.UpTextColor = digit3.UpTextColor =
                                digit4.UpTextColor = digit5.UpTextColor = digit6.UpTextColor = digit7.UpTextColor = digit8.UpTextColor = digit9.UpTextColor =
                                digitDel.UpTextColor = digitPeriod.UpTextColor = GraphicsConfiguration.ButtonTextUpColor;
            lblHeader.UpTextColor = btnOK.DownTextColor = digit0.DownTextColor = digit1.DownTextColor = digit2.DownTextColor = digit3.DownTextColor =
                                    digit4.DownTextColor = digit5.DownTextColor = digit6.DownTextColor = digit7.DownTextColor = digit8.DownTextColor = digit9.DownTextColor =
                                    digitDel.DownTextColor = digitPeriod.DownTextColor = GraphicsConfiguration.ButtonTextDownColor;

            DigitDisplayBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight);
            DigitFont = GraphicsConfiguration.LargeTextFont;
            lblHeader.Font = GraphicsConfiguration.ButtonTextFont;

            digit0.DownImage = digit1.DownImage = digit2.DownImage = digit3.DownImage =
                digit4.DownImage = digit5.DownImage = digit6.DownImage = digit7.DownImage = digit8.DownImage = digit9.DownImage =
                digitDel.DownImage = digitPeriod.DownImage = Properties.Resources.NumberButton_DWN;
            digit0.UpImage = digit1.UpImage = digit2.UpImage = digit3.UpImage =
                digit4.UpImage = digit5.UpImage = digit6.UpImage = digit7.UpImage = digit8.UpImage = digit9.UpImage =
                digitDel.UpImage = digitPeriod.UpImage = Properties.Resources.NumberButton_UP;


            // The display and header are disabled so touches on them do nothing.
            digitDisplay.Enabled = lblHeader.Enabled = false;


            //Event Handlers
            btnBack.Click += (a, d) => Presenter.RequestNetworkSetupView();
            // OK builds the address from the trimmed portions and either saves it or opens the
            // error view.
            btnOK.Click += btnOK_Click;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            string hostIP = GetIP(true);
            if (ConnectivityService.IsValidIPv4(hostIP))
            {
                // Parse runs only after IsValidIPv4 accepts the string. If Parse still throws, ip
                // stays null and the view stays open without an error screen.
                IPAddress ip = null;
                try
                {
                    ip = IPAddress.Parse(hostIP);
                }
                catch { } //already check for validity

                if (ip != null)
                {
                    // HostIP is set before the next setup view is requested.
                    ConnectivityService.HostIP = ip;

                    Presenter.RequestNetworkLocalHostDefineView();
                }
            }
            else
            {
                //Not valid, show error and return to data entry screen
                Presenter.RequestEntryErrorView();
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the digitPeriod control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void digitPeriod_Click(object sender, MouseEventArgs e)
        {
            // The period key advances at most to the fourth octet (index 3). Pressing it on an
            // empty octet leaves that octet blank.
            if (m_pos + 1 < MAX_OCTETS)
            {
                //No dots after last octet
                m_pos++;
                DrawNetworkDisplay();
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the digitBack control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void digitBack_Click(object sender, MouseEventArgs e)
        {
            // Trim works for both a padded blank portion and one holding digits.
            string ipPortion = IPPortions[m_pos].Trim();
            if (ipPortion.Length == 0)
            {
                // An empty portion at index 0 leaves m_pos and the display unchanged.
                if (m_pos - 1 >= 0)
                {
                    //Entry is cleared, so go back to previous octet and display
                    ipPortion = IPPortions[--m_pos].Trim();
                    DrawNetworkDisplay();
                }
            }
            else
            {
                //Remove last character, refresh
                IPPortions[m_pos] = ipPortion.Substring(0, (ipPortion.Length - 1));
                DrawNetworkDisplay();
            }
        }

        /// <summary>
        /// Handles the digitClick event of all the digit controls.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void digitClick(object sender, MouseEventArgs e)
        {
            string ip = null;

            if (m_pos < MAX_OCTETS)
            {
                // The first digit replaces the padded blanks with the trimmed text, so from then
                // on the portion holds only real digits.
                ip = IPPortions[m_pos].Trim();
                //If full octet, move to next one
                if (ip.Trim().Length >= MAX_OCTET_LENGTH)
                {
                    //Skip to the next digit portion
                    m_pos++;
                    if (m_pos < MAX_OCTETS)
                    {
                        ip = IPPortions[m_pos].Trim();
                    }
                    else
                    {
                        // When the last octet is full, m_pos stays on index 3. The portion read
                        // there is still three long, so the check below drops the digit.
                        m_pos = MAX_OCTETS - 1; //We are in the last one
                    }
                }
            }

            // ip is null only when m_pos is past the last octet. The length check stops a fourth
            // digit from going into a full last octet.
            if (ip != null && ip.Length < MAX_OCTET_LENGTH)
            {
                //No octet is full yet,
                ip += (sender as ImageButton).Tag as string;

                IPPortions[m_pos] = ip;
                DrawNetworkDisplay();
            }
        }

        /// <summary>
        /// Called when the view is activated.  Perform the processing necessary when a view is activated.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();


            for (int i = 0; i < IPPortions.Length; i++)
            {
                // Each portion starts as three spaces so blank octets keep a fixed width in the
                // display. Every reader trims them before measuring or joining.
                IPPortions[i] = string.Empty.PadLeft(MAX_OCTET_LENGTH, ' ');
            }
            // Editing always restarts on the first octet with all four portions blank each time
            // the view is activated.
            m_pos = 0;

            // The blank entry box is drawn on activation, before any key is pressed.
            DrawNetworkDisplay();

        }

        /// <summary>
        /// Called by the shell controller when the screen times out.  By default, each view will go to the idle view.
        /// </summary>
        public override void OnScreenTimeout()
        {
            //Check if visible to avoid duplicate events.
            if (!Visible)
            {
                return;
            }

            Presenter.ScreenTimeout();

        }

        /// <summary>
        /// Redraw text that is visible on view based on new language string collections.
        /// </summary>
        protected override void RedrawStrings()
        {
            // CLEAR and PERIOD captions come from the string service. GetIP uses the same PERIOD
            // string for the on-screen separator.
            digitDel.CenterText = StringService.GetString("CLEAR");
            digitPeriod.CenterText = StringService.GetString("PERIOD");

            lblHeader.CenterText = StringService.GetString("HostIPAddress");
            btnOK.CenterText = StringService.GetString("OK");

        }

        /// <summary>
        /// Draw the IP entry box with captured numbers.
        /// </summary>
        private void DrawNetworkDisplay()
        {
            // A fresh bitmap of the cell image's size is drawn and becomes digitDisplay's up
            // image.
            Bitmap cellImage = Properties.Resources.Admin_IP_Cell;
            Bitmap newDisplay = new Bitmap(cellImage.Width, cellImage.Height);
            using (Graphics g = Graphics.FromImage(newDisplay))
            {
                //Create the transparent graphics to get rid of magenta backgrounds.
                ImageAttributes att = new ImageAttributes();
                // Magenta pixels in the background and cell images are drawn as transparent.
                att.SetColorKey(Color.Magenta, Color.Magenta);

                //Create a cell~sized portion of the background  first
                g.DrawImage(
                    BackgroundImage,
                    new Rectangle(0, 0, cellImage.Width, cellImage.Height),
                    digitDisplay.Left,
                    digitDisplay.Top,
                    digitDisplay.Width,
                    digitDisplay.Height,
                    GraphicsUnit.Pixel,
                    att);

                //Now draw the entry box with edit strip skin
                g.DrawImage(
                    cellImage,
                    new Rectangle(0, 0, cellImage.Width, cellImage.Height),
                    0,
                    0,
                    cellImage.Width,
                    cellImage.Height,
                    GraphicsUnit.Pixel,
                    att);

                // The partial string is measured so the text can be centred.
                string ipString = GetIP(false); //get partial IP text so can measure cursor position
                SizeF s = g.MeasureString(ipString, this.DigitFont);
                // The text is centred across the whole view width, not the display cell, less
                // ENTRY_MARGIN. For example, a view 240 wide with text 120 wide gives (240 - 120 -
                // 24) / 2 = 48.
                int xpos = (int)(Width - s.Width - ENTRY_MARGIN) / 2;
                // The vertical position centres the text in the display's height.
                int ypos = ((int)(digitDisplay.Height - s.Height) / 2);
                g.DrawString(ipString,
                            this.DigitFont, this.DigitDisplayBrush, xpos, ypos);

            }

            cellImage.Dispose();

            // Each redraw builds a new bitmap, so the previous one is disposed first. Without
            // this, every key press would leave a bitmap behind.
            if (digitDisplay.UpImage != null)
                digitDisplay.UpImage.Dispose();
            digitDisplay.UpImage = newDisplay;

        }

        /// <summary>
        /// Gets the IP address from all the portions the user entered.
        /// </summary>
        /// <returns></returns>
        private string GetIP(bool realIP)
        {
            string ip = string.Empty;

            string sPeriod = StringService.GetString("PERIOD");

            // The display form adds a separator after each octet up to m_pos, so a trailing
            // separator shows which octet is being edited. For example, "192", "168" and two blank
            // portions with m_pos 2 read "192.168.   " plus the blank cells. It uses the localized
            // PERIOD string, not a literal dot.
            if (!realIP)
            {
                //Shows cursor at current position (for indicator)
                ip = string.Format("{0}{1}{2}{3}{4}{5}{6}",
                    IPPortions[0],
                    m_pos >= 1 ? sPeriod : string.Empty,
                    IPPortions[1],
                    m_pos >= 2 ? sPeriod : string.Empty,
                    IPPortions[2],
                    m_pos == 3 ? sPeriod : string.Empty,
                    IPPortions[3]);
            }
            else
            {
                // Only this form is used for validation. Blank octets trim to empty, so "192.168"
                // with two blank parts becomes "192.168..".
                ip = string.Format("{0}.{1}.{2}.{3}",
                    IPPortions[0].Trim(),
                    IPPortions[1].Trim(),
                    IPPortions[2].Trim(),
                    IPPortions[3].Trim());
            }


            return ip;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. The keypad buttons belong to Controls.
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
        #endregion Component Designer generated code
    }
}

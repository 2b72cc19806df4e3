/*
 * Implements an on-screen keypad view for entering a default gateway as four octets and saving it
 * into the presenter's last network settings. Digit, period and clear presses edit GatewayPortions
 * at index pos, and each edit calls DrawNetworkDisplay, which draws GetGateway(false) into a
 * bitmap shown on digitDisplay. OnActivated has to run before any key press: until then the array
 * holds nulls, which the handlers' Trim calls cannot take. OK turns the octets into dotted text
 * with GetGateway(true), checks and parses it, and hands it to the presenter. Back returns to the
 * network setup view without saving.
 */
using System;
using System.Net;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Presenters;
using PC600.Infrastructure.Services;
using PC600.Shell.Properties;
using ServiceDependencyAttribute = OpenNETCF.IoC.ServiceDependencyAttribute;
using InjectionConstructorAttribute = OpenNETCF.IoC.InjectionConstructorAttribute;

namespace PC600.Shell
{
    public partial class AdminNetworkSetupGatewayView : ViewBaseAdmin
    {
        /// <summary>
        /// One string per octet, indexed by pos. OnActivated sets each to three spaces, and edits
        /// store the trimmed value, so an untouched octet shows as blanks and an edited one as its
        /// digits.
        /// </summary>
        private string[] GatewayPortions = new string[MAX_OCTETS];
        /// <summary>
        /// Three digits per octet; a fourth digit press moves on to the next octet before adding
        /// the digit.
        /// </summary>
        private const int MAX_OCTET_LENGTH = 3;
        private const int MAX_OCTETS = 4;
        /// <summary>
        /// Width subtracted from the view's width before the text is centred in DrawNetworkDisplay.
        /// </summary>
        private const int ENTRY_MARGIN = 24;
        private const int ENTRY_Y_OFFSET = 0;
        /// <summary>
        /// Index of the octet being edited, kept from 0 to MAX_OCTETS - 1 by the key handlers; it
        /// also decides how many separators GetGateway(false) shows.
        /// </summary>
        private int pos;

        [InjectionConstructor]
        public AdminNetworkSetupGatewayView(
            [ServiceDependency] IAdminMenuPresenter presenter,
            [ServiceDependency] IStringService stringService,
            [ServiceDependency] IConfigurationService configService)
            : base(true)
        {
            Presenter = presenter;
            StringService = stringService;
            GraphicsConfiguration = configService.GetGraphicsConfiguration();

            // InitializeComponent creates the buttons, so RedrawStrings and all the wiring below
            // must come after it.
            InitializeComponent();

            RedrawStrings();

            // Each keypad key's Tag holds its digit text, which digitClick appends to the current
            // octet; using MouseDown makes a key act on press.
            digit0.MouseDown += digitClick;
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

            BackgroundImage = Resources.Admin_IP_Bkgd;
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
            // lblHeader takes the up and down text colours the other way round from the buttons.
            lblHeader.DownTextColor = btnOK.UpTextColor =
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
            lblHeader.UpTextColor = btnOK.DownTextColor =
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
            DigitDisplayBrush = new SolidBrush(GraphicsConfiguration.SystemTextColorLight);
            DigitFont = GraphicsConfiguration.LargeTextFont;
            lblHeader.Font = GraphicsConfiguration.ButtonTextFont;
            // Both are disabled, so they only show text and images and take no mouse input.
            lblHeader.Enabled = digitDisplay.Enabled = false;

            // Back navigates away and keeps nothing that was typed.
            btnBack.Click += (a, d) => Presenter.RequestNetworkSetupView();
            btnOK.Click += btnOK_Click;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // GetGateway(true) joins the trimmed octets with dots, so a blank octet gives text
            // such as "10..1.1", which IsValidIPv4 then judges.
            var ip = GetGateway(true);

            if (ConnectivityService.IsValidIPv4(ip))
            {
                IPAddress ipAddress = null;

                // A parse failure is swallowed and leaves ipAddress null, so the test below fails
                // and the view stays open with nothing saved or reported.
                try
                {
                    ipAddress = IPAddress.Parse(ip);
                }
                catch
                {
                }

                if (ipAddress is IPAddress)
                {
                    // Only the gateway is replaced; the other fields of the last network info go
                    // back unchanged to SetNetworkInfo for LastNIC.
                    NetworkInformation networkInfo = Presenter.GetLastNetworkInfo();
                    networkInfo.gateway = ipAddress;

                    Presenter.SetNetworkInfo(Presenter.LastNIC, networkInfo);

                    // Blocks the UI thread for 100 ms before the view switches.
                    System.Threading.Thread.Sleep(100);

                    Presenter.RequestNetworkSetupView();
                }
            }
            else
                Presenter.RequestEntryErrorView();
        }

        private Font DigitFont { get; set; }
        private Brush DigitDisplayBrush { get; set; }
        public IAdminMenuPresenter Presenter { get; set; }
        private IGraphicsConfiguration GraphicsConfiguration { get; set; }

        private void digitPeriod_Click(object sender, MouseEventArgs e)
        {
            // Moves to the next octet without changing the current one, so skipping ahead leaves
            // that octet empty; at the last octet the press is ignored.
            if (pos + 1 < MAX_OCTETS)
            {
                pos++;
                DrawNetworkDisplay();
            }
        }

        private void digitBack_Click(object sender, MouseEventArgs e)
        {
            string currentOctet = GatewayPortions[pos].Trim();

            // When the current octet is empty, clear steps back to the previous one and deletes
            // nothing in this press. A second press then removes a digit. The display is redrawn
            // without the separator.
            if (currentOctet.Length == 0)
            {
                // At the first octet with nothing in it, the press does nothing.
                if (pos - 1 >= 0)
                {
                    currentOctet = GatewayPortions[--pos].Trim();
                    DrawNetworkDisplay();
                }
            }
            else
            {
                // Removes the last digit and stores the trimmed value, so the octet's padding
                // spaces are gone from then on.
                GatewayPortions[pos] = currentOctet.Substring(0, currentOctet.Length - 1);

                DrawNetworkDisplay();
            }
        }

        private void digitClick(object sender, MouseEventArgs e)
        {
            string currentOctet = null;

            // A full octet moves pos on before the digit is added. With "192" in octet 0, pressing
            // 1 sets pos to 1 and the digit starts octet 1. In the last octet pos is put back to 3
            // and currentOctet stays full, so the digit is dropped.
            if (pos < MAX_OCTETS)
            {
                currentOctet = GatewayPortions[pos].Trim();

                if (currentOctet.Trim().Length >= MAX_OCTET_LENGTH && pos < MAX_OCTETS)
                {
                    pos++;

                    if (pos < MAX_OCTETS)
                    {
                        currentOctet = GatewayPortions[pos].Trim();
                    }
                    else
                        pos = MAX_OCTETS - 1;
                }
            }

            // get the length if there are no more spaces to hold ok
            if (currentOctet != null && currentOctet.Length < MAX_OCTET_LENGTH)
            {
                // currentOctet is null only when pos was not below MAX_OCTETS, and then nothing is
                // added.
                currentOctet += ((Control)sender).Tag as string;

                // string pass by value so modify first
                GatewayPortions[pos] = currentOctet;

                DrawNetworkDisplay();
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();

            // Every visit starts from four blank octets at the first position, discarding any
            // earlier entry.
            for (int i = 0; i < GatewayPortions.Length; i++)
            {
                GatewayPortions[i] = string.Empty.PadLeft(MAX_OCTET_LENGTH, ' ');
            }

            pos = 0;

            DrawNetworkDisplay();
        }

        public override void OnScreenTimeout()
        {
            // Timeouts are passed to the presenter only while this view is shown.
            if (Visible)
            {
                Presenter.ScreenTimeout();
            }
        }

        protected override void RedrawStrings()
        {
            // The same PERIOD string labels the key and separates the octets in the display.
            digitDel.CenterText = StringService.GetString("CLEAR");
            digitPeriod.CenterText = StringService.GetString("PERIOD");
            lblHeader.CenterText = StringService.GetString("DefaultGateway");
            btnOK.CenterText = StringService.GetString("OK");
        }

        private void DrawNetworkDisplay()
        {
            Bitmap entryImage = Resources.Admin_IP_Cell;
            // The entry is drawn off screen at the cell image's size and then handed to
            // digitDisplay.
            Bitmap handlePaintImage = new Bitmap(entryImage.Width, entryImage.Height);

            using (Graphics gDB = Graphics.FromImage(handlePaintImage))
            {
                // new palette where magenta is transparent
                ImageAttributes imageAttribute = new ImageAttributes();
                // Magenta pixels are keyed out in both images drawn below.
                imageAttribute.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));

                // Drawing background first makes sure the background of the digitDisplay doesn't become the same as the background
                gDB.DrawImage(BackgroundImage, new Rectangle(0, 0, entryImage.Width, entryImage.Height),
                    digitDisplay.Left, digitDisplay.Top, digitDisplay.Width, digitDisplay.Height, GraphicsUnit.Pixel, imageAttribute);
                // The cell image goes over the background crop taken from under digitDisplay's
                // bounds.
                gDB.DrawImage(entryImage, new Rectangle(0, 0, entryImage.Width, entryImage.Height) , 0, 0, entryImage.Width, entryImage.Height, GraphicsUnit.Pixel, imageAttribute);
                string displayString = GetGateway(false);

                SizeF textSize = gDB.MeasureString(displayString, DigitFont);
                // Horizontal centring uses the view's Width less ENTRY_MARGIN, not the bitmap's
                // width: with Width 240 and text 100 pixels wide, xOffset = (240 - 100 - 24) / 2 =
                // 58. Vertical centring uses digitDisplay's height.
                int xOffset = (int)(Width - textSize.Width - ENTRY_MARGIN) / 2;
                int yOffset = (int)(digitDisplay.Height - textSize.Height) / 2;
                gDB.DrawString(displayString, DigitFont, DigitDisplayBrush, xOffset, yOffset);
            }

            entryImage.Dispose();

            // The previous display bitmap is disposed before it is replaced, so each redraw
            // releases the one it supersedes.
            if (digitDisplay.UpImage != null)
                digitDisplay.UpImage.Dispose();

            digitDisplay.UpImage = handlePaintImage;
        }

        private string GetGateway(bool realGateway)
        {
            // The display form uses the PERIOD string and shows a separator only once pos has
            // passed it; the real form uses literal dots and trimmed octets. With "10", "0" and
            // two blank octets at pos 1, the display form is "10", PERIOD, "0" and then six
            // spaces, while the real form is "10.0..".
            string period = StringService.GetString("PERIOD");
            string s = string.Empty;
            if (!realGateway)
                s = string.Format("{0}{1}{2}{3}{4}{5}{6}",
                    GatewayPortions[0],
                    pos >= 1 ? period : string.Empty,
                    GatewayPortions[1],                    
                    pos >= 2 ? period : string.Empty,
                    GatewayPortions[2],
                    pos == 3 ? period : string.Empty,
                    GatewayPortions[3]);
            else
                s = string.Format("{0}.{1}.{2}.{3}",
                    GatewayPortions[0].Trim(),
                    GatewayPortions[1].Trim(),
                    GatewayPortions[2].Trim(),
                    GatewayPortions[3].Trim());
            return s;
        }
    }
}

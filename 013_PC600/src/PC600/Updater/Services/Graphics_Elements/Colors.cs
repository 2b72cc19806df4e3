/*
 * Colors sets the fixed color palette for the updater's screens once in its constructor and
 * exposes each color read-only. Its nested AlertColors holds background, band and selection shades
 * for error, warning and success states. Unlike Colors, AlertColors has public setters, so any
 * holder of the instance can change an alert shade after construction.
 */
using System.Drawing;

namespace PC600.Updater.Services.Graphics_Elements
{
    public class Colors
    {
        public Colors()
        {
            // Alert is built first and has a private setter, so the AlertColors instance itself
            // can't be replaced, though its individual shades can be changed.
            this.Alert = new AlertColors();

            this.TextColor = Color.White;
            this.ViewBack = Color.Black;
            // Color.FromArgb with three arguments takes red, green and blue components and returns
            // a fully opaque color.
            this.ThemeColor = Color.FromArgb(0x16, 0xb2, 0xff);
            this.MenuBackColor = Color.FromArgb(0x1f, 0x1f, 0x1f);
            // HeaderBackColor has all three components at zero, which gives the same color as
            // ViewBack, but the two are set separately and can diverge if either is edited.
            this.HeaderBackColor = Color.FromArgb(0x00, 0x00, 0x00);


            // SettingsTheme and SettingsBar differ only in the red component (0xd0 against 0xcf).
            // TotalsTile below repeats SettingsBar's exact values.
            this.SettingsTheme = Color.FromArgb(0xd0, 0x8b, 0x38);
            this.SettingsBar = Color.FromArgb(0xcf, 0x8b, 0x38);

            // ClockTile, EmployeeDetailTile and MessagingMenuTile are given identical components
            // in separate assignments, so editing one leaves the others unchanged.
            this.ClockTile = Color.FromArgb(0x34, 0x86, 0xd0);
            this.TotalsTile = Color.FromArgb(0xcf, 0x8b, 0x38);
            this.TransferTile = Color.FromArgb(0x64, 0xbf, 0x46);
            this.AmountsTile = Color.FromArgb(0x83, 0x6f, 0x64);

            this.PINButtonFore = Color.White;
            this.PINButtonBack = Color.Black;

            this.EmployeeDetailTile = Color.FromArgb(0x34, 0x86, 0xd0);
            this.MessagingMenuTile = Color.FromArgb(0x34, 0x86, 0xd0);

            // EmployeeDetailTileOffline and EmployeeFilterTileNotAvailable share the same
            // equal-component grey. Disabled uses a separate grey with higher components (0x4d
            // against 0x46).
            this.EmployeeDetailTileOffline = Color.FromArgb(0x46, 0x46, 0x46);

            this.EmployeeFilterTileNotAvailable = Color.FromArgb(0x46, 0x46, 0x46);
            this.EmployeeFilterTileNotAvailableText = Color.FromArgb(0xb3, 0xb3, 0xb3);

            this.Disabled = Color.FromArgb(0x4d, 0x4d, 0x4d);

            this.SettingsDisabledText = Color.FromArgb(0xe8, 0xc5, 0x9c);
        }



        public Color TextColor { get; private set; }
        public Color ViewBack { get; private set; }
        public Color ThemeColor { get; private set; }

        public Color MenuBackColor { get; private set; }
        public Color HeaderBackColor { get; private set; }

        public Color SettingsTheme { get; private set; }
        public Color ClockTile { get; private set; }
        public Color TotalsTile { get; private set; }
        public Color TransferTile { get; private set; }
        public Color AmountsTile { get; private set; }
        public Color PINButtonFore { get; private set; }
        public Color PINButtonBack { get; private set; }

        public Color EmployeeDetailTile { get; private set; }
        public Color EmployeeDetailTileOffline { get; private set; }

        public Color EmployeeFilterTileNotAvailable { get; private set; }
        public Color EmployeeFilterTileNotAvailableText { get; private set; }

        public Color SettingsBar { get; private set; }

        public Color Disabled { get; private set; }
        public Color SettingsDisabledText { get; private set; }

        public Color MessagingMenuTile { get; private set; }


        public AlertColors Alert { get; private set; }
    }

    /// <summary>
    /// Each state has three shades whose dominant component falls from Back to Band to Select. For
    /// example, error red goes 255, 185, 140, warning red goes 255, 215, 208, and success green
    /// goes 185, 152, 125.
    /// </summary>
    public class AlertColors
    {
        public AlertColors()
        {
            this.ErrorBack = Color.FromArgb(255, 22, 0);
            this.ErrorBand = Color.FromArgb(185, 17, 0);
            this.ErrorSelect = Color.FromArgb(140, 12, 0);

            this.WarnBack = Color.FromArgb(255, 192, 0);
            this.WarnBand = Color.FromArgb(215, 162, 0);
            this.WarnSelect = Color.FromArgb(208, 142, 0);

            this.SuccessBack = Color.FromArgb(108, 185, 28);
            this.SuccessBand = Color.FromArgb(0, 152, 0);
            this.SuccessSelect = Color.FromArgb(0, 125, 0);
        }

        public Color ErrorBack { get; set; }
        public Color ErrorBand { get; set; }
        public Color ErrorSelect { get; set; }
        public Color WarnBack { get; set; }
        public Color WarnBand { get; set; }
        public Color WarnSelect { get; set; }
        public Color SuccessBack { get; set; }
        public Color SuccessBand { get; set; }
        public Color SuccessSelect { get; set; }
    }
}

/*
 * Fonts builds every font the updater's screens draw with, all from the Segoe WP family in regular
 * style. The weight is chosen by family name (normal, Light, SemiLight, SemiBold) rather than by
 * FontStyle. Each Font is created once in the constructor and exposed as a property.
 * Screen-specific fonts have public setters so callers can replace them, while MessageButtonText,
 * the generic size-named fonts and the nested AlertFonts are read-only from outside. AlertFonts is
 * a separate set for alert text, built with literal family names instead of the shared constants.
 */
using System.Drawing;

namespace PC600.Updater.Services.Graphics_Elements
{
    public class Fonts
    {
        /// <summary>
        /// The family names are internal constants, so other code in the same assembly can build
        /// fonts that match these. Because each name carries the weight, choosing a constant is how
        /// a weight is picked.
        /// </summary>
        internal const string FontNormal = "Segoe WP";
        internal const string FontLight = "Segoe WP Light";
        internal const string FontSemiLight = "Segoe WP SemiLight";
        internal const string FontSemiBold = "Segoe WP SemiBold";

        public Fonts()
        {
            // This Font constructor takes its size in points. At 146 points, HomeViewTime is the
            // largest font built here.
            this.HomeViewTime = new Font(Fonts.FontSemiLight, 146, FontStyle.Regular);
            this.HomeViewDate = new Font(Fonts.FontLight, 42, FontStyle.Regular);
            this.HomeAMPM = new Font(Fonts.FontNormal, 24, FontStyle.Regular);
            this.TileText = new Font(Fonts.FontNormal, 13, FontStyle.Regular);

            this.PINButtonPrimary = new Font(Fonts.FontNormal, 26, FontStyle.Regular);
            this.PINButtonSecondary = new Font(Fonts.FontNormal, 12, FontStyle.Regular);

            // PinEntryTime reuses the home clock's SemiLight family at a smaller 96 points.
            // PinEntryAMPM likewise shrinks from the home screen's 24 points to 20.
            this.PinEntryTime = new Font(Fonts.FontSemiLight, 96, FontStyle.Regular);
            this.PinEntryAMPM = new Font(Fonts.FontNormal, 20, FontStyle.Regular);

            // PinDisplay8 and PinDisplay10 share the Light family but differ in size, 64 points
            // against 36.
            this.PinDisplay8 = new Font(Fonts.FontLight, 64, FontStyle.Regular);
            this.PinDisplay10 = new Font(Fonts.FontLight, 36, FontStyle.Regular);
            this.PinCredentialPrompt = new Font(Fonts.FontNormal, 16, FontStyle.Regular);

            this.HeaderBlockPrimary = new Font(Fonts.FontNormal, 23, FontStyle.Regular);
            this.HeaderBlockSecondary = new Font(Fonts.FontNormal, 20, FontStyle.Regular);
            // GeneralButton, PINButtonSecondary and SettingsButton are separate Font objects with
            // the same family and 12-point size. Replacing one through its setter does not affect
            // the others.
            this.GeneralButton = new Font(Fonts.FontNormal, 12, FontStyle.Regular);


            this.EmployeeDetailsTiles = new Font(Fonts.FontNormal, 14, FontStyle.Regular);
            this.EmployeeDetailsButton = new Font(Fonts.FontSemiBold, 14, FontStyle.Regular);

            // The last-name font is two points larger than the first-name font, 16 against 14.
            this.EmployeeListFirstName = new Font(Fonts.FontNormal, 14, FontStyle.Regular);
            this.EmployeeListLastName = new Font(Fonts.FontNormal, 16, FontStyle.Regular);

            this.EmployeeFilterLetterTile = new Font(Fonts.FontSemiBold, 26, FontStyle.Regular);
            this.EmployeeFilterTitle = new Font(Fonts.FontSemiLight, 50, FontStyle.Regular);

            // The three calendar fonts share a 14-point size and differ only by family weight:
            // normal, SemiLight and SemiBold.
            this.CalendarDate = new Font(Fonts.FontNormal, 14, FontStyle.Regular);
            this.CalendarDOW = new Font(Fonts.FontSemiLight, 14, FontStyle.Regular);
            this.CalendarMonth = new Font(Fonts.FontSemiBold, 14, FontStyle.Regular);

            // DayTileDay and DayTileDate match in family and size but are distinct instances, so
            // each can be replaced independently.
            this.DayTileDay = new Font(Fonts.FontNormal, 24, FontStyle.Regular);
            this.DayTileDate = new Font(Fonts.FontNormal, 24, FontStyle.Regular);

            this.PunchTimeList = new Font(Fonts.FontNormal, 24, FontStyle.Regular);
            this.PunchListHeaders = new Font(Fonts.FontSemiBold, 14, FontStyle.Regular);

            this.PageInstructions = new Font(Fonts.FontNormal, 18, FontStyle.Regular);

            // The numeric selector pairs a 78-point primary font with a 24-point secondary one, a
            // ratio above three to one.
            this.NumericSelectorPrimary = new Font(Fonts.FontNormal, 78, FontStyle.Regular);
            this.NumericSelectorSecondary = new Font(Fonts.FontNormal, 24, FontStyle.Regular);


            this.SettingsText = new Font(Fonts.FontNormal, 14, FontStyle.Regular);
            this.SettingsTextBold = new Font(Fonts.FontSemiBold, 18, FontStyle.Regular);
            this.SettingsCurrentValue = new Font(Fonts.FontNormal, 32, FontStyle.Regular);
            this.SettingsCurrentValueLabel = new Font(Fonts.FontNormal, 18, FontStyle.Regular);
            this.SettingsButton = new Font(Fonts.FontNormal, 12, FontStyle.Regular);

            this.MessageButtonText = new Font(Fonts.FontNormal, 14, FontStyle.Regular);

            // Alerts is built inside this constructor and has a private setter, so callers share
            // the one AlertFonts instance owned by this Fonts.
            this.Alerts = new AlertFonts();

            // The generic fonts below are named by weight and point size. The "Bold" ones use the
            // SemiBold family with regular style rather than FontStyle.Bold, so Bold64pt is Segoe
            // WP SemiBold at 64 points.
            this.Normal64pt = new Font (Fonts.FontNormal, 64, FontStyle.Regular);
            this.Bold64pt = new Font (Fonts.FontSemiBold, 64, FontStyle.Regular);

            this.Normal48pt = new Font(Fonts.FontNormal, 48, FontStyle.Regular);
            this.Bold48pt = new Font(Fonts.FontSemiBold, 48, FontStyle.Regular);

            this.Normal40pt = new Font(Fonts.FontNormal, 40, FontStyle.Regular);

            this.Normal35pt = new Font(Fonts.FontNormal, 35, FontStyle.Regular);
            this.Normal36pt = new Font(Fonts.FontNormal, 36, FontStyle.Regular);
            this.Bold36pt = new Font(Fonts.FontSemiBold, 36, FontStyle.Regular);

            this.Normal28pt = new Font(Fonts.FontNormal, 28, FontStyle.Regular);
            this.Bold28pt = new Font(Fonts.FontSemiBold, 28, FontStyle.Regular);

            this.Normal24pt = new Font(Fonts.FontNormal, 24, FontStyle.Regular);
            this.Bold24pt = new Font(Fonts.FontSemiBold, 24, FontStyle.Regular);

            this.Normal22pt = new Font(Fonts.FontNormal, 22, FontStyle.Regular);

            this.Normal20pt = new Font(Fonts.FontNormal, 20, FontStyle.Regular);
            // Bold16pt sits among the 20-point fonts, but placement doesn't matter because every
            // assignment here is independent of the others.
            this.Bold16pt = new Font(Fonts.FontSemiBold, 16, FontStyle.Regular);
            this.Bold20pt = new Font(Fonts.FontSemiBold, 20, FontStyle.Regular);

            this.Normal18pt = new Font(Fonts.FontNormal, 18, FontStyle.Regular);
            this.Normal16pt = new Font(Fonts.FontNormal, 16, FontStyle.Regular);
            this.Normal14pt = new Font(Fonts.FontNormal, 14, FontStyle.Regular);
            this.Normal12pt = new Font(Fonts.FontNormal, 12, FontStyle.Regular);

            this.Light16pt = new Font(Fonts.FontLight, 16, FontStyle.Regular);
            this.Light20pt = new Font(Fonts.FontLight, 20, FontStyle.Regular);
        }



        public AlertFonts Alerts { get; private set; }

        public Font GeneralButton { get; set; }
        public Font HomeViewTime { get; set; }
        public Font HomeViewDate { get; set; }
        public Font HomeAMPM { get; set; }
        public Font TileText { get; set; }

        public Font PINButtonPrimary { get; set; }
        public Font PINButtonSecondary { get; set; }

        public Font PinEntryTime { get; set; }
        public Font PinEntryAMPM { get; set; }

        public Font PinDisplay8 { get; set; }
        public Font PinDisplay10 { get; set; }
        public Font PinCredentialPrompt { get; set; }

        public Font HeaderBlockPrimary { get; set; }
        public Font HeaderBlockSecondary { get; set; }

        public Font EmployeeDetailsTiles { get; set; }
        public Font EmployeeDetailsButton { get; set; }

        public Font EmployeeListFirstName { get; set; }
        public Font EmployeeListLastName { get; set; }

        public Font EmployeeFilterLetterTile { get; set; }
        public Font EmployeeFilterTitle { get; set; }

        public Font CalendarDate { get; set; }
        public Font CalendarDOW { get; set; }
        public Font CalendarMonth { get; set; }

        public Font DayTileDay { get; set; }
        public Font DayTileDate { get; set; }

        public Font PunchTimeList { get; set; }
        public Font PunchListHeaders { get; set; }

        public Font PageInstructions { get; set; }

        public Font NumericSelectorPrimary { get; set; }
        public Font NumericSelectorSecondary { get; set; }

        public Font SettingsText { get; set; }
        public Font SettingsTextBold { get; set; }
        public Font SettingsCurrentValue { get; set; }
        public Font SettingsCurrentValueLabel { get; set; }
        public Font SettingsButton { get; set; }

        public Font MessageButtonText { get; private set; }

        public Font Normal64pt { get; private set; }
        public Font Bold64pt { get; private set; }
        public Font Normal48pt { get; private set; }
        public Font Bold48pt { get; private set; }
        public Font Normal40pt { get; private set; }
        public Font Normal35pt { get; private set; }
        public Font Normal36pt { get; private set; }
        public Font Bold36pt { get; private set; }
        public Font Normal28pt { get; private set; }
        public Font Bold28pt { get; private set; }
        public Font Normal24pt { get; private set; }
        public Font Bold24pt { get; private set; }
        public Font Normal22pt { get; private set; }
        public Font Normal20pt { get; private set; }
        public Font Bold16pt { get; private set; }
        public Font Bold20pt { get; private set; }
        public Font Normal18pt { get; private set; }
        public Font Normal16pt { get; private set; }
        public Font Normal14pt { get; private set; }
        public Font Normal12pt { get; private set; }
        public Font Light16pt { get; private set; }
        public Font Light20pt { get; private set; }
    }


    /// <summary>
    /// AlertFonts writes its family names as literals equal to the values of Fonts.FontNormal and
    /// Fonts.FontSemiBold. Renaming those constants will not change these fonts.
    /// </summary>
    public class AlertFonts
    {
        public AlertFonts()
        {
            this.ButtonText = new Font("Segoe WP SemiBold", 12, FontStyle.Regular);

            this.Text = new Font("Segoe WP", 18, FontStyle.Regular);
            this.ButtonText = new Font("Segoe WP", 18, FontStyle.Regular);
            // Primary texts use SemiBold at 28 and 24 points. Secondary large is SemiBold at 26,
            // while secondary small drops to the normal family at 20.
            this.PrimaryTextLarge = new Font("Segoe WP SemiBold", 28, FontStyle.Regular);
            this.PrimaryTextSmall = new Font("Segoe WP SemiBold", 24, FontStyle.Regular);
            this.SecondaryTextLarge = new Font("Segoe WP SemiBold", 26, FontStyle.Regular);
            this.SecondaryTextSmall = new Font("Segoe WP", 20, FontStyle.Regular);
            // Title, at 32 points, is the largest alert font.
            this.Title = new Font("Segoe WP SemiBold", 32, FontStyle.Regular);
        }

        public Font ButtonText { get; private set; }

        public Font Text { get; private set; }
        public Font PrimaryTextLarge { get; private set; }
        public Font SecondaryTextSmall { get; private set; }
        public Font Title { get; private set; }
        public Font SecondaryTextLarge { get; private set; }
        public Font PrimaryTextSmall { get; private set; }
    }
}

/*
 * Declares the shared drawing settings a terminal screen reads. These are a system font with light
 * and dark text colors, a size and style pair for each text role, ready-built Font objects, and
 * one ImageAttributes used for transparency. It does not extend IEntity.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for the IGraphicsConfiguration object.
    /// </summary>
    public interface IGraphicsConfiguration
    {
        Font SystemFont { get; }
        Color SystemTextColorLight { get; }
        Color SystemTextColorDark { get; }

        /// <summary>
        /// The header time, header date, standard text and button sizes and styles are get-only,
        /// while the small, large, very large, huge and title pairs below are settable, so only
        /// those can be changed through this interface.
        /// </summary>
        float HeaderTimeFontSize { get; }
        FontStyle HeaderTimeFontStyle { get; }

        float HeaderDateFontSize { get; }
        FontStyle HeaderDateFontStyle { get; }

        float StandardTextSize { get; }
        FontStyle StandardTextStyle { get; }

        float SmallTextSize { get; set; }
        FontStyle SmallTextStyle { get; set; }
        float LargeTextSize { get; set; }
        FontStyle LargeTextStyle { get; set; }
        float VeryLargeTextSize { get; set; }
        FontStyle VeryLargeTextStyle { get; set; }
        float HugeTextSize { get; set; }
        FontStyle HugeTextStyle { get; set; }
        float TitleTextSize { get; set; }
        FontStyle TitleTextStyle { get; set; }

        /// <summary>
        /// Buttons get two text colors, one for the up state and one for the down state, alongside
        /// a single size and style.
        /// </summary>
        float ButtonFontSize { get; }
        Color ButtonTextUpColor { get; }
        Color ButtonTextDownColor { get; }
        FontStyle ButtonFontStyle { get; }

        int LeftAlignedButtonLeftMargin { get; }

        /// <summary>
        /// The Font properties are set separately from the float sizes and FontStyle values above,
        /// and the interface itself does not link a size or style to its matching Font.
        /// </summary>
        Font HeaderTimeTextFont { get; set; }
        Font HeaderDateTextFont { get; set; }
        Font StandardTextFont { get; set; }
        Font SmallTextFont { get; set; }
        Font LargeTextFont { get; set; }
        Font VeryLargeTextFont { get; set; }
        Font HugeTextFont { get; set; }
        Font TitleTextFont { get; set; }
        Font ButtonTextFont { get; set; }
        Font IdleTimeFont { get; set; }
        Font IdleHeaderFooterFont { get; set; }
        Font IdleAMPMFont { get; set; }

        // Global Image Attributes being used on terminal
        ImageAttributes Transparency { get; set; }
    }
}

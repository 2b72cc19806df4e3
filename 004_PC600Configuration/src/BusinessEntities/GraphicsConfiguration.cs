/*
 * A settable bag of fonts, sizes, styles, colours and image attributes for drawing the UI.
 * ConfigurationService fills it once and caches it. The size and style properties and the
 * ready-made Font objects are set independently. Changing a size after the fonts are built does
 * not rebuild the matching font.
 */
using System.Drawing;
using System.Drawing.Imaging;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Configuration.BusinessEntities
{
    public class GraphicsConfiguration : IGraphicsConfiguration
    {
        #region configurables

        /// <summary>
        /// ConfigurationService uses only this font's Name to build the derived fonts below; its
        /// own size and style do not carry over.
        /// </summary>
        public Font SystemFont { get; set; }
        public Color SystemTextColorLight { get; set; }
        public Color SystemTextColorDark  { get; set; }

        // Header Time Text
        public float HeaderTimeFontSize { get; set; }
        public FontStyle HeaderTimeFontStyle { get; set; }

        // Header Date Text
        public float HeaderDateFontSize { get; set; }
        public FontStyle HeaderDateFontStyle { get; set; }

        // Standard Text
        public float StandardTextSize { get; set; }
        public FontStyle StandardTextStyle { get; set; }

        // Small Text
        public float SmallTextSize { get; set; }
        public FontStyle SmallTextStyle { get; set; }

        // Large Text
        public float LargeTextSize { get; set; }
        public FontStyle LargeTextStyle { get; set; }

        // Very Large Text
        public float VeryLargeTextSize { get; set; }
        public FontStyle VeryLargeTextStyle { get; set; }

        // Huge Text
        public float HugeTextSize { get; set; }
        public FontStyle HugeTextStyle { get; set; }

        // Title Bar
        public float TitleTextSize { get; set; }
        public FontStyle TitleTextStyle { get; set; }

        // Button Text
        public float ButtonFontSize { get; set; }
        /// <summary>
        /// Up and down colours are swapped between the light and dark system colours when
        /// ConfigurationService fills them.
        /// </summary>
        public Color ButtonTextUpColor { get; set; }
        public Color ButtonTextDownColor { get; set; }
        public FontStyle ButtonFontStyle { get; set; }
        public int LeftAlignedButtonLeftMargin { get; set; }

        #endregion

        #region fonts

        /// <summary>
        /// Each font here is built from SystemFont's name plus the matching size and style pair
        /// above, so those must be set before the fonts are created.
        /// </summary>
        public Font HeaderTimeTextFont { get; set; }
        public Font HeaderDateTextFont { get; set; }
        public Font StandardTextFont { get; set; }
        public Font SmallTextFont { get; set; }
        public Font LargeTextFont { get; set; }
        public Font VeryLargeTextFont { get; set; }
        public Font HugeTextFont { get; set; }
        public Font TitleTextFont { get; set; }
        public Font ButtonTextFont { get; set; }

        // idle font
        public Font IdleTimeFont { get; set; }
        public Font IdleHeaderFooterFont { get; set; }
        public Font IdleAMPMFont { get; set; }

        #endregion

        #region transparency

        /// <summary>
        /// Meant to be passed when drawing images: its colour key makes pixels of exactly RGB
        /// 255,0,255 transparent.
        /// </summary>
        public ImageAttributes Transparency { get; set; }
        
        #endregion

    }
}

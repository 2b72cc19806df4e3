//INFO A service to provide control image information
using OpenNETCF.Net.NetworkInformation;
using PC600.Shell.Properties;
using System.Drawing;
using PC600.Infrastructure.Services;
using System.Drawing.Imaging;

namespace PC600.Shell.Services
{
    class DrawingService : IDrawingService
    {
        public Color TransparentColor {get; set;}
        public ImageAttributes TransparentAttribute { get; set; }

        public DrawingService()
        {
            // The same colour is passed as both low and high bounds of SetColorKey, so only pixels
            // of exactly RGB 255,0,255 become transparent when an image is drawn with
            // TransparentAttribute.
            TransparentColor = Color.FromArgb(255, 0, 255);
            TransparentAttribute = new ImageAttributes();
            TransparentAttribute.SetColorKey(TransparentColor, TransparentColor);
        }

        #region Wifi signal
        /// <summary>
        /// Picks one of six resource bitmaps, numbered 5 for Excellent down to 1 for VeryLow. Any
        /// other StrengthType value, including one without a named case, falls to the default and
        /// returns Wifi_Signal_0, so the result is never null as long as the resources load.
        /// </summary>
        public Image GetWiFiSignalImage(StrengthType strength)
        {
            Image wifiImage = null;
            switch (strength)
            {
                case StrengthType.Excellent:
                    wifiImage = Resources.Wifi_Signal_5;
                    break;
                case StrengthType.VeryGood:
                    wifiImage = Resources.Wifi_Signal_4;
                    break;
                case StrengthType.Good:
                    wifiImage = Resources.Wifi_Signal_3;
                    break;
                case StrengthType.Low:
                    wifiImage = Resources.Wifi_Signal_2;
                    break;
                case StrengthType.VeryLow:
                    wifiImage = Resources.Wifi_Signal_1;
                    break;
                default:
                    wifiImage = Resources.Wifi_Signal_0;
                    break;
            }
            return wifiImage;
        }
        #endregion
    }
}

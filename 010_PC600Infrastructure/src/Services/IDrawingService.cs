/*
 * Supplies drawing helpers: a transparent color with matching image attributes, and a Wi-Fi signal
 * image chosen by strength.
 */
using System.Drawing;
using System.Drawing.Imaging;
using OpenNETCF.Net.NetworkInformation;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Infrastructure.Services
{
    public interface IDrawingService
    {
        Color TransparentColor { get; set; }
        ImageAttributes TransparentAttribute { get; set; }
        Image GetWiFiSignalImage(StrengthType strength);
    }
}

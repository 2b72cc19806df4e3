/*
 * Defines up and down button states and an interface for painting regions of a background image
 * onto a graphics surface.
 */
namespace PC600.Shell
{
    public enum ButtonState
    {
        Up,
        Down
    }
    public interface IBackgroundPaintProvider
    {
        void PaintBackground(System.Drawing.Graphics g, System.Drawing.Rectangle targetRect, System.Drawing.Rectangle sourceRect);
        System.Drawing.Image BackgroundImage { get; set; }
    }
}

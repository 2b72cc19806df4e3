/*
 * Shared drawing types: a two-state button enum, a contract for painting a source region of a
 * background image into a target rectangle, and a four-step test progress state.
 */
using System.Drawing;

namespace PC600.Shell
{
    public enum ButtonState
    {
        Up,
        Down
    }

    public interface IBackgroundPaintProvider
    {
        void PaintBackground(Graphics g, Rectangle targetRect, Rectangle sourceRect);
        Image BackgroundImage { get; set; }
    }

    public enum TestProgressState
    {
        Waiting,
        InProgress,
        Success,
        Failure
    }
}

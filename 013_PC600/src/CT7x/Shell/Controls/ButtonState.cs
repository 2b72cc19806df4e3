using System.Windows.Forms;
using PC600.Shell;

namespace CT7x.Shell.Controls
{
    ///<summary>
    /// The ButtonState enumerator describes the two possible states of the
    /// ButtonControl: ButtonState.Up, indicating it is not being activated;
    /// ButtonState.Down, indicating they it is (such as being pressed by a
    /// pointer device).
    ///</summary>
    public enum ButtonState
    {
        /// <summary>
        /// Up comes first, so a default ButtonState value is Up.
        /// </summary>
        Up,
        Down
    };
}

using System;
using System.Windows.Forms;

namespace PC600.Shell
{
    /// <summary>
    /// Missing from the tree; written from its callers (IdleView, SystemIdleFilter, MainForm, WiFiView).
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs action on the control's thread: through Invoke (waiting for it) when called from
        /// another thread, directly otherwise.
        /// </summary>
        public static void InvokeIfRequired<T>(this T control, Action<T> action) where T : Control
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action, control);
            }
            else
            {
                action(control);
            }
        }
    }
}

/*
 * Signals a named, auto-reset system event on every mouse-down before normal mouse-down handling
 * runs, so any code waiting on that event name is released once for each press.
 */
namespace CT7x.Shell.Controls
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using OpenNETCF.Threading;

    public class AudibleClickControl : UserControl
    {
        /// <summary>
        /// Static, so every instance in the process signals the same named handle; with AutoReset,
        /// each Set releases one waiter and then clears.
        /// </summary>
        private static EventWaitHandle m_clickEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "PC600_CLICK_EVENT");

        private IContainer components = null;

        public AudibleClickControl()
        {
            this.InitializeComponent();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_clickEvent.Set();
            base.OnMouseDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}

using System;
using System.Reflection;
using System.Windows.Forms;

namespace PC600.Tests.Shell
{
    // A finger on a view's control, as the touch screen gives it: the control's own (protected) OnMouseDown or OnClick.
    static class Touch
    {
        public static void Down(Control control)
        {
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        }

        // the finger lifted: a held list button (ListScroller) stops repeating
        public static void Up(Control control)
        {
            Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        }

        public static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}

// Stand-in for OpenNETCF.Windows.Forms (Application2, MethodInvoker), written from the callers in this tree,
// over System.Windows.Forms.Application.
using System;
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
    public delegate void MethodInvoker();

    public static partial class Application2
    {
        private static Form s_mainForm;

        public static event EventHandler ApplicationExit
        {
            add { Application.ApplicationExit += value; }
            remove { Application.ApplicationExit -= value; }
        }

        public static void Run(Form mainForm)
        {
            s_mainForm = mainForm;
            Application.Run(mainForm);
        }

        // may be called from any thread: the UI thread ends the loop
        public static void Exit()
        {
            Form form = s_mainForm;
            if (form != null && form.IsHandleCreated && form.InvokeRequired)
                form.BeginInvoke(new System.Windows.Forms.MethodInvoker(Application.Exit));
            else
                Application.Exit();
        }
    }
}

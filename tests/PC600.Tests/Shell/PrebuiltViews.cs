using System.Threading;
using System.Windows.Forms;
using OpenNETCF.IoC;
using PC600.Shell;

namespace PC600.Tests.Shell
{
    // MainForm pre-builds its frequent views on the UI thread from a background thread; a test that closes the form
    // before the last one (ViewTotalsView) is built leaves that thread invoking on a closed form.
    static class PrebuiltViews
    {
        public static void Wait()
        {
            for (int i = 0; i < 200 && !RootWorkItem.Services.Contains(typeof(ViewTotalsView)); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }
    }
}

using System.IO;
using System.Windows.Forms;
using OpenNETCF.IoC;
using PC600.Infrastructure.Services;
using PC600.Shell;

namespace PC600.Tests
{
    // The shell started as Program.Main starts it on an empty container: DrawingService, then Program.Start (the modules
    // from ProfileCatalog.xml, MainForm made by the container, OnApplicationRun); newDatabase: on a fresh \FlashDisk\PC600.sdf.
    static class ShellStart
    {
        public static void Start(Program program, bool newDatabase)
        {
            RootWorkItem.Services.Clear();
            RootWorkItem.Items.Clear();
            Directory.CreateDirectory("/FlashDisk");
            if (newDatabase) File.Delete("/FlashDisk/PC600.sdf");
            // as Program.Main does (DrawingService is internal to the shell)
            RootWorkItem.Services.Add<IDrawingService>(RootWorkItem.Services.AddNew(typeof(Program).Assembly.GetType("PC600.Shell.Services.DrawingService", true)));
            program.Start();
        }

        // MainForm shown with its pre-built views and left open: the test closes it
        public static Form Start(bool newDatabase)
        {
            var program = new Shown();
            Start(program, newDatabase);
            return program.Form;
        }

        class Shown : Program
        {
            public Form Form;
            public override void OnApplicationRun(Form form)
            {
                form.Show();
                PC600.Tests.Shell.PrebuiltViews.Wait();
                Form = form;
            }
        }
    }
}

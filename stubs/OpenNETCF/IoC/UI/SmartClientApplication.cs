// Stand-in for OpenNETCF.IoC.UI.SmartClientApplication, written from the callers in this tree.
// Start(): loads the modules of GetModuleInfoStore() (ProfileCatalog.xml by default, see Modules.cs), creates the
// shell form through the container and runs it; unhandled exceptions go to OnUnhandledException.
using System;
using System.Windows.Forms;

namespace OpenNETCF.IoC.UI
{
    public abstract class SmartClientApplication<TShell> where TShell : Form
    {
        public void Start()
        {
            AppDomain.CurrentDomain.UnhandledException += (s, e) => OnUnhandledException(e.ExceptionObject as Exception);
            Application.ThreadException += (s, e) => OnUnhandledException(e.Exception);

            var modules = new ModuleInfoStoreService();
            RootWorkItem.Services.Add<ModuleInfoStoreService>(modules);
            var store = GetModuleInfoStore();
            if (store != null) modules.LoadModules(store, OnModuleLoadComplete);

            OnApplicationRun(RootWorkItem.Items.AddNew<TShell>("Shell"));
        }

        public virtual IModuleInfoStore GetModuleInfoStore() { return new DefaultModuleInfoStore(); }

        public virtual void OnModuleLoadComplete(string moduleName) { }

        public virtual void OnApplicationRun(Form form) { Application.Run(form); }

        public virtual void OnUnhandledException(Exception ex) { Console.Error.WriteLine(ex); }
    }
}

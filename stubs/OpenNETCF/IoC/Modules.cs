// Stand-in for OpenNETCF.IoC's module loading, written from the callers in this tree.
//
// ProfileCatalog.xml, beside the exe, lists the module assemblies (file names relative to the exe folder)
// in load order:
//   <SolutionProfile>
//     <Modules>
//       <ModuleInfo AssemblyFile="PC600.DAL.dll" />
//       ...
//     </Modules>
//   </SolutionProfile>
// For each assembly, every ModuleInit subclass is created and gets Load() then AddServices().
// A module that throws is reported on stderr and skipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace OpenNETCF.IoC
{
    public abstract class ModuleInit
    {
        public virtual void Load() { }
        public virtual void AddServices() { }
    }

    public interface IModuleInfo
    {
        string AssemblyFile { get; }
    }

    public class ModuleInfo : IModuleInfo
    {
        public string AssemblyFile { get; set; }
    }

    public interface IModuleInfoStore
    {
        IEnumerable<IModuleInfo> GetModules();
    }

    public class DefaultModuleInfoStore : IModuleInfoStore
    {
        public IEnumerable<IModuleInfo> GetModules()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProfileCatalog.xml");
            if (!File.Exists(path))
            {
                Console.Error.WriteLine("IoC: no " + path + ", no modules loaded");
                return new IModuleInfo[0];
            }
            var doc = new XmlDocument();
            doc.Load(path);
            return doc.SelectNodes("//*[local-name()='ModuleInfo']").Cast<XmlElement>()
                .Select(e => (IModuleInfo)new ModuleInfo { AssemblyFile = e.GetAttribute("AssemblyFile") }).ToList();
        }
    }

    public class ModuleInfoStoreService
    {
        readonly List<IModuleInfo> m_loaded = new List<IModuleInfo>();

        public IEnumerable<IModuleInfo> LoadedModules { get { return m_loaded; } }

        internal void LoadModules(IModuleInfoStore store, Action<string> loaded)
        {
            foreach (var info in store.GetModules())
            {
                try
                {
                    var asm = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, info.AssemblyFile));
                    foreach (var t in asm.GetTypes().Where(t => t.IsSubclassOf(typeof(ModuleInit)) && !t.IsAbstract))
                    {
                        var module = (ModuleInit)Activator.CreateInstance(t);
                        module.Load();
                        module.AddServices();
                    }
                    m_loaded.Add(info);
                    loaded(asm.GetName().Name);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("IoC: module " + info.AssemblyFile + " failed to load: " + ex);
                }
            }
        }
    }

    public class DataEventArgs<TData> : EventArgs
    {
        public DataEventArgs(TData data) { Data = data; }
        public TData Data { get; private set; }
    }
}

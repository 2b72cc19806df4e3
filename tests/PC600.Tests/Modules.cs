using System.IO;
using OpenNETCF.IoC;

namespace PC600.Tests
{
    // The container as the program fills it, on a fresh \FlashDisk\PC600.sdf: the given modules in catalog order,
    // each Load then AddServices.
    static class Modules
    {
        public static void Start(params ModuleInit[] modules)
        {
            RootWorkItem.Services.Clear();
            RootWorkItem.Items.Clear();
            Directory.CreateDirectory("/FlashDisk");
            File.Delete("/FlashDisk/PC600.sdf");
            foreach (var module in modules)
            {
                module.Load();
                module.AddServices();
            }
        }
    }
}

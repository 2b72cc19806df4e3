// Stand-in for the Windows CE CAB installer \Windows\wceload.exe, written from its caller (013 UpdateService.InstallCab:
// wceload.exe /noaskdest /noui "<cab>"). It unpacks every file of the cabinet into place: a file is named in the
// cabinet by its install path below \FlashDisk (e.g. PC600\CT7X.Shell.exe), or by a full path starting with '\'.
// Exit code 0 when installed, 1 on an error (written to stderr).
using System;
using System.IO;
using System.Linq;
using OpenNETCF.Compression.CAB;

static class WceLoad
{
    static int Main(string[] args)
    {
        try
        {
            string cab = args.Last(a => !a.StartsWith("/"));
            var archive = new Archive(cab);
            foreach (var file in archive.ContainedFiles)
            {
                string target = file.Name.StartsWith("\\") ? file.Name : @"\FlashDisk\" + file.Name;
                archive.ExtractFile(file, target.Replace('\\', Path.DirectorySeparatorChar), true);
                Console.WriteLine("wceload: {0} -> {1}", file.Name, target);
            }
            return 0;
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("wceload: " + ex.Message);
            return 1;
        }
    }
}

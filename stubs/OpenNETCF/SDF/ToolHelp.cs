// Stand-in for OpenNETCF.ToolHelp (process list), written from the callers in this tree, over System.Diagnostics.Process.
// A program run as "mono X.exe" is listed by its ExeFile "X.exe", read from /proc/<pid>/cmdline.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace OpenNETCF.ToolHelp
{
    public class ProcessEntry
    {
        private ProcessEntry(int id, string exeFile)
        {
            ProcessID = id;
            ExeFile = exeFile;
        }

        public int ProcessID { get; private set; }
        public string ExeFile { get; private set; }

        public static ProcessEntry[] GetProcesses()
        {
            return Process.GetProcesses().Select(p => new ProcessEntry(p.Id, ExeName(p))).ToArray();
        }

        private static string ExeName(Process p)
        {
            try
            {
                string[] args;
                try
                {
                    args = File.ReadAllText("/proc/" + p.Id + "/cmdline").Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                }
                catch (IOException)
                {
                    args = new string[0];
                }
                catch (UnauthorizedAccessException)
                {
                    args = new string[0];
                }
                if (args.Length == 0) return p.ProcessName;
                string exe = args.Skip(1).FirstOrDefault(a => !a.StartsWith("-") && a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
                string program = Path.GetFileName(args[0]);
                return program.StartsWith("mono") && exe != null ? Path.GetFileName(exe) : program;
            }
            catch (InvalidOperationException) // it ended while the list was read (its name is then gone too)
            {
                return string.Empty;
            }
        }

        public void Kill()
        {
            Process.GetProcessById(ProcessID).Kill();
        }
    }
}

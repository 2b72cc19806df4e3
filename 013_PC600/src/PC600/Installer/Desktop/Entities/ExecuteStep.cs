/*
 * Starts one program on the device at the given address through the device service, storing any
 * exception on the step instead of throwing it. ValidationFailed copies SimulateFailure only after
 * a successful start, so a start that throws leaves it false.
 */
using System;
using System.Diagnostics;

namespace PC600.Installer.Desktop.Entities
{
    public class ExecuteStep : ScriptStep
    {
        public ExecuteStep(string fileName, string arguments)
        {
            FileName = fileName;
            Arguments = arguments;
        }

        public string FileName { get; private set; }
        public string Arguments { get; private set; }
        public bool SimulateFailure { get; set; }
        public bool ValidationFailed { get; private set; }

        public override void Execute(IDeviceService device, string address)
        {
            try
            {
                // a bare program name is found in \Windows, as on Windows CE
                string file = FileName.IndexOf('\\') < 0 ? @"\Windows\" + FileName : FileName;
                // Example: setup.exe runs as \Windows\setup.exe, while \Temp\setup.exe is used
                // unchanged.
                device.StartProcess(address, new ProcessStartInfo(file, Arguments));
                ValidationFailed = SimulateFailure;
            }
            catch (Exception ex)
            {
                ErrorState = true;
                ErrorMessage = ex.Message;
            }
        }
    }
}

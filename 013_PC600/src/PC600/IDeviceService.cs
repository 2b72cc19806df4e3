/*
 * Defines operations on a device picked by an address string: soft reset, setting status text,
 * running a database step that returns a string, uploading a file and starting a process.
 */
using PC600.Installer.Desktop.Entities;

namespace PC600
{
    public interface IDeviceService
    {
        void SoftReset(string targetAddress);
        void SetDeviceStatusText(string targetAddress, string text);
        string ExecuteSql(string address, DatabaseStep step);
        void UploadFile(string address, string localFilePath, string remoteFilePath, bool IsLargeFile);
        void StartProcess(string address, System.Diagnostics.ProcessStartInfo psi);
    }
}

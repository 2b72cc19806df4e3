/*
 * Sends its target database, password and SQL to the device service at the given address. Any
 * exception is kept in ErrorState and ErrorMessage instead of propagating.
 */
using System;

namespace PC600.Installer.Desktop.Entities
{
    public class DatabaseStep : ScriptStep
    {
        public string TargetDatabase { get; set; }
        public string DatabasePassword { get; set; }
        public string SqlStatement { get; set; }

        public override void Execute(IDeviceService device, string address)
        {
            try
            {
                device.ExecuteSql(address, this);
            }
            catch (Exception ex)
            {
                ErrorState = true;
                ErrorMessage = ex.Message;
            }
        }
    }
}

/*
 * LocalDeviceService implements IDeviceService for steps run on the device itself, so address
 * arguments are ignored. Uploads and status text do nothing, SQL runs against a local SQL Server
 * Compact file, processes start locally, and SoftReset restarts the device through OpenNETCF's
 * PowerManagement.
 */
using System;

using System.Data.SqlServerCe;
using OpenNETCF.WindowsCE;
using System.Diagnostics;

using PC600.Installer.Desktop.Entities;

namespace PC600.Updater.Services {
    class LocalDeviceService : IDeviceService {
        #region Implementation of IDeviceService

        public void SoftReset(string targetAddress) {
            PowerManagement.SoftReset();
        }

        public void SetDeviceStatusText(string targetAddress, string text) {
            //do nothing, we don't have a visible screen at this point
        }

        /// <summary>
        /// A Password clause is added only when the step supplies one, so unprotected databases
        /// open with just Data Source. The result is the affected-row count as text, for example
        /// "3" for an UPDATE that touches three rows.
        /// </summary>
        public string ExecuteSql(string address, DatabaseStep step) {
            string connectionString;

            if (String.IsNullOrEmpty(step.DatabasePassword)) {
                connectionString = string.Format("Data Source={0};", step.TargetDatabase);
            } else {
                connectionString = string.Format("Data Source={0}; Password={1}", step.TargetDatabase, step.DatabasePassword);
            }

            using (var cn = new SqlCeConnection(connectionString)) {
                using (var cmd = new SqlCeCommand(step.SqlStatement, cn)) {
                    cn.Open();
                    int rowsAffected = cmd.ExecuteNonQuery();
                    return rowsAffected.ToString();
                }
            }
        }

        public void UploadFile(string address, string localFilePath, string remoteFilePath, bool IsLargeFile) {
            // do nothing - already uploaded
        }

        /// <summary>
        /// WaitForExit makes this call return only after the started process has ended.
        /// </summary>
        public void StartProcess(string address, ProcessStartInfo psi) {
            // start the process locally
            var p = Process.Start(psi);
            p.WaitForExit();
        }
        #endregion
    }
}

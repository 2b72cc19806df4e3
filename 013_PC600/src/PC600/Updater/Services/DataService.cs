/*
 * Reads single values from the SystemInfo table of a SQL Server Compact database at a fixed device
 * path. Each public getter passes one column name to a shared helper. The helper opens its own
 * password-protected connection for each call.
 */
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using System.IO;
using System.Data.SqlServerCe;

using PC600.Updater.Interfaces;

namespace PC600.Updater.Services
{
    public class DataService : IDataService
    {
        private const string _databaseFileName = "\\FlashDisk\\PC600.sdf";
        private const string _databasePassword = "YOUR_DATABASE_PASSWORD";

        private string ConnectionString
        {
            get
            {
                return string.Format("Data Source={0}; Password={1}", _databaseFileName, _databasePassword); 
            }
        }

        private SqlCeConnection GetConnection()
        {
            return new SqlCeConnection(ConnectionString);
        }


        /// <summary>
        /// If the database file is absent this returns "[No Database]" instead of opening a
        /// connection. Otherwise ExecuteScalar yields the first column of the first row, so only
        /// one SystemInfo row is ever read. The connection is disposed before returning.
        /// </summary>
        private string GetSystemInfoField(string fieldName)
        {
            if (!File.Exists(_databaseFileName))
            {
                return "[No Database]";
            }

            string sql = string.Format("SELECT {0} from SystemInfo", fieldName);

            using (SqlCeConnection cn = GetConnection())
            {
                cn.Open();
                using (SqlCeCommand cmd = new SqlCeCommand(sql, cn))
                {
                    return cmd.ExecuteScalar().ToString();
                }
            }

        }


        public string GetDeviceSerialNumber()
        {
            return GetSystemInfoField("DeviceSerialNumber");
        }

        public string GetDatabaseVersion()
        {
            return GetSystemInfoField("DatabaseVersion");
        }
    }
}

/*
 * Returns a Windows CE unit to factory-like state. The methods delete the settings INI and
 * application folders on the flash disk, copy factory test files, switch each known adapter's
 * TCP/IP registry key to DHCP, clear preferred wireless networks, reset network columns in the
 * local SQL Server Compact database and remove a reset-request registry value. The public methods
 * are independent steps, and the caller sets their order. HandleIniFile soft-resets the device
 * when it finds the INI, so any step after it may never run. Most registry helpers swallow
 * exceptions, so a missing or locked key leaves that adapter unchanged without reporting an error.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using OpenNETCF.Net.NetworkInformation;
using System.Linq;
using System.Collections.Generic;

namespace ResetCommon
{
    public static class Common
    {
        /// <summary>
        /// Has no WHERE clause, so every SystemInfo row gets DHCP enabled and its static IP,
        /// gateway, subnet and host address set to 0.0.0.0.
        /// </summary>
        private const string UpdateDbQuery = "update SystemInfo set DHCPEnabled = 1, Gateway = '0.0.0.0', IPAddress = '0.0.0.0', Subnet = '0.0.0.0', HostIPAddress = '0.0.0.0'";
        private const string DatabasePassword = "YOUR_DATABASE_PASSWORD";
        /// <summary>
        /// Same database file, ignoring case, that DeleteExistingFiles removes, so
        /// ResetDatabaseFields cannot open it once that step has run.
        /// </summary>
        private const string DatabaseLocation = "\\FlashDisk\\PC600.sdf";
        /// <summary>
        /// Value name removed by ResetRegistryEntries from the key path below.
        /// </summary>
        private const string RevertToDefaultsKey = "ResetRequested";
        private const string RevertToDefaultsKeyPath = @"Software\Ralnenex\PC600";
        #region Templates

        /// <summary>
        /// This function deletes the PC600.ini file and forces a soft reset of this physical unit.
        /// </summary>
        public static void HandleIniFile()
        {
            // The read-only attribute is cleared first because deleting a read-only file throws
            // UnauthorizedAccessException; Refresh reloads the cached file state after the change.
            var pcini = new FileInfo(@"\FlashDisk\PC600.ini");
            // With no INI present nothing is deleted and the device is not reset.
            if (pcini.Exists)
            {
                pcini.Attributes = FileAttributes.Normal;
                pcini.Refresh();

                //delete INI file
                pcini.Delete();

                // and finally force a soft reset to pick up the new settings
                Device.SoftReset();
            }

        }

        /// <summary>
        /// Delete the Old simulation files.
        /// </summary>
        public static void DeleteExistingFiles()
        {
            const string pcPath = @"\FlashDisk\PC600";
            const string uclientPath = @"\FlashDisk\Updater";
            const string udestinationPath = @"\FlashDisk\Updater_new";
            const string fttPath = @"\FlashDisk\FactoryTest";
            const string backupsPath = @"\FlashDisk\Backups";
            // Each item is removed, recursively for folders, only if it exists, so running this
            // again on a partly cleaned flash disk does not fail on missing paths.
            try
            {
                var backups = new DirectoryInfo(backupsPath);
                var updateFilesDir = new DirectoryInfo(@"\FlashDisk\Files");
                var pc600Dir = new DirectoryInfo(pcPath);
                var uclientDir = new DirectoryInfo(uclientPath);
                var udestinationDir = new DirectoryInfo(udestinationPath);
                var ftt = new DirectoryInfo(fttPath);
                // The database file goes first; after this, ResetDatabaseFields has nothing to
                // open.
                var pcsdf = new FileInfo(@"\FlashDisk\pc600.sdf");

                if (pcsdf.Exists)
                {
                    pcsdf.Delete(); // delete the database
                    Log("Delete database file");
                }
                if (pc600Dir.Exists)
                {
                    pc600Dir.Delete(true);
                    Log("Deleted PC600 directory.");
                }
                if (uclientDir.Exists)
                {
                    uclientDir.Delete(true);
                    Log("Deleted Updater directory.");
                }
                if (udestinationDir.Exists)
                {
                    udestinationDir.Delete(true);
                    Log("Deleted Updater New directory.");
                }
                if (ftt.Exists)
                {
                    ftt.Delete(true);
                    Log("Deleted Factory Test directory.");
                }
                if (backups.Exists)
                {
                    backups.Delete(true);
                    Log("Deleted Backups directory.");
                }
                if (updateFilesDir.Exists)
                {
                    updateFilesDir.Delete(true);
                    Log("Deleted Update Files directory.");
                }
                Log("");
            }
            catch (UnauthorizedAccessException)
            {
                // Likely Readonly Error.

                var pcIniFileInfo = new FileInfo(@"\FlashDisk\PC600.ini");
                // Reached when a delete is refused, and the remaining items are then left in
                // place. FileMode.Truncate requires the INI to exist and empties it to zero length
                // on opening.
                var iniFileStream = pcIniFileInfo.Open(FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite);
                iniFileStream.Seek(0, SeekOrigin.Begin);
                iniFileStream.Write(new byte[iniFileStream.Length], 0, Convert.ToInt32(iniFileStream.Length));
                iniFileStream.Close();
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        /// <summary>
        /// Copy the factory simulation files.
        /// </summary>
        public static void CopyFactoryFiles()
        {
            const string fttPath = @"\FlashDisk\FactoryTest\";
            // copy the special factory test files
            var currentAssembly = Assembly.GetExecutingAssembly();
            // Removes the assembly's own file name from its module path to leave its folder; for
            // example, \Apps\ResetTool.dll for an assembly named ResetTool becomes \Apps\. The
            // FactoryTest source folder is read from beside the DLL.
            var filePath = currentAssembly.ManifestModule.FullyQualifiedName.Replace(
                currentAssembly.GetName().Name + ".dll", ""); // remove the module name only
            var fttFilesDir = new DirectoryInfo(Path.Combine(filePath, "FactoryTest\\"));
            var ftt = new DirectoryInfo(fttPath);

            // Create does nothing if the folder already exists.
            ftt.Create();
            Log("Created the FactoryTest directory");

            // CopyTo without overwrite throws IOException for any file already in
            // \FlashDisk\FactoryTest, so that folder must be gone first, as DeleteExistingFiles
            // leaves it.
            foreach (var file in fttFilesDir.GetFiles("*.*"))
            {
                file.CopyTo(Path.Combine(ftt.FullName, file.Name));
            }
            Log("Copied files to the FactoryTest directory");

            // copy the right pc600.ini for factory mode
            var pc600SourceIni = new FileInfo(Path.Combine(fttFilesDir.FullName, "PC600.ini"));
            // Also copied without overwrite, so this throws if \FlashDisk\PC600.ini still exists;
            // HandleIniFile deletes it, but it resets the device when it does.
            pc600SourceIni.CopyTo(@"\FlashDisk\PC600.ini");

            Log("Copied PC600.ini to the flash disk");

        }

        /// <summary>
        /// Resets the network settings (IP addresses, subnet, etc) for all NIC adapters
        /// </summary>
        public static void ResetNetworkSettings()
        {
            // Static addresses are cleared and DHCP enabled first, then preferred wireless
            // networks are removed, then DHCP retry values are written to the same adapter keys.
            ResetNetworkRegistryEntries();
            ResetWirelessSettings();
            UpdateDhcpOptionForAdapters();
        }

        /// <summary>
        /// Resets the Network Adapter Registry Entries to use DHCP
        /// </summary>
        public static void ResetNetworkRegistryEntries()
        {
            // Each adapter key in NICKeys is handled separately; a key that is absent on this unit
            // is skipped inside the helper.
            foreach (var key in NICKeys)
            {
                ResetNetworkSettings(key);
            }
        }

        /// <summary>
        /// Writes the same DNS pair to every adapter key. A null or empty entry is left out, so
        /// passing two empty strings stores an empty DNS list.
        /// </summary>
        public static void ResetDnsRegistryEntries(string DNS1, string DNS2)
        {
            foreach (var key in NICKeys)
            {
                UpdateDNSSettings(key, DNS1, DNS2);
            }
        }

        /// <summary>
        /// Exceptions from opening the database or running the update are not caught here and reach
        /// the caller.
        /// </summary>
        public static void ResetDatabaseFields()
        {
            var connStr = string.Format("Data Source={0}; Password={1}",
                                        DatabaseLocation,
                                        DatabasePassword);

            using (var dol = new SqlCeConnection(connStr))
            {
                                    
                // Open throws when the database file is missing, for example after
                // DeleteExistingFiles has run.
                dol.Open();

                var cmd = dol.CreateCommand();
                cmd.CommandText = UpdateDbQuery;
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                dol.Dispose();

                cmd = null;
            }
        }       

        /// <summary>
        /// Updates the Network Registry Entries to Enable DHCP.  This also adjusts the timeout 
        /// value so that DHCP as a never ending timeout period
        /// </summary>
        public static void UpdateDhcpOptionForAdapters()
        {
            foreach (var key in NICKeys)
            {
                UpdateDhcpOptions(key);
            }
        }

        /// <summary>
        /// Sets the registry backto default values
        /// </summary>
        public static void ResetTypicalRegistrySettings()
        {
            // Only the reset-request value is removed; other registry settings are left as they
            // are.
            ResetRegistryEntries();
        }
        public static void Log(string test)
        {
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Registry paths under HKEY_LOCAL_MACHINE, one per network adapter; every per-adapter
        /// method loops over this array.
        /// </summary>
        private static string[] NICKeys = new string[] { @"comm\DM9CE1\Parms\Tcpip", @"comm\RT28701\Parms\Tcpip" };

        /// <summary>
        /// Updates the DNS IP Addresses for the passed NIC key
        /// </summary>
        /// <param name="Key">Specific to a NIC</param>
        /// <param name="DNS">DNS 1 setting</param>
        /// <param name="DNS2">DNS 2 Setting</param>
        private static void UpdateDNSSettings(string Key, string DNS, string DNS2)
        {
            try
            {
                // Opened writable; a missing key gives null, and that adapter is skipped.
                using (var keyRef = Registry.LocalMachine.OpenSubKey(Key, true))
                {
                    if (keyRef != null)
                    {
                        var dnsSettings = new List<string>();
                        if (!string.IsNullOrEmpty(DNS))
                        {
                            dnsSettings.Add(DNS);
                        }

                        if (!string.IsNullOrEmpty(DNS2))
                        {
                            dnsSettings.Add(DNS2);
                        }

                        keyRef.SetValue("DNS", dnsSettings.ToArray(), RegistryValueKind.MultiString);
                        // Flush commits the key's changes to storage before Close.
                        keyRef.Flush();
                        keyRef.Close();

                    }
                }
            }
            catch (System.Exception)
            {
                System.Diagnostics.Debugger.Break();
            }
        }

        private static void ResetNetworkSettings(string keyPath)
        {
            try
            {
                using (var keyRef = Registry.LocalMachine.OpenSubKey(keyPath, true))
                {
                    if (keyRef != null)
                    {
                        // Passing false makes DeleteValue ignore an absent value, so an adapter
                        // that never had a static address is handled the same way.
                        keyRef.DeleteValue("IpAddress", false);
                        keyRef.DeleteValue("Subnetmask", false);
                        keyRef.DeleteValue("DNS", false);
                        keyRef.DeleteValue("DefaultGateway", false);

                        // Leased DHCP values are removed too, so no previously assigned address
                        // remains in the key.
                        keyRef.DeleteValue("DhcpIPAddress", false);
                        keyRef.DeleteValue("DhcpSubnetmask", false);
                        keyRef.DeleteValue("DhcpDefaultGateway", false);

                        keyRef.SetValue("EnableDHCP", 1, RegistryValueKind.DWord);
                        keyRef.Flush();
                        keyRef.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Works through the OpenNETCF wireless API rather than registry keys; any exception is
        /// swallowed.
        /// </summary>
        private static void ResetWirelessSettings()
        {
            // remove any wireless network settings
            try
            {
                // Takes the first interface that OpenNETCF reports as a Wireless Zero Config
                // adapter; with none present nothing is removed.
                var adapter = OpenNETCF.Net.NetworkInformation
                    .NetworkInterface
                    .GetAllNetworkInterfaces()
                    .Where(intf => intf is WirelessZeroConfigNetworkInterface)
                    .Select(intf => intf as WirelessZeroConfigNetworkInterface)
                    .FirstOrDefault();
                if (adapter != null)
                {
                    var preferredAccessPoints = adapter.PreferredAccessPoints;
                    // Each preferred network is removed in turn; an exception stops the loop and
                    // is swallowed, leaving the remaining entries in place.
                    foreach(AccessPoint pap in preferredAccessPoints)
                    {
                        adapter.RemovePreferredNetwork(pap);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets DHCP retry and delay values on one adapter key without touching its addresses.
        /// </summary>
        private static void UpdateDhcpOptions(string keyPath)
        {
            try
            {
                using (var keyRef = Registry.LocalMachine.OpenSubKey(keyPath, true))
                {
                    if (keyRef != null)
                    {
                        // 2147483646 is int.MaxValue minus one, and DhcpMaxRetry gets int.MaxValue
                        // (2147483647), so both retry limits sit at the top of the signed DWORD
                        // range.
                        keyRef.SetValue("DhcpRetryDialogue", 2147483646, RegistryValueKind.DWord);
                        keyRef.SetValue("DhcpMaxRetry", int.MaxValue, RegistryValueKind.DWord);
                        keyRef.SetValue("DhcpInitDelayInterval", 5000, RegistryValueKind.DWord);
                        keyRef.SetValue("DhcpGlobalInitDelayInterval", 5000, RegistryValueKind.DWord);
                        keyRef.Flush();
                        keyRef.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Delete the Revert to default and restart request.
        /// </summary>
        private static void ResetRegistryEntries()
        {
            // A missing key or an absent value is ignored, and any other exception is swallowed.
            try
            {
                using (var keyRef = Registry.LocalMachine.OpenSubKey(RevertToDefaultsKeyPath, true))
                {
                    if (keyRef != null)
                    {
                        keyRef.DeleteValue(RevertToDefaultsKey, false);
                        keyRef.Flush();
                        keyRef.Close();
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        #endregion
    }
}

/*
 * Registers the data-layer services in the root work item, then runs a fixed startup sequence on
 * the data mux. The sequence honours a pending factory reset, makes sure a system-info row exists,
 * logs any unhandled-exception file left by a previous run, and reconciles the database and device
 * IPs. The reset comes first because it reverts the database, and the next step recreates the
 * system-info row if it is missing.
 */
using System;
using System.IO;

using OpenNETCF.IoC;
using System.Diagnostics;
using PC600.DAL.Services;
using PC600.Infrastructure;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.BusinessEntities;
using Constants = PC600.Infrastructure.Constants;

namespace PC600.DAL
{
  public class Module : ModuleInit
  {
    public Module()
    {
    }

    public override void Load()
    {
    }

    public override void AddServices()
    {
      RootWorkItem.Services.AddNew<SQLCEDataProvider, IDataProvider>();
      RootWorkItem.Items.AddNew<SQLCEDataService>("item:LOCAL_DATA_STORE");

      // One DataMux instance is registered under both IDataService and IConnectivityService, so
      // both lookups return the same object.
      var dmux = RootWorkItem.Services.AddNew<DataMux, IDataService>();
      RootWorkItem.Services.Add<IConnectivityService>(dmux);

      RootWorkItem.Services.AddNew<DataTransactionService, IDataTransactionService>();

      CheckForResetRequest(dmux);
      EnsureSystemInfoHasValues(dmux);
      
      // do this after the DAL is up and running and the system config, etc has been done
      ProcessPreviousUnhandledException(dmux);

      // allow for the IP to be reset and not reverted by the download
      dmux.SynchronizeDatabaseAndDeviceIPs();
    }

    /// <summary>
    /// The text before the first CRLF is parsed as the log time, and everything after it becomes
    /// the message. Any exception is swallowed, such as Substring failing when there is no CRLF.
    /// Because the delete is the last step, the file then stays for the next startup.
    /// </summary>
    void ProcessPreviousUnhandledException(IDataService service)
    {
      try
      {
        if (!System.IO.File.Exists("\\FlashDisk\\uhexception.txt"))
        {
          return;
        }

        var logger = RootWorkItem.Services.Get<ILogService>();

        using (var sr = File.OpenText("\\FlashDisk\\uhexception.txt"))
        {
          var fileText = sr.ReadToEnd();

          if (!string.IsNullOrEmpty(fileText))
          {
            // parse the timestamp
            var idx = fileText.IndexOf("\r\n");
            DateTime time = DateTime.MinValue;

            time = DateTime.Parse(fileText.Substring(0, idx));
            // Skips the two CRLF characters so the message starts at the second line.
            idx += 2;

            logger.Log(Constants.LogZone.ERROR, time, fileText.Substring(idx));
          }

          sr.Close();
        }

        System.IO.File.Delete("\\FlashDisk\\uhexception.txt");
      }
      catch (Exception)
      {
        if (Debugger.IsAttached) Debugger.Break();
      }
    }

    /// <summary>
    /// If there is no row, a new one is created with its serial number set to the device MAC
    /// address. Either way, the stored volume is pushed to the audio service when one is
    /// registered.
    /// </summary>
    void EnsureSystemInfoHasValues(IDataService dataService)
    {
      var si = dataService.GetSystemInfo();
      if (si == null)
      {
        var entSvc = RootWorkItem.Services.Get<IEntityService>();
        var deviceSvc = RootWorkItem.Services.Get<IDeviceService>();

        si = entSvc.CreateSystemInfo();
        si.DeviceSerialNumber = deviceSvc.MACAddress;
        dataService.CreateSystemInfo(si);
      }

      var audioSvc = RootWorkItem.Services.Get<IAudioService>();
      if (audioSvc != null)
      {
        audioSvc.Volume = si.Volume;
      }
    }

    /// <summary>
    /// A registry value ResetRequested of 1 applies factory network settings (only with no debugger
    /// attached) and reverts the database. The value is then deleted and flushed so the reset runs
    /// once. Nothing happens when there is no system-info row.
    /// </summary>
    void CheckForResetRequest(IDataService dataService)
    {
      ISystemInfo si = dataService.GetSystemInfo();

      //si could be null if the database is already at the proper version (because it was not recreated)
      if (si != null)
      {
        using (var regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\Ralnenex\\PC600"))
        {
          var resetMarker = (int)regKey.GetValue("ResetRequested", 0);
          if (resetMarker == 1)
          {
            var deviceService = RootWorkItem.Services.Get<IDeviceService>();
            if (!Debugger.IsAttached)
            {
              deviceService.SetFactoryNetworkSettings();
            }
            dataService.RevertDatabaseToFactoryState();
            
            if (regKey != null)
            {
              regKey.DeleteValue("ResetRequested");
              regKey.Flush();
            }
          }
        }
        
        si = dataService.GetSystemInfo();
      }
    }
	}
}

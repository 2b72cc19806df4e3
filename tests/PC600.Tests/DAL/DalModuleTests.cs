/*
 * Starts the infrastructure and data modules as the program does and checks what the data layer
 * does on a first start. It creates the database file and a SystemInfo whose serial is the
 * device's MAC address, and it turns a crash file left by the previous run into an error row in
 * the event log, then deletes the file. Each test starts the modules through StartDal and reads
 * the services back from RootWorkItem.Services.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using OpenNETCF.IoC;
using PC600;
using PC600.Data;
using PC600.Infrastructure;
using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using Xunit;

namespace PC600.Tests.DAL
{
    // Runs as the program does (MONO_IOMAP=all: \FlashDisk\PC600.sdf is /FlashDisk/PC600.sdf): the
    // modules in PC600.dll (011 services), then PC600.DAL.Module, on an empty folder.
    public class DalModuleTests
    {
        static IDataService StartDal()
        {
            Modules.Start(new PC600.Infrastructure.Module(), new PC600.DAL.Module());
            return RootWorkItem.Services.Get<IDataService>();
        }

        [Fact]
        public void CreatesDatabaseAndSystemInfoWithTheMacAsSerial()
        {
            var data = StartDal();

            Assert.True(File.Exists("/FlashDisk/PC600.sdf"));
            var info = data.GetSystemInfo();
            Assert.NotNull(info);
            Assert.Equal(RootWorkItem.Services.Get<IDeviceService>().MACAddress, info.DeviceSerialNumber);
        }

        [Fact]
        public void CrashFileOfThePreviousRunIsLoggedAndDeleted()
        {
            // The folder must exist so the crash file can be written before StartDal, because the
            // check happens while the modules start.
            Directory.CreateDirectory("/FlashDisk");
            // as Program.OnUnhandledException writes it
            File.WriteAllText("/FlashDisk/uhexception.txt", "01/02/2030 03:04:05\r\nInvalidOperationException\r\nthe clock crashed\r\n   at nowhere\r\n");
            var data = StartDal();

            Assert.False(File.Exists("/FlashDisk/uhexception.txt"));
            // DatabaseLogService writes the row on a pool thread
            Func<IEventLogItem, bool> crash = e => e.EventType == LogZone.ERROR && e.EventDetail.Contains("the clock crashed");
            // Polls for at most 5 s (50 tries of 100 ms); the assert after it reads the log once
            // more so that a timeout fails with the list.
            for (int i = 0; i < 50 && !data.GetEventLogItems().Any(crash); i++) Thread.Sleep(100);
            Assert.Contains(data.GetEventLogItems(), e => crash(e));
        }
    }
}

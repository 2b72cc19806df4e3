using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using OpenNETCF.IoC;
using OpenNETCF.WindowsCE;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using Xunit;

namespace PC600.Tests.Infrastructure
{
    // The 011 services as the program registers them: PC600.Infrastructure.Module (PC600.dll), then
    // PC600.DAL.Module on a new \FlashDisk\PC600.sdf where the test needs the database.
    public class InfrastructureServicesTests
    {
        static void Start(bool withDal)
        {
            RootWorkItem.Services.Clear();
            RootWorkItem.Items.Clear();
            new global::PC600.Infrastructure.Module().AddServices();
            if (withDal)
            {
                Directory.CreateDirectory("/FlashDisk");
                File.Delete("/FlashDisk/PC600.sdf");
                new global::PC600.DAL.Module().AddServices();
            }
        }

        static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(20);
            Assert.True(condition());
        }

        [Fact]
        public void TimeZoneAndClockTypeGiveTheLocalTimeTheHeaderShows()
        {
            Start(false);
            var time = RootWorkItem.Services.Get<ITimeService>();
            var info = RootWorkItem.Services.Get<IEntityService>().CreateSystemInfo();
            var saved = new TimeZoneInformation();
            DateTimeHelper.GetTimeZoneInformation(ref saved);
            try
            {
                // the new device's zone, applied as DefaultPresenter does
                time.SetTimeZone(info.TimeZone, null);
                Assert.Equal(300, time.CurrentTZ.Bias);

                // summer: daylight time, UTC-4
                time.CurrentTime = new DateTime(2024, 7, 1, 14, 5, 0);
                Assert.InRange((DateTimeHelper.SystemTime - new DateTime(2024, 7, 1, 18, 5, 0)).TotalSeconds, 0, 5);
                Assert.Equal("2:05 PM", time.GetCurrentTime(ClockType.Standard));
                Assert.Equal("14:05", time.GetCurrentTime(ClockType.Military));
                Assert.False(time.IsAM);

                // winter: standard time, UTC-5
                time.CurrentTime = new DateTime(2024, 1, 15, 9, 30, 0);
                Assert.InRange((DateTimeHelper.SystemTime - new DateTime(2024, 1, 15, 14, 30, 0)).TotalSeconds, 0, 5);
                Assert.Equal("9:30 AM", time.GetCurrentTime(ClockType.Standard));
                Assert.Equal("9:30", time.GetCurrentTime(ClockType.Military));
                Assert.Equal(new DateTime(2024, 1, 15, 9, 30, 0), time.GetLocalTime(new DateTime(2024, 1, 15, 14, 30, 0, DateTimeKind.Utc)));

                // daylight time that ends on the month's last Sunday, in a month with four (25 October 2026): UTC+1 after it
                time.SetTimeZone("Amsterdam, Berlin", null);
                Assert.Equal(new DateTime(2026, 10, 28, 13, 0, 0), time.GetLocalTime(new DateTime(2026, 10, 28, 12, 0, 0, DateTimeKind.Utc)));
            }
            finally
            {
                DateTimeHelper.SystemTime = DateTime.UtcNow;
                DateTimeHelper.SetTimeZoneInformation(saved);
            }
        }

        [Fact]
        public void DatabaseLogServiceWritesEventLogRowsAndPrunesThem()
        {
            Start(true);
            var log = RootWorkItem.Services.Get<ILogService>();
            var data = RootWorkItem.Services.Get<IDataService>();

            // one at a time: each entry is written on a pool thread
            for (int i = 1; i <= 101; i++)
            {
                log.Log(LogZone.Error, "entry " + i);
                WaitFor(() => data.GetEventLogItems().Any(e => e.EventDetail == "entry " + i));
            }
            Assert.Equal(LogZone.Error, data.GetEventLogItems().Single(e => e.EventDetail == "entry 101").EventType);

            // past TABLE_LENGTH (100) rows a prune keeps the 99 newest, and the next one comes
            // 12 entries later (the time service logs its failed syncs here too)
            var items = data.GetEventLogItems();
            Assert.InRange(items.Length, 99, 110);
            Assert.Equal(items.Length, items.Max(e => e.ID) - items.Min(e => e.ID) + 1);
            Assert.DoesNotContain(items, e => e.EventDetail == "entry 1");
        }
    }
}

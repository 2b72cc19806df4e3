using System.IO;
using PC600.Infrastructure.Shared;
using Xunit;

namespace PC600.Tests.Shared
{
    public class UpdateHelperTests
    {
        [Fact]
        public void StartupAppSwitchesAppNameInIniAndBack()
        {
            Directory.CreateDirectory(@"\FlashDisk");
            File.WriteAllLines(UpdateConstants.PC600IniFileName, new[] { "[PC600]", "APP_NAME=" + UpdateConstants.ClockAppPath, "OTHER=1" });

            Assert.True(UpdateHelper.StartUpdaterOnBoot().Success);
            Assert.Equal(new[] { "[PC600]", "APP_NAME=" + UpdateConstants.UpdaterAppPath, "OTHER=1" }, File.ReadAllLines(UpdateConstants.PC600IniFileName));

            Assert.True(UpdateHelper.StartClockAppOnBoot().Success);
            Assert.Contains("APP_NAME=" + UpdateHelper.MainAppPath, File.ReadAllLines(UpdateConstants.PC600IniFileName));
        }

        [Fact]
        public void StartupAppWithoutIniReportsFileNotFound()
        {
            File.Delete(UpdateConstants.PC600IniFileName);

            var result = UpdateHelper.StartClockAppOnBoot();

            Assert.False(result.Success);
            Assert.Equal("File not found", result.ErrorMessage);
        }
    }
}

/*
 * Checks that starting the clock app on boot fails with the message "File not found" when the
 * PC600 ini file does not exist.
 */
using System.IO;
using PC600.Infrastructure.Shared;
using Xunit;

namespace PC600.Tests.Shared
{
    public class UpdateHelperTests
    {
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

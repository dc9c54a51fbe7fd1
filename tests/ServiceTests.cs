/*
 * Tests the scan arguments, the test filter, the resource cache, the settings and the signature
 * check. The cache and settings tests go through files under the common application data folder,
 * so their values outlive the objects that wrote them.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security;
    using Evritra.Vantage.HardwareScanLegacy.Contracts;
    using Evritra.Vantage.HardwareScanLegacy.Extensions;
    using Evritra.Vantage.HardwareScanLegacy.Services;
    using Evritra.Vantage.HardwareScanLegacy.SimpleProcess;
    using Xunit;

    public class ServiceTests
    {
        [Fact]
        public void CLIConfigAddsTheWmiSwitchOnlyWhenResultsGoToWmi()
        {
            // Without WMI the arguments are empty, not a lone space.
            Assert.Equal(string.Empty, new CLIConfig().GenerateProcessArguments());
            Assert.Equal(" -W", new CLIConfig { ShouldStoreScanResultsInWMI = true }.GenerateProcessArguments());
        }

        [Fact]
        public void CLITestFilterDropsLinesNamingABlockedTest()
        {
            // A blocked name may sit at the start or end of a line and the whole line goes; the
            // other lines keep their order and separator.
            var listing = string.Join(Environment.NewLine, "CPU", "x TEST_LINEAR_READ_TEST", "MEMORY", "TEST_MOTHERBOARD_RTC_TEST y", "STORAGE");

            Assert.Equal(string.Join(Environment.NewLine, "CPU", "MEMORY", "STORAGE"), CLITestFilter.RemoveBlackListedTests(listing));
        }

        [Fact]
        public void ResourceCacheKeepsCategoriesAndFailsWithoutACacheFile()
        {
            IResourceCacheManager cache = new ResourceCacheManager(new VantageServiceSettingsUtils());
            cache.WriteCacheInformation(new List<CategoryInformation>
            {
                new CategoryInformation { Id = "battery", Name = "BATTERY" },
                new CategoryInformation { Id = "cpu", Name = "CPU" }
            });

            // Categories come back in the order they were written.
            Assert.Equal(new[] { "battery:BATTERY", "cpu:CPU" }, cache.GetCategoryInformationFromCache().Select(c => c.Id + ":" + c.Name));

            // After the AddinData folder is deleted, reading must throw an IOException rather than
            // give an empty list.
            Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Evritra", "Vantage", "AddinData"), true);
            Assert.ThrowsAny<IOException>(() => cache.GetCategoryInformationFromCache());
        }

        [Fact]
        public void SettingsKeepTheLastScanDateAndGiveEmptyWhenCleared()
        {
            IAddinSettingsManager settings = new VantageServiceSettingsUtils();

            settings.SetLastScanDate("2024/03/05 14:07:09");
            // A fresh instance reads the same value, so the date is kept outside the object.
            Assert.Equal("2024/03/05 14:07:09", new VantageServiceSettingsUtils().GetLastScanDate());

            settings.SetLastScanDate(null);
            // Storing null reads back as an empty string, not null.
            Assert.Equal(string.Empty, settings.GetLastScanDate());
        }

        [Fact]
        public void SystemInUseNotifierRefusesAnUnsignedHelper()
        {
            // Building the notifier is expected to run a signature check on its helper and throw.
            Assert.Throws<SecurityException>(() => new SystemInUseNotifier());

            using (var process = new ProcessAsLoggedUser())
            {
                // The test assembly is not signed by Evritra, so the check must throw; a file
                // without any signature makes CreateFromSignedFile fail, which
                // CheckEvritraSignature logs and counts as unsigned.
                process.StartInfo.FileName = typeof(ServiceTests).Assembly.Location;
                Assert.Throws<SecurityException>(() => process.CheckEvritraSignature());
            }
        }
    }
}

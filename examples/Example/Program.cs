/*
 * Does the calling add-in's part with the library: describes the modules, caches their categories,
 * keeps the last scan date, builds the scan arguments, filters a resource listing, validates a
 * payload and prints the add-in's version.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Example
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Evritra.Vantage.HardwareScanLegacy.Contracts;
    using Evritra.Vantage.HardwareScanLegacy.Modules;
    using Evritra.Vantage.HardwareScanLegacy.Services;
    using Evritra.Vantage.HardwareScanLegacy.Utils;

    /// <summary>
    /// Runs each library feature once, in order, and prints its result to the console; the settings
    /// object made in Main serves both the cache and the last scan date.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Target type for the JSON check at the end of Main; its one property matches the field in
        /// the sample payload.
        /// </summary>
        public class ScanRequest
        {
            public string ModuleId { get; set; }
        }

        public static void Main()
        {
            var modules = new List<BaseModule> { new AudioControllerModule(), new BatteryModule() };
            foreach (var module in modules)
            {
                Console.WriteLine($"Module {module.ModuleName}: {module.QuickDescription}, {module.ExtendedDescription}, id {module.ModuleId}, contract {module.ContractName}, key {module.Key}");
            }

            var settings = new VantageServiceSettingsUtils();
            var cache = new ResourceCacheManager(settings);
            // Each module becomes one category with ModuleId as Id and ModuleName as Name, so with
            // the values ModuleTests expects this prints "audio_controller (AUDIO_CONTROLLER),
            // battery (BATTERY)".
            cache.WriteCacheInformation(modules.Select(m => new CategoryInformation { Id = m.ModuleId, Name = m.ModuleName }).ToList());
            Console.WriteLine("Cached categories: " + string.Join(", ", cache.GetCategoryInformationFromCache().Select(c => $"{c.Id} ({c.Name})")));

            settings.SetLastScanDate(DateUtils.GetFormattedDate(DateTime.Now));
            Console.WriteLine("Last scan date: " + settings.GetLastScanDate());

            // ServiceTests expects " -W" here, leading space included, which the quotes make
            // visible.
            Console.WriteLine($"Arguments for a scan stored in WMI: \"{new CLIConfig { ShouldStoreScanResultsInWMI = true }.GenerateProcessArguments()}\"");

            var listing = string.Join(Environment.NewLine, "CPU", "STORAGE TEST_LINEAR_READ_TEST", "MEMORY");
            // The second line names a blocked test, so the filter drops it and this prints "CPU,
            // MEMORY"; the Replace only joins the lines that are left.
            Console.WriteLine("Filtered resources: " + CLITestFilter.RemoveBlackListedTests(listing).Replace(Environment.NewLine, ", "));

            // Throws if the JSON does not fit ScanRequest, so reaching the next line means the
            // check passed.
            PayloadValidation.ThrowIfNotValid<ScanRequest>("{\"ModuleId\": \"battery\"}");
            Console.WriteLine("Payload is valid");

            Console.WriteLine("Add-in version: " + PluginInfoUtils.GetPluginVersion());
        }
    }
}

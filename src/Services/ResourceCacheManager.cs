namespace Evritra.Vantage.HardwareScanLegacy.Services
{
    using System.Collections.Generic;
    using System.IO;
    using Evritra.Vantage.HardwareScanLegacy.Contracts;
    using Evritra.VantageService.Utilities.SerializeUtil;

    public class ResourceCacheManager : IResourceCacheManager
    {
        private readonly IAddinSettingsManager _addinSettingsManager;

        private static readonly string kAddinDataBasePath =
            Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                "Evritra",
                "Vantage",
                "AddinData",
                "EvritraHardwareScanAddin");

        private static readonly string kAddinResourcesCacheFile =
            Path.Combine(kAddinDataBasePath, "HardwareResourcesCache", "resources.xml");

        public ResourceCacheManager(IAddinSettingsManager addinSettingsManager)
        {
            _addinSettingsManager = addinSettingsManager;
        }

        public List<CategoryInformation> GetCategoryInformationFromCache()
        {
            return XmlStringSerializer.Deserialize<List<CategoryInformation>>(File.ReadAllText(kAddinResourcesCacheFile));
        }

        public void WriteCacheInformation(List<CategoryInformation> categoryInformation)
        {
            var serializedCategoryInformation = XmlStringSerializer.Serialize(categoryInformation);
            Directory.CreateDirectory(Path.GetDirectoryName(kAddinResourcesCacheFile));
            File.WriteAllText(kAddinResourcesCacheFile, serializedCategoryInformation);
        }
    }
}

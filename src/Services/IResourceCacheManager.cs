/*
 * Writes the hardware categories to a cache and reads them back.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Services
{
    using System.Collections.Generic;
    using Evritra.Vantage.HardwareScanLegacy.Contracts;

    public interface IResourceCacheManager
    {
        List<CategoryInformation> GetCategoryInformationFromCache();

        void WriteCacheInformation(List<CategoryInformation> categoryInformation);
    }
}

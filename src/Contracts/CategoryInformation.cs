/*
 * A hardware category as the resource cache keeps it.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Contracts
{
    public class CategoryInformation
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}

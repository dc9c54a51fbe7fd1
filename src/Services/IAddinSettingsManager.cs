/*
 * Keeps the add-in's settings, such as the date of the last scan.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Services
{
    public interface IAddinSettingsManager
    {
        string GetLastScanDate();

        void SetLastScanDate(string date);
    }
}

/*
 * Stores and reads the last scan date as text in the add-in's machine-wide settings, under the key
 * LastScanDate.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Services
{
    using Evritra.VantageService.Utilities.Addin;

    public class VantageServiceSettingsUtils : IAddinSettingsManager
    {
        private static readonly string LastScanDate = "LastScanDate";

        public string GetLastScanDate()
        {
            string settingDate = this.GetSetting(LastScanDate);

            // A null or empty setting is returned as an empty string, so callers never get null.
            if (!string.IsNullOrEmpty(settingDate))
            {
                return settingDate;
            }

            return string.Empty;
        }

        public void SetLastScanDate(string date)
        {
            // The text is stored exactly as given, with no date format applied.
            this.SetSetting(LastScanDate, date);
        }

        private string GetSetting(string setting)
        {
            return AddinSetting.LocalMachine.Read(setting);
        }

        private void SetSetting(string setting, string data)
        {
            AddinSetting.LocalMachine.Write(setting, data);
        }
    }
}

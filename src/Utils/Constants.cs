/*
 * Gathers shared numeric codes and the list of module ids kept for compatibility support; the ids
 * come from ModuleInformation, so the list follows any change there.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Utils
{
    using Evritra.Vantage.HardwareScanLegacy.Modules.Util;

    public static class Constants
    {
        public const int DefaultErrorCode = -1;

        /// <summary>
        /// The values are set explicitly, so 404 for an unknown command and 1 for diagnostics not
        /// running stay fixed even if members are reordered.
        /// </summary>
        public enum ErrorCode
        {
            DiagIsNotRunning = 1,
            CommandNotFound = 404
        }

        /// <summary>
        /// Zero means success and one means failure, matching the usual process exit code
        /// convention.
        /// </summary>
        public enum LegacyErrorCode
        {
            Failed = 1,
            Success = 0
        }

        /// <summary>
        /// Only the array reference is readonly; any caller can still overwrite its entries.
        /// </summary>
        public static readonly string[] VantageModulesForCompatibilitySupport = new string[]
        {
            ModuleInformation.AudioControllerId,
            ModuleInformation.BatteryId,
            ModuleInformation.CpuId,
            ModuleInformation.MemoryId,
            ModuleInformation.MotherboardId,
            ModuleInformation.PciExpressId,
            ModuleInformation.StorageId,
            ModuleInformation.WirelessId
        };
    }
}

/*
 * The ids of the modules that the add-in describes to the scan framework.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Modules.Util
{
    public static class ModuleInformation
    {
        public const string AudioControllerId = "audio_controller";
        public const string BatteryId = "battery";
        public const string CpuId = "cpu";
        public const string MemoryId = "memory";
        public const string MotherboardId = "motherboard";
        public const string PciExpressId = "pci_express";
        public const string StorageId = "storage";
        public const string WirelessId = "wireless";
    }
}

/*
 * The contract names and keys that modules hand to the scan framework; Get gives the one instance.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Contracts
{
    public sealed class ContractConstants
    {
        private ContractConstants()
        {
        }

        public static ContractConstants Get { get; } = new ContractConstants();

        public string AudioControllerContractName { get; } = "Evritra.HardwareScan.AudioController";

        public string AudioControllerKey { get; } = "AudioControllerKey";

        public string BatteryContractName { get; } = "Evritra.HardwareScan.Battery";

        public string BatteryKey { get; } = "BatteryKey";
    }
}

/*
 * Describes the battery to the scan framework by returning its translation keys, module id,
 * contract name and key as overrides of BaseModule.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Modules
{
    using System.Collections.Generic;
    using Evritra.Vantage.HardwareScanLegacy.Contracts;
    using Evritra.Vantage.HardwareScanLegacy.Modules.Util;
    using Evritra.Vantage.HardwareScanLegacy.Resources;

    public sealed class BatteryModule : BaseModule
    {
        public override string ExtendedDescription { get { return TranslationToken.BATTERY_EXTENDED_DIAGNOSTIC_DESCRIPTION; } }

        public override string QuickDescription { get { return TranslationToken.BATTERY_QUICK_DIAGNOSTIC_DESCRIPTION; } }

        public override string ModuleName { get { return TranslationToken.BATTERY; } }

        public override string ModuleId { get { return ModuleInformation.BatteryId; } }

        public override string ContractName { get { return ContractConstants.Get.BatteryContractName; } }

        public override string Key { get { return ContractConstants.Get.BatteryKey; } }

        /// <summary>
        /// Each instance starts with an empty list, and this module adds no pre-scan message of its
        /// own.
        /// </summary>
        public override List<Message> PreScanMessages { get; } = new List<Message>();
    }
}

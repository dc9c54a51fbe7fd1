/*
 * Describes the audio controller to the scan framework by returning its translation keys, module
 * id, contract name and key as overrides of BaseModule. It has no pre-scan advice.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Modules
{
    using System.Collections.Generic;
    using Evritra.Vantage.HardwareScanLegacy.Contracts;
    using Evritra.Vantage.HardwareScanLegacy.Modules.Util;
    using Evritra.Vantage.HardwareScanLegacy.Resources;

    public sealed class AudioControllerModule : BaseModule
    {
        public override string ExtendedDescription { get { return TranslationToken.AUDIO_CONTROLLER_EXTENDED_DIAGNOSTIC_DESCRIPTION; } }

        public override string QuickDescription { get { return TranslationToken.AUDIO_CONTROLLER_QUICK_DIAGNOSTIC_DESCRIPTION; } }

        public override string ModuleName { get { return TranslationToken.AUDIO_CONTROLLER; } }

        public override string ModuleId { get { return ModuleInformation.AudioControllerId; } }

        public override string ContractName { get { return ContractConstants.Get.AudioControllerContractName; } }

        public override string Key {  get { return ContractConstants.Get.AudioControllerKey; } }

        /// <summary>
        /// Each instance gets its own empty list, so items one caller adds never show up in another
        /// module's list.
        /// </summary>
        public override List<Message> PreScanMessages { get; } = new List<Message>();
    }
}

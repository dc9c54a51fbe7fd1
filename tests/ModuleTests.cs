/*
 * Checks how the modules describe themselves, the list of module ids kept for compatibility, and
 * the translation tokens. Expected ids, contract names and keys come from ModuleInformation and
 * ContractConstants, so changing one of those constants keeps the test in step, while the
 * translation keys are written out as literals. TranslationToken is checked by reflection, so a
 * new string field is tested without changing this file.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Tests
{
    using System.Linq;
    using Evritra.Vantage.HardwareScanLegacy.Contracts;
    using Evritra.Vantage.HardwareScanLegacy.LSCWrapper.CLILogParser.Log;
    using Evritra.Vantage.HardwareScanLegacy.Modules;
    using Evritra.Vantage.HardwareScanLegacy.Modules.Util;
    using Evritra.Vantage.HardwareScanLegacy.Resources;
    using Evritra.Vantage.HardwareScanLegacy.Utils;
    using Xunit;

    public class ModuleTests
    {
        [Fact]
        public void ModulesDescribeThemselvesThroughBaseModule()
        {
            // Typed as BaseModule so each value is read through the abstract properties, as
            // callers see them.
            BaseModule audio = new AudioControllerModule();
            BaseModule battery = new BatteryModule();

            // Both arrays run name, quick description, extended description, id, contract name,
            // key; the expected keys follow NAME, NAME_QUICK_DIAGNOSTIC_DESCRIPTION and
            // NAME_EXTENDED_DIAGNOSTIC_DESCRIPTION.
            Assert.Equal(
                new[] { "AUDIO_CONTROLLER", "AUDIO_CONTROLLER_QUICK_DIAGNOSTIC_DESCRIPTION", "AUDIO_CONTROLLER_EXTENDED_DIAGNOSTIC_DESCRIPTION", ModuleInformation.AudioControllerId, ContractConstants.Get.AudioControllerContractName, ContractConstants.Get.AudioControllerKey },
                new[] { audio.ModuleName, audio.QuickDescription, audio.ExtendedDescription, audio.ModuleId, audio.ContractName, audio.Key });
            Assert.Equal(
                new[] { "BATTERY", "BATTERY_QUICK_DIAGNOSTIC_DESCRIPTION", "BATTERY_EXTENDED_DIAGNOSTIC_DESCRIPTION", ModuleInformation.BatteryId, ContractConstants.Get.BatteryContractName, ContractConstants.Get.BatteryKey },
                new[] { battery.ModuleName, battery.QuickDescription, battery.ExtendedDescription, battery.ModuleId, battery.ContractName, battery.Key });
            // Two modules must not share a contract name or a key.
            Assert.NotEqual(audio.ContractName, battery.ContractName);
            Assert.NotEqual(audio.Key, battery.Key);

            // Adding to one instance's list must not show in a new instance, so each module has to
            // give out a list of its own.
            audio.PreScanMessages.Add(new Message());
            Assert.Empty(new AudioControllerModule().PreScanMessages);
            Assert.Empty(battery.PreScanMessages);
        }

        [Fact]
        public void CompatibilityListHoldsTheEightModuleIds()
        {
            // Distinct makes a repeated id fail the count of eight.
            Assert.Equal(8, Constants.VantageModulesForCompatibilitySupport.Distinct().Count());
            Assert.Contains(ModuleInformation.WirelessId, Constants.VantageModulesForCompatibilitySupport);
        }

        [Fact]
        public void TranslationKeysEqualTheirFieldNamesAndMacLabelsMapToInterfaces()
        {
            // Each public string field of TranslationToken must hold exactly its own name; fields
            // of other types, such as the dictionary, are skipped.
            foreach (var field in typeof(TranslationToken).GetFields().Where(f => f.FieldType == typeof(string)))
            {
                Assert.Equal(field.Name, field.GetValue(null));
            }

            // The dictionary maps each MAC label from the command-line tool's log to an interface
            // key.
            Assert.Equal("wiredInterface", TranslationToken.NETWORK_INTERFACE_DICTIONARY[LogConstants.WIRED_MAC_LABEL]);
            Assert.Equal("wirelessInterface", TranslationToken.NETWORK_INTERFACE_DICTIONARY[LogConstants.WIRELESS_MAC_LABEL]);
        }
    }
}

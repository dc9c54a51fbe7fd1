/*
 * Holds the string keys that modules hand out for their names, their quick and extended
 * descriptions, result texts and pre-scan advice. Each value equals its own field name, so a key
 * can be looked up in a translation table by that exact text. Modules such as the audio controller
 * and battery ones return these fields from their overrides. A map also ties two MAC labels from
 * the command-line log parser to the interface names used for wired and wireless adapters.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Resources
{
    public static class TranslationToken
    {
        /// <summary>
        /// The fields are static but neither readonly nor const, so any code can reassign one at
        /// run time and every later reader then sees the new value.
        /// </summary>
        public static string CONNECT_POWER = "CONNECT_POWER";
        public static string CPU = "CPU";
        public static string CPU_EXTENDED_DIAGNOSTIC_DESCRIPTION = "CPU_EXTENDED_DIAGNOSTIC_DESCRIPTION";
        public static string CPU_QUICK_DIAGNOSTIC_DESCRIPTION = "CPU_QUICK_DIAGNOSTIC_DESCRIPTION";
        public static string DISABLE_AIRPLANE_MODE = "DISABLE_AIRPLANE_MODE";
        public static string DO_NOT_USE_CPU = "DO_NOT_USE_CPU";
        public static string EXTENDED_TESTS_TOOLTIP = "EXTENDED_TESTS_TOOLTIP";
        public static string FINAL_RESULT_CODE_FAIL = "FINAL_RESULT_CODE_FAIL";
        public static string FINAL_RESULT_CODE_SUCCESS = "FINAL_RESULT_CODE_SUCCESS";
        public static string GROUP_RESULT_FAIL = "GROUP_RESULT_FAIL";
        public static string GROUP_RESULT_SUCCESS = "GROUP_RESULT_SUCCESS";
        public static string MEMORY = "MEMORY";
        public static string MEMORY_EXTENDED_TEST_DESCRIPTION = "MEMORY_EXTENDED_TEST_DESCRIPTION";
        public static string MEMORY_QUICK_TEST_DESCRIPTION = "MEMORY_QUICK_TEST_DESCRIPTION";
        public static string MOTHERBOARD = "MOTHERBOARD";
        public static string MOTHERBOARD_EXTENDED_DIAGNOSTIC_DESCRIPTION = "MOTHERBOARD_EXTENDED_DIAGNOSTIC_DESCRIPTION";
        public static string MOTHERBOARD_QUICK_DIAGNOSTIC_DESCRIPTION = "MOTHERBOARD_QUICK_DIAGNOSTIC_DESCRIPTION";
        public static string PCIEXPRESS_EXTENDED_DIAGNOSTIC_DESCRIPTION = "PCIEXPRESS_EXTENDED_DIAGNOSTIC_DESCRIPTION";
        public static string PCIEXPRESS_QUICK_DIAGNOSTIC_DESCRIPTION = "PCIEXPRESS_QUICK_DIAGNOSTIC_DESCRIPTION";
        public static string PCI_EXPRESS = "PCI_EXPRESS";
        public static string QUICK_TESTS_TOOLTIP = "QUICK_TESTS_TOOLTIP";
        public static string STORAGE = "STORAGE";
        public static string TEST_RESULT_CANCELLED = "TEST_RESULT_CANCELLED";
        public static string TEST_RESULT_NA = "TEST_RESULT_NA";
        public static string WIRELESS = "WIRELESS";
        public static string WIRELESS_EXTENDED_DIAGNOSTIC_DESCRIPTION = "WIRELESS_EXTENDED_DIAGNOSTIC_DESCRIPTION";
        public static string WIRELESS_QUICK_DIAGNOSTIC_DESCRIPTION = "WIRELESS_QUICK_DIAGNOSTIC_DESCRIPTION";
        /// <summary>
        /// The audio controller and battery tokens follow the same pattern of name plus QUICK and
        /// EXTENDED description; the module classes read exactly these three per device.
        /// </summary>
        public static string AUDIO_CONTROLLER = "AUDIO_CONTROLLER";
        public static string AUDIO_CONTROLLER_EXTENDED_DIAGNOSTIC_DESCRIPTION = "AUDIO_CONTROLLER_EXTENDED_DIAGNOSTIC_DESCRIPTION";
        public static string AUDIO_CONTROLLER_QUICK_DIAGNOSTIC_DESCRIPTION = "AUDIO_CONTROLLER_QUICK_DIAGNOSTIC_DESCRIPTION";
        public static string BATTERY = "BATTERY";
        public static string BATTERY_EXTENDED_DIAGNOSTIC_DESCRIPTION = "BATTERY_EXTENDED_DIAGNOSTIC_DESCRIPTION";
        public static string BATTERY_QUICK_DIAGNOSTIC_DESCRIPTION = "BATTERY_QUICK_DIAGNOSTIC_DESCRIPTION";
        /// <summary>
        /// Keys are the wired and wireless MAC labels from LogConstants, and the map is built once
        /// when the class is first touched. If both labels had the same text, type initialization
        /// would throw, and every token in this class would become unavailable.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> NETWORK_INTERFACE_DICTIONARY = new System.Collections.Generic.Dictionary<string, string>()
        {
            { Evritra.Vantage.HardwareScanLegacy.LSCWrapper.CLILogParser.Log.LogConstants.WIRED_MAC_LABEL, "wiredInterface" },
            { Evritra.Vantage.HardwareScanLegacy.LSCWrapper.CLILogParser.Log.LogConstants.WIRELESS_MAC_LABEL, "wirelessInterface" }
        };
    }
}

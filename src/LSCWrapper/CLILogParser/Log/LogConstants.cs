/*
 * Labels that the command-line tool writes in its log before the MAC address of each network
 * adapter.
 */
namespace Evritra.Vantage.HardwareScanLegacy.LSCWrapper.CLILogParser.Log
{
    public static class LogConstants
    {
        public const string WIRED_MAC_LABEL = "Wired MAC Address";
        public const string WIRELESS_MAC_LABEL = "Wireless MAC Address";
    }
}

using Evritra.Vantage.HardwareScanLegacy.Modules;

namespace Evritra.Vantage.HardwareScanLegacy.Utils
{
    public static class PluginInfoUtils
    {
        public static string GetPluginVersion()
        {
            var ver = typeof(BaseContract).Assembly.GetName().Version;

            return $"{ver.Major}.{ver.Minor}.{ver.Build}.{ver.Revision}";
        }
    }
}

/*
 * Reads the Windows power status on every access to tell whether the machine runs on battery, has
 * mains power or has a battery, and how charged it is.
 */
using System.Windows.Forms;

namespace Evritra.Vantage.HardwareScanLegacy.Utils
{
    internal static class PowerStatusUtils
    {
        public static bool IsRunningOnBattery
        {
            // Both conditions must hold, so a machine with no battery never counts as running on
            // battery.
            get { return !IsPowerLineOnline && IsBatteryPresent; }
        }

        public static bool IsPowerLineOnline
        {
            get { return SystemInformation.PowerStatus.PowerLineStatus == PowerLineStatus.Online; }
        }

        public static bool IsBatteryPresent
        {
            get { return !SystemInformation.PowerStatus.BatteryChargeStatus.HasFlag(BatteryChargeStatus.NoSystemBattery); }
        }

        public static float BatteryChargePercentage
        {
            get
            {
                // BatteryLifePercent is a fraction from 0 to 1, so 0.85 becomes 85.
                return SystemInformation.PowerStatus.BatteryLifePercent * 100f;
            }
        }
    }
}

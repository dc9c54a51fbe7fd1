/*
 * Process creation flags and window show states from the Win32 documentation.
 */
namespace Evritra.Vantage.HardwareScanLegacy.SimpleProcess
{
    internal static class NativeConstants
    {
        public const int NORMAL_PRIORITY_CLASS = 0x00000020;
        public const int CREATE_UNICODE_ENVIRONMENT = 0x00000400;
        public const int CREATE_NO_WINDOW = 0x08000000;
        public const short SW_HIDE = 0;
        public const short SW_SHOW = 5;
    }
}

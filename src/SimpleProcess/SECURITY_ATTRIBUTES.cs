/*
 * The Win32 SECURITY_ATTRIBUTES structure; Length holds its size.
 */
namespace Evritra.Vantage.HardwareScanLegacy.SimpleProcess
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential)]
    internal struct SECURITY_ATTRIBUTES
    {
        public int Length;
        public IntPtr lpSecurityDescriptor;
        public bool bInheritHandle;
    }
}

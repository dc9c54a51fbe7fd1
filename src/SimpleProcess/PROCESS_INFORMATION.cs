/*
 * The Win32 PROCESS_INFORMATION structure that CreateProcessAsUser fills for the new process.
 */
namespace Evritra.Vantage.HardwareScanLegacy.SimpleProcess
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential)]
    internal struct PROCESS_INFORMATION
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public uint dwProcessId;
        public uint dwThreadId;
    }
}

/*
 * The Win32 functions that ProcessAsLoggedUser calls to start a program in the console user's
 * session and to follow it.
 */
namespace Evritra.Vantage.HardwareScanLegacy.SimpleProcess
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Win32 entry points; for those marked SetLastError, the caller reads the failure code with
    /// Marshal.GetLastWin32Error after a false or zero result.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern uint WTSGetActiveConsoleSessionId();

        /// <summary>
        /// Returns nonzero on success and writes the session user's token to phToken, which must
        /// later be closed with CloseHandle.
        /// </summary>
        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern int WTSQueryUserToken(uint sessionId, ref IntPtr phToken);

        /// <summary>
        /// The two int parameters take SECURITY_IMPERSONATION_LEVEL and TOKEN_TYPE values cast to
        /// int; CreateProcessAsUser needs a primary token.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool DuplicateTokenEx(
            IntPtr hExistingToken,
            uint dwDesiredAccess,
            ref SECURITY_ATTRIBUTES lpTokenAttributes,
            int impersonationLevel,
            int tokenType,
            ref IntPtr phNewToken);

        /// <summary>
        /// On success PROCESS_INFORMATION holds process and thread handles that stay open until
        /// CloseHandle; dwCreationFlags combines the NativeConstants flags.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool CreateProcessAsUser(
            IntPtr hToken,
            string lpApplicationName,
            string lpCommandLine,
            ref SECURITY_ATTRIBUTES lpProcessAttributes,
            ref SECURITY_ATTRIBUTES lpThreadAttributes,
            bool bInheritHandles,
            int dwCreationFlags,
            IntPtr lpEnvironment,
            string lpCurrentDirectory,
            ref STARTUPINFO lpStartupInfo,
            out PROCESS_INFORMATION lpProcessInformation);

        [DllImport("kernel32.dll")]
        public static extern bool GetExitCodeProcess(IntPtr hProcess, out uint lpExitCode);

        [DllImport("kernel32.dll")]
        public static extern bool TerminateProcess(IntPtr hProcess, uint uExitCode);

        /// <summary>
        /// The process handle is signaled when the process ends, so a timeout of zero only polls.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);
    }
}

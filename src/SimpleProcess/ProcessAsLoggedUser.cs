/*
 * Launches a program in the active console user's session and then lets callers wait on it, read
 * its exit code or end it. The constructor fetches that session's user token and duplicates it as
 * a primary token. Start builds a quoted command line from StartInfo and creates the process with
 * that token. The process handle saved by Start drives HasExited, ExitCode, WaitForExit and Kill,
 * and Dispose closes it and both tokens.
 */
namespace Evritra.Vantage.HardwareScanLegacy.SimpleProcess
{
    using System;
    using System.Runtime.InteropServices;

    internal class ProcessAsLoggedUser : IDisposable
    {
        /// <summary>
        /// Taken from the physical console session, not from the caller's own session; Start copies
        /// it into SessionId.
        /// </summary>
        private readonly uint loggedUserSessionId;
        private readonly IntPtr loggedUserToken;
        /// <summary>
        /// Primary token duplicated from loggedUserToken, which CreateProcessAsUser requires;
        /// Dispose closes both handles.
        /// </summary>
        private readonly IntPtr loggedUserTokenCopy;

        private SECURITY_ATTRIBUTES securityAttr;
        private bool disposedValue = false; // To detect redundant calls

        public ProcessAsLoggedUser()
        {
            this.loggedUserSessionId = NativeMethods.WTSGetActiveConsoleSessionId();

            // This fails when no user is signed in at the console or when the caller lacks the
            // privilege to query tokens; the Win32 error code goes into the message.
            if (NativeMethods.WTSQueryUserToken(this.loggedUserSessionId, ref this.loggedUserToken) == 0)
            {
                throw new Exception($"Couldn't retrieve token from current logged on user! Error code: {Marshal.GetLastWin32Error()}");
            }

            this.securityAttr = new SECURITY_ATTRIBUTES();
            // Length must hold the structure size before the structure is passed to native calls.
            this.securityAttr.Length = Marshal.SizeOf(this.securityAttr);

            // Access mask 0 requests the same access as the source token. The copy is made a
            // primary token, which process creation needs.
            bool duplicationStatus = NativeMethods.DuplicateTokenEx(
                this.loggedUserToken,
                0,
                ref this.securityAttr,
                (int)SECURITY_IMPERSONATION_LEVEL.SecurityImpersonation,
                (int)TOKEN_TYPE.TokenPrimary,
                ref this.loggedUserTokenCopy);

            if (!duplicationStatus)
            {
                throw new Exception($"Couldn't duplicate the token! Error code: {Marshal.GetLastWin32Error()}");
            }

            this.StartInfo = new StartInfo();

            // A zero handle and ids of -1 mark a process that has not started; WaitForExit,
            // HasExited and Kill check the handle.
            this.Handle = IntPtr.Zero;
            this.Id = -1;
            this.SessionId = -1;
        }

        ~ProcessAsLoggedUser()
        {
            this.Dispose(false);
        }

        public StartInfo StartInfo { get; set; }

        public bool HasExited
        {
            // A zero timeout only polls. The result is true only when the wait returns 0, so an
            // object that was never started reports false.
            get { return this.WaitForExit(0); }
        }

        public int ExitCode
        {
            get
            {
                // While the process still runs, Windows reports STILL_ACTIVE, which is 259, rather
                // than a real exit code.
                NativeMethods.GetExitCodeProcess(this.Handle, out uint exitCode);

                return (int)exitCode;
            }
        }

        public int Id { get; private set; }

        public IntPtr Handle { get; private set; }

        public int SessionId { get; private set; }

        public void Kill()
        {
            if (this.Handle != IntPtr.Zero)
            {
                // The ended process gets exit code 1. The handle is kept, so HasExited and ExitCode
                // still report on the process, and Dispose closes it.
                NativeMethods.TerminateProcess(this.Handle, 1);
            }
        }

        public void Start()
        {   // Initialize the STARTUPINFO structure
            // cb must hold the structure size, and lpDesktop targets the interactive desktop so
            // that windows from the new process can appear to the user.
            var startupInfo = new STARTUPINFO();
            startupInfo.cb = Marshal.SizeOf(startupInfo);
            startupInfo.wShowWindow = NativeConstants.SW_SHOW;
            startupInfo.lpDesktop = "winsta0\\default";

            // Prepare the Process Creation Flags
            int dwFlags = NativeConstants.NORMAL_PRIORITY_CLASS | NativeConstants.CREATE_UNICODE_ENVIRONMENT;
            // Hidden mode suppresses the console window and also asks the first window to stay
            // hidden.
            if (this.StartInfo.CreateNoWindow)
            {
                dwFlags |= NativeConstants.CREATE_NO_WINDOW;
                startupInfo.wShowWindow = NativeConstants.SW_HIDE;
            }

            // Start the Process as Logged User
            var creationStatus = NativeMethods.CreateProcessAsUser(
                this.loggedUserTokenCopy,
                null,
                "\"" + this.StartInfo.FileName + "\" " + this.StartInfo.Arguments,
                ref this.securityAttr,
                ref this.securityAttr,
                true,
                dwFlags,
                IntPtr.Zero,
                null,
                ref startupInfo,
                out var processInformation);

            // FileName is wrapped in quotes so that paths with spaces work, and Arguments follow
            // after a space. Handles are inheritable, and no environment block or working
            // directory is passed. A false result throws with the Win32 error code.
            if (!creationStatus)
            {
                throw new Exception($"Couldn't create process! Error code: {Marshal.GetLastWin32Error()}");
            }

            this.Handle = processInformation.hProcess;
            this.Id = (int)processInformation.dwProcessId;
            this.SessionId = (int)this.loggedUserSessionId;
            // The primary thread handle is not needed, so it is closed at once and only the
            // process handle is kept.
            NativeMethods.CloseHandle(processInformation.hThread);
        }

        public bool WaitForExit(int milliseconds)
        {
            if (this.Handle == IntPtr.Zero)
            {
                return false;
            }

            // WaitForSingleObject returns 0 once the process has ended; a timeout or a failure
            // returns another value and so gives false.
            return NativeMethods.WaitForSingleObject(this.Handle, (uint)milliseconds) == 0;
        }

        public void WaitForExit()
        {
            if (this.Handle != IntPtr.Zero)
            {
                // uint.MaxValue is INFINITE, so this call blocks until the process exits; with no
                // handle it returns at once.
                NativeMethods.WaitForSingleObject(this.Handle, uint.MaxValue);
            }
        }

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            // Runs only once, and closes the process handle and both token handles whether it is
            // called from Dispose or from the finalizer.
            if (!this.disposedValue)
            {
                // Free unmanaged resources
                if (this.Handle != IntPtr.Zero)
                {
                    NativeMethods.CloseHandle(this.Handle);
                }

                if (this.loggedUserToken != IntPtr.Zero)
                {
                    NativeMethods.CloseHandle(this.loggedUserToken);
                }

                if (this.loggedUserTokenCopy != IntPtr.Zero)
                {
                    NativeMethods.CloseHandle(this.loggedUserTokenCopy);
                }

                this.disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Starts a helper program in the signed-in user's session and watches a named mutex to raise
 * OnUserSignout when that user signs out. The constructor creates and owns one global mutex, names
 * a second one, passes both names to the helper and runs CheckUserSignout on a background task.
 * That task waits until the second mutex exists and then blocks on it; an abandoned wait is taken
 * as a sign-out. Dispose releases the first mutex, waits for the helper to exit and then cancels
 * the watcher, in that order.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Services
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using Evritra.Vantage.HardwareScanLegacy.Extensions;
    using Evritra.Vantage.HardwareScanLegacy.SimpleProcess;
    using Evritra.Vantage.HardwareScanLegacy.Utils;
    using Evritra.VantageService.Utilities.Impersonate;
    using Evritra.VantageService.Utilities.LogUtil;

    internal class SystemInUseNotifier : IDisposable
    {
        /// <summary>
        /// Raised on the background task's thread, not on the thread that built the object.
        /// </summary>
        public event EventHandler OnUserSignout;

        private readonly Mutex mutex;
        private readonly ProcessAsLoggedUser process;
        private bool alreadyDisposed;
        private readonly string userSignoutMutexName;
        private readonly CancellationTokenSource cancellationTokenSource;

        public SystemInUseNotifier()
        {
            // Random GUID names under the Global prefix make both mutexes visible across sessions
            // and unique to each instance.
            this.userSignoutMutexName = "Global\\NSIU-" + Guid.NewGuid().ToString();
            this.cancellationTokenSource = new CancellationTokenSource();

            var mutexNameGuid = "Global\\NSIU-" + Guid.NewGuid();

            // Creating mutex and allowing other users to access it
            using (new ImpersonateHelper())
            {
                // initiallyOwned set to true makes the constructing thread the owner. ReleaseMutex
                // in Dispose must therefore run on that same thread, or it throws.
                this.mutex = new Mutex(true, mutexNameGuid);
            }

            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            this.process = new ProcessAsLoggedUser();
            // The helper executable is looked for in the same folder as this assembly.
            this.process.StartInfo.FileName = Path.Combine(path, @"NotifySystemInUseLegacy.exe");
            this.process.StartInfo.Arguments = $"{mutexNameGuid} {this.userSignoutMutexName}";
            this.process.StartInfo.CreateNoWindow = true;

            this.process.CheckEvritraSignature();
            this.process.Start();

            // The token goes both to Task.Run and into the loop, so a cancel that comes before the
            // task starts skips the task entirely.
            Task.Run(() => CheckUserSignout(this.cancellationTokenSource.Token), this.cancellationTokenSource.Token);
        }

        ~SystemInUseNotifier()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (this.alreadyDisposed)
            {
                return;
            }

            // Only explicit disposal releases the mutex, waits for the helper and cancels the
            // watcher; the finalizer path just marks the object as disposed.
            if (disposing)
            {
                if (this.mutex != null)
                {
                    // Releasing lets any waiter on this mutex acquire it. WaitForExit then blocks
                    // with no timeout until the helper ends.
                    this.mutex.ReleaseMutex();
                    this.mutex.Dispose();
                }

                if (this.process != null)
                {
                    this.process.WaitForExit();
                    this.process.Dispose();
                }

                // Cancellation comes only after the helper has exited, and the watcher sees it
                // only between its one-second or 30-second waits.
                this.cancellationTokenSource.Cancel();
                this.cancellationTokenSource.Dispose();
            }

            this.alreadyDisposed = true;
        }

        /// <summary>
        /// The mutex is created by the authenticated user, but, if they signs out and the application doesn't responds in time, this will occur a status called "AbandonedMutexException"
        /// This behavior was documented on official.
        /// The down side is that not only this status is raised when the thread activates and the mutex is not properly released by the Main user process, the mandatory 30seconds WaitOne is being ignored.
        /// Since it is not relying on this specific 30seconds timeout, we're creating this other way to wait for such thing. We're trying to open these mutex, if they don't exist, we have a while looping waiting creation.
        /// After, our thread starts to wait for the mandatory 30seconds by the Main process, while they are releasing the mutex.
        /// We're catching all the possible situations here:
        /// [DONE] - Watch for user sign-out and then notify the add-in;
        /// [DONE] - Cancel the task;
        /// </summary>
        /// <param name="cancellationToken">Cancellation token generated by add-in caller</param>
        private void CheckUserSignout(CancellationToken cancellationToken)
        {
            Mutex mutex = null;
            var opened = false;

            try
            {
                Logger.Log(Logger.Level.Debug, "[CheckUserSignout] Start checking for user sign-out...");

                // Polls once a second until the named mutex exists. Cancellation is checked before
                // each attempt, so the loop ends at most about a second after Cancel.
                while (!opened)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    // We cannot spawn the Mutex here by this other .exe file, because we need to increment the security clearance. This operation is done on the parent process.
                    opened = Mutex.TryOpenExisting(this.userSignoutMutexName, out mutex);

                    if (!opened)
                    {
                        // The mutex has not been spawned yet. Give it 1 second to appear.
                        Logger.Log(Logger.Level.Debug, "[CheckUserSignout] Mutex does not exist yet. Retrying...");
                        Thread.Sleep(1000);
                    }
                }

                Logger.Log(Logger.Level.Debug, "[CheckUserSignout] Mutex exists! Waiting for the sign-out event...");

                // Each wait lasts up to 30 seconds, and a timeout loops again after a cancel
                // check. Acquiring the mutex ends the watch quietly and releases it, while an owner
                // that ended without releasing it raises AbandonedMutexException.
                while (!mutex.WaitOne(30000))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    Logger.Log(Logger.Level.Debug, "[CheckUserSignout] waiting...");
                }

                // If we got here, no sign-out occurred, because the main process released the mutex
                Logger.Log(Logger.Level.Debug, "[CheckUserSignout] The mutex has been signalized, so that means no sign-out occurred!");
                mutex.ReleaseMutex();
            }
            catch (OperationCanceledException)
            {
                Logger.Log(Logger.Level.Debug, "[CheckUserSignout] Operation has been canceled!");
            }
            catch (AbandonedMutexException)
            {
                Logger.Log(Logger.Level.Debug, "[CheckUserSignout] The mutex has been abandoned! Notifying that a sign-out is about to occur...");
                // The abandoned wait still acquired the mutex, so it is released here.
                mutex.ReleaseMutex();
                // Handlers run here on the watcher thread. The event fires at most once per
                // instance, since the method returns afterwards.
                OnUserSignout?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                // We better log this exception because they potentially could be raised once we have 40+ users working with this framework
                Logger.Log(Logger.Level.Critical, $"[CheckUserSignout] An unexpected error has occurred: {exception.Message}");
                // Any other error is only logged and ends the watch, so no sign-out notice follows
                // it.
                LoggerUtils.LogStackTraceIfDebug(exception);
            }
            finally
            {
                // Disposes only the local handle from TryOpenExisting, not the mutex field created
                // in the constructor.
                mutex?.Dispose();
            }
        }
    }
}

/*
 * Starts real programs through ProcessAsLoggedUser and checks the exit code, waiting, killing and
 * a failed start. Each process is disposed by using, even when an assertion fails.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Tests
{
    using System;
    using System.IO;
    using Evritra.Vantage.HardwareScanLegacy.SimpleProcess;
    using Xunit;

    public class ProcessAsLoggedUserTests
    {
        [Fact]
        public void StartsTheProgramAndGivesItsExitCode()
        {
            using (var process = new ProcessAsLoggedUser())
            {
                process.StartInfo = new StartInfo("/bin/sh", "-c \"exit 3\"");
                process.Start();
                process.WaitForExit();

                Assert.True(process.HasExited);
                Assert.Equal(3, process.ExitCode);
            }
        }

        [Fact]
        public void KillEndsAProgramThatKeepsRunning()
        {
            using (var process = new ProcessAsLoggedUser())
            {
                process.StartInfo = new StartInfo("/bin/sleep", "30") { CreateNoWindow = true };
                process.Start();

                // A zero timeout returns at once, false while the program still runs, and ExitCode
                // then reads 259.
                Assert.False(process.WaitForExit(0));
                Assert.Equal(259, process.ExitCode);
                process.Kill();
                // The program's /proc entry must already be gone when Kill returns.
                Assert.False(Directory.Exists("/proc/" + process.Id));
            }
        }

        [Fact]
        public void StartThrowsWithTheErrorCodeForAMissingProgram()
        {
            using (var process = new ProcessAsLoggedUser())
            {
                process.StartInfo = new StartInfo("/nonexistent/program");

                // Start must throw a plain Exception, not a subtype, whose message ends with the
                // error code.
                var exception = Assert.Throws<Exception>(() => process.Start());
                Assert.EndsWith("Error code: 2", exception.Message);
            }
        }
    }
}

/*
 * Removes the lines of the command-line tool's resource listing that mention blocked test names,
 * and joins the remaining lines back together.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Services
{
    using Evritra.VantageService.Utilities.LogUtil;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CLITestFilter
    {
        /// <summary>
        /// Matching is a case-sensitive substring test, so any line that contains either name is
        /// dropped, even where the name is part of a longer word.
        /// </summary>
        private static List<String> BlackListedTests = new List<String>()
       {
           "TEST_LINEAR_READ_TEST",
           "TEST_MOTHERBOARD_RTC_TEST"
       };

        public static String RemoveBlackListedTests(String CLIResourcesListed)
        {
            Logger.Log(Logger.Level.Debug, "[start] RemoveBlackListedTests");

            // Splits only on Environment.NewLine, which is CRLF on Windows. A listing that uses
            // bare LF stays one line and is dropped whole if it holds a blocked name; null input
            // throws.
            List<String> CLIOutput = CLIResourcesListed.Split(new[] { Environment.NewLine }, StringSplitOptions.None).ToList();

            var removedEntries = CLIOutput.RemoveAll(l => BlackListedTests.FindAll(t => l.Contains(t)).Count != 0);

            Logger.Log(Logger.Level.Debug, $"[info] Number of removed tests: {removedEntries}");
            Logger.Log(Logger.Level.Debug, "[end] RemoveBlackListedTests");

            return string.Join(Environment.NewLine, CLIOutput);
        }
    }
}

/*
 * Stand-in for the add-in host's logger, which cannot be had here: it writes the level and the
 * message of each entry to standard error.
 */
namespace Evritra.VantageService.Utilities.LogUtil
{
    using System;

    public static class Logger
    {
        public enum Level
        {
            Debug,
            Error,
            Critical
        }

        public static void Log(Level level, string message)
        {
            Console.Error.WriteLine($"[{level}] {message}");
        }
    }
}

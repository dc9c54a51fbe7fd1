/*
 * Offers an exception-logging hook whose body is empty, so a call has no effect.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Utils
{
    using System;

    public static class LoggerUtils
    {
        public static void LogStackTraceIfDebug(Exception exception)
        {
        }
    }
}

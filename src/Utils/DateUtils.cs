/*
 * Turns dates and timestamp strings into display text using fixed patterns. On failure each method
 * logs the error and returns an empty string instead of throwing. GetFormattedDate formats in the
 * en-US culture and then rewrites dashes and dots as slashes. The timestamp helpers parse with the
 * invariant culture or with the machine's own settings.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Utils
{
    using System;
    using System.Globalization;
    using Evritra.VantageService.Utilities.LogUtil;

    public static class DateUtils
    {
        public static string DEFAULT_TIME_STAMP = "MM/dd/yyyy HH:mm:ss";
        public static string CLI_TIMESTAMP_FORMAT = "yyyyMMddHHmmss";
        public static string DEFAULT_OUTPUT_FORMAT = "yyyy/MM/dd HH:mm:ss";
        private static string DEFAULT_CULTURE = "en-US";
        /// <summary>
        /// Dates before this year count as unset, so a default DateTime, whose year is 1, yields an
        /// empty string.
        /// </summary>
        private static int MINIMUM_USEFUL_YEAR = 1980;

        public static string GetFormattedDate(DateTime? date)
        {
            return GetFormattedDate(date, DEFAULT_TIME_STAMP);
        }

        public static string GetFormattedDate(DateTime? date, string format)
        {
            CultureInfo culture = new CultureInfo(DEFAULT_CULTURE);
            string formattedDate;

            try
            {
                // A null date, or one before 1980, produces an empty string without reaching the
                // format call.
                if (date != null && date.Value.Year >= MINIMUM_USEFUL_YEAR)
                {
                    formattedDate = date.Value.ToString(format, culture);
                }
                else
                {
                    formattedDate = string.Empty;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.Level.Error, "Couldn't format date: " + e.Message);
                formattedDate = "";
            }

            // This also runs on the empty result, which stays empty.
            return FormatDateOutput(formattedDate);
        }

        private static string FormatDateOutput(string strDate)
        {
            // A custom format that produces 12-31 or 12.31 comes back as 12/31; any dot or dash
            // inside literal text is rewritten too.
            return strDate.Replace('-', '/').Replace('.', '/');
        }

        public static string FormatTimestamp(string timestamp, string timestampFormat, string outputFormat)
        {
            string formattedDate;

            try
            {
                // The timestamp must match timestampFormat exactly, for example a 14-digit value
                // read with CLI_TIMESTAMP_FORMAT. The output uses the current thread culture, so
                // separators may vary by machine.
                formattedDate = DateTime.ParseExact(timestamp, timestampFormat, CultureInfo.InvariantCulture).ToString(outputFormat);
            }
            catch (Exception e)
            {
                Logger.Log(Logger.Level.Error, "Couldn't format date: " + e.Message);
                formattedDate = "";
            }

            return formattedDate;
        }

        public static string FormatTimestampToUtc(string timestamp)
        {
            string formattedDate;

            try
            {
                // A malformed timestamp is logged and gives an empty string, like a failed format.
                var date = DateTime.Parse(timestamp);
                // A value without an offset is taken as local time and shifted to UTC. It is then
                // written in ISO 8601 form with a literal Z suffix.
                formattedDate = date.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Logger.Log(Logger.Level.Error, "Couldn't format date: " + e.Message);
                formattedDate = "";
            }

            return formattedDate;
        }

        /// <summary>
        /// this function is used to convert from utc time to local timestamp
        /// </summary>
        public static string FormatUtcDate(string utcDate, string timeZoneId)
        {
            DateTimeOffset dto;
            string convertedDateTime;

            try
            {
                // A value without a zone marker is read as UTC, and one with an offset is moved to
                // UTC, before it is shifted into the target zone.
                dto = DateTime.Parse(utcDate, null, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal).ToUniversalTime();
                // An unknown timeZoneId makes FindSystemTimeZoneById throw, and the catch returns
                // an empty string; the result uses the current culture's default ToString format.
                convertedDateTime = TimeZoneInfo.ConvertTimeFromUtc(dto.DateTime, TimeZoneInfo.FindSystemTimeZoneById(timeZoneId)).ToString();
            }
            catch (Exception e)
            {
                Logger.Log(Logger.Level.Error, "Couldn't format date: " + e.Message);
                convertedDateTime = "";
            }

            return convertedDateTime;
        }
    }
}

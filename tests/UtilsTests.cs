/*
 * Checks the helpers in Utils: hex conversion, date formatting and zone shifts, payload
 * validation, the add-in version and string handling. Several expected dates are built with
 * DateTime.ToString, so they follow the machine's culture rather than a fixed text. One test
 * changes the TZ variable and puts it back in a finally block, so later tests see the machine's
 * own zone.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Tests
{
    using System;
    using System.Security;
    using Evritra.Vantage.HardwareScanLegacy.Modules;
    using Evritra.Vantage.HardwareScanLegacy.Utils;
    using Newtonsoft.Json;
    using Xunit;

    public class UtilsTests
    {
        /// <summary>
        /// Name is required by its attribute and Count must be an integer, so one payload can break
        /// both rules.
        /// </summary>
        public class Payload
        {
            [JsonProperty(Required = Required.Always)]
            public string Name { get; set; }

            public int Count { get; set; }
        }

        [Fact]
        public void HexPairsBecomeBytesAndAnOddLengthIsRefused()
        {
            // Each pair of hex digits becomes one byte: "0a" gives 0x0A and "ff" gives 0xFF.
            Assert.Equal(new byte[] { 0x0A, 0xFF }, ConversionUtils.HexStringToByteArray("0aff"));
            // An odd length is refused with a SecurityException rather than a format error.
            Assert.Throws<SecurityException>(() => ConversionUtils.HexStringToByteArray("0af"));
        }

        [Fact]
        public void GetFormattedDateFormatsUsefulDatesOnly()
        {
            var date = new DateTime(2024, 3, 5, 14, 7, 9);

            // The default output is month/day/year with a 24-hour time.
            Assert.Equal("03/05/2024 14:07:09", DateUtils.GetFormattedDate(date));
            // For the format "yyyy-MM-dd" the test expects "2024/03/05", year first and with
            // slashes.
            Assert.Equal("2024/03/05", DateUtils.GetFormattedDate(date, "yyyy-MM-dd"));
            // A date in 1979 gives an empty string, as null does.
            Assert.Equal(string.Empty, DateUtils.GetFormattedDate(new DateTime(1979, 12, 31)));
            Assert.Equal(string.Empty, DateUtils.GetFormattedDate(null));
        }

        [Fact]
        public void FormatTimestampGivesEmptyForATimestampThatDoesNotMatch()
        {
            // "20240305140709" is year, month, day, hours, minutes and seconds with no separators;
            // the expected text uses DEFAULT_OUTPUT_FORMAT, so it follows that format whatever it
            // is.
            Assert.Equal(
                new DateTime(2024, 3, 5, 14, 7, 9).ToString(DateUtils.DEFAULT_OUTPUT_FORMAT),
                DateUtils.FormatTimestamp("20240305140709", DateUtils.CLI_TIMESTAMP_FORMAT, DateUtils.DEFAULT_OUTPUT_FORMAT));
            // Text that does not fit the format gives an empty string, not an exception.
            Assert.Equal(string.Empty, DateUtils.FormatTimestamp("2024-03-05", DateUtils.CLI_TIMESTAMP_FORMAT, DateUtils.DEFAULT_OUTPUT_FORMAT));
        }

        [Fact]
        public void FormatTimestampToUtcGivesEmptyForAMalformedValue()
        {
            // A UTC value comes back in the same ISO form, ending in Z.
            Assert.Equal("2024-03-05T14:07:09Z", DateUtils.FormatTimestampToUtc("2024-03-05T14:07:09Z"));
            Assert.Equal(string.Empty, DateUtils.FormatTimestampToUtc("not a date"));
        }

        [Fact]
        public void FormatUtcDateShiftsIntoTheZoneAndGivesEmptyForAnUnknownOne()
        {
            // Tokyo is nine hours ahead of UTC, so 14:07:09 UTC becomes 23:07:09 the same day; an
            // unknown zone id gives an empty string.
            Assert.Equal(new DateTime(2024, 3, 5, 23, 7, 9).ToString(), DateUtils.FormatUtcDate("2024-03-05T14:07:09Z", "Asia/Tokyo"));
            Assert.Equal(string.Empty, DateUtils.FormatUtcDate("2024-03-05T14:07:09Z", "Nowhere/Unknown"));

            // A value without a zone marker is UTC too, whatever the machine's own zone.
            var zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                Environment.SetEnvironmentVariable("TZ", "America/New_York");
                // Clearing the cache makes TimeZoneInfo read the new TZ; without it the local zone
                // would stay as before.
                TimeZoneInfo.ClearCachedData();
                // Even with a local zone five hours behind UTC, the unmarked value still gives
                // 23:07:09 in Tokyo.
                Assert.Equal(new DateTime(2024, 3, 5, 23, 7, 9).ToString(), DateUtils.FormatUtcDate("2024-03-05 14:07:09", "Asia/Tokyo"));
            }
            finally
            {
                // Puts TZ back and clears the cache again so later tests see the machine's own
                // zone.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void PayloadValidationListsEveryViolation()
        {
            PayloadValidation.ThrowIfNotValid<Payload>("{\"Name\": \"scan\", \"Count\": 1}");

            // This payload lacks Name and gives text for Count; the message must name both, so
            // validation has to collect every violation before it throws.
            var exception = Assert.Throws<Exception>(() => PayloadValidation.ThrowIfNotValid<Payload>("{\"Count\": \"one\"}"));
            Assert.Contains("PropertyRequired", exception.Message);
            Assert.Contains("IntegerExpected", exception.Message);
        }

        [Fact]
        public void PluginVersionIsTheAddinAssemblysFourPartVersion()
        {
            // The version is the four-part version of the assembly that holds BaseContract.
            Assert.Equal(typeof(BaseContract).Assembly.GetName().Version.ToString(4), PluginInfoUtils.GetPluginVersion());
        }

        [Fact]
        public void StringUtilsTrimCompareCutAndClean()
        {
            // Line breaks and spaces are trimmed at both ends, and null passes through unchanged.
            Assert.Equal("text", StringUtils.TrimLineBreak("\r\n text \r\n"));
            Assert.Null(StringUtils.TrimLineBreak(null));

            // Comparison ignores case, and two nulls compare unequal.
            Assert.True(StringUtils.Equals("Battery", "BATTERY"));
            Assert.False(StringUtils.Equals(null, null));

            // The cut starts at the start marker, keeps it, and stops before the end marker; with
            // no end marker it runs to the end; a missing start marker gives null.
            Assert.Equal("=1", StringUtils.Substring("a=1;b", "=", ";"));
            Assert.Equal("=1;b", StringUtils.Substring("a=1;b", "="));
            Assert.Null(StringUtils.Substring("a=1;b", "#", ";"));

            Assert.Equal("a\tbc", StringUtils.RemoveControlCharacters("a\tb\u0001c", StringUtils.TabLineFeedAndCarriageReturn));
        }
    }
}

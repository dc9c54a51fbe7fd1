/*
 * Small static helpers that trim text, compare strings that may be null, cut out a marked section
 * and strip control characters; none of them keeps any state.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Utils
{
    using System.Linq;

    using Evritra.VantageService.Utilities.LogUtil;

    public class StringUtils
    {
        /// <summary>
        /// Pass this as the exceptions argument of RemoveControlCharacters to keep tabs and line
        /// breaks.
        /// </summary>
        public static readonly char[] TabLineFeedAndCarriageReturn = { '\t', '\n', '\r' };

        public static string TrimLineBreak(string text)
        {
            if (text == null)
            {
                return text;
            }

            // Trim strips all leading and trailing white space, including CR and LF; null input is
            // returned as is.
            return text.Trim().TrimEnd('\r', '\n').TrimStart('\r', '\n');
        }

        /// <summary>
        /// Returns false when either side is null, so two nulls are not equal. Otherwise the
        /// strings are compared ignoring case under invariant culture rules.
        /// </summary>
        public static bool Equals(string text1, string text2)
        {
            if (text1 == null || text2 == null)
            {
                return false;
            }

            return text1.Equals(text2, System.StringComparison.InvariantCultureIgnoreCase);
        }

        public static string Substring(string source, string initValue)
        {
            return Substring(source, initValue, string.Empty);
        }

        /// <summary>
        /// Returns the text from initValue up to but not including endValue, and the start marker
        /// is kept. For example, source "a=1;b" with "=" and ";" gives "=1".
        /// </summary>
        public static string Substring(string source, string initValue, string endValue)
        {
            if (string.IsNullOrEmpty(source))
            {
                return null;
            }

            // IndexOf without a comparison argument is culture-sensitive; a missing start marker
            // yields null.
            int initValueIndex = source.IndexOf(initValue);
            if (initValueIndex < 0)
            {
                return null;
            }
            int endValueIndex = -1;
            // A null or empty endValue, or one not found after the start, makes the result run to
            // the end of source.
            if (!string.IsNullOrEmpty(endValue))
            {
                endValueIndex = source.IndexOf(endValue, initValueIndex);
            }

            if (endValueIndex < 0)
            {
                return source.Substring(initValueIndex);
            }
            else
            {
                return source.Substring(initValueIndex, endValueIndex - initValueIndex);
            }
        }

        /// <summary>
        /// str must not be null, and exceptions must not be null once a control character is
        /// present. A string without disallowed control characters is returned unchanged and is not
        /// logged.
        /// </summary>
        public static string RemoveControlCharacters(string str, char[] exceptions)
        {
            if (str.Any(c => char.IsControl(c) && !exceptions.Contains(c)))
            {
                Logger.Log(Logger.Level.Debug, "String with non printable character: " + str);

                //remove non printable character, except the exceptions
                str = new string(str.Where(c => !char.IsControl(c) || exceptions.Contains(c)).ToArray());

                Logger.Log(Logger.Level.Debug, "Removed non printable character: " + str);
            }

            return str;
        }
    }
}

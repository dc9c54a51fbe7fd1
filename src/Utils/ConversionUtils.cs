/*
 * Converts a string of hex digit pairs into bytes, two characters per byte. It logs odd-length
 * input as critical and rejects it with a SecurityException.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Utils
{
    using System;
    using System.Security;
    using Evritra.VantageService.Utilities.LogUtil;

    internal class ConversionUtils
    {
        public static byte[] HexStringToByteArray(string hexString)
        {
            int length = hexString.Length;
            byte[] binary = new byte[length / 2];

            if (length % 2 != 0)
            {
                Logger.Log(Logger.Level.Critical, "[HexStringToByteArray] Invalid hex string detected");
                throw new SecurityException("Invalid hex string detected");
            }

            // Each pair is parsed in base 16, so "0aff" gives 0x0A and 0xFF. A non-hex character
            // makes Convert.ToByte throw FormatException, and an empty string returns an empty
            // array.
            for (int i = 0; i < length; i = i + 2)
            {
                binary[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16);
            }

            return binary;
        }
    }
}

/*
 * Decodes base64 text to bytes; malformed input throws FormatException and null throws
 * ArgumentNullException.
 */
using System;

namespace TORDALOR.Core.ExtensionMethods
{
    public static class StringExtensions
    {
        public static byte[] FromBase64(this string value)
        {
            return Convert.FromBase64String(value);
        }
    }
}

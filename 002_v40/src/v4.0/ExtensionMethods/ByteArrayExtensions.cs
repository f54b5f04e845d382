/*
 * Decodes bytes as UTF-8; Encoding.UTF8 swaps invalid sequences for replacement characters rather
 * than throwing.
 */
using System.Text;

namespace TORDALOR.Core.ExtensionMethods
{
    public static class ByteArrayExtensions
    {
        public static string AsUTF8String(this byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }
    }
}

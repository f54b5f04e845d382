// Part of the plain stand-in for the TORDALOR backend (not the real service): its own plain PAdES, not a real PDF.
// The bytes are "%PDF-" and a line per attached XmlDSig.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORDALOR.Stubs.Backend
{
    public static class PlainPades
    {
        private const string Header = "%PDF-1.7 TORDALOR stand-in PAdES\n";
        private const string Attachment = "%XmlDSig ";

        public static byte[] Create(IEnumerable<byte[]> xmlDSigs)
        {
            return Encoding.UTF8.GetBytes(Header + string.Concat(xmlDSigs.Select(xmlDSig => Attachment + Convert.ToBase64String(xmlDSig) + "\n")));
        }

        /// <summary>
        /// The attached XmlDSigs, or null when the bytes are not a PDF
        /// </summary>
        public static IList<byte[]> Attachments(byte[] pdf)
        {
            var text = Encoding.UTF8.GetString(pdf ?? new byte[0]);
            if (!text.StartsWith("%PDF-"))
            {
                return null;
            }
            return text.Split('\n').Where(line => line.StartsWith(Attachment))
                .Select(line => Convert.FromBase64String(line.Substring(Attachment.Length))).ToList();
        }
    }
}

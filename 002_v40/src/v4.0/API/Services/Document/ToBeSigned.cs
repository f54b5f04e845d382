/*
 * Holds the bytes to sign with their type; each public constructor fixes the type by overload, and
 * Json.NET uses the private one when reading JSON.
 */
using System.Text;
using Newtonsoft.Json;

namespace TORDALOR.Core.Api.Services.Document
{
    public class ToBeSigned
    {
        public ToBeSignedType Type { get; set; }
        public byte[] Data { get; set; }
        public byte[] Xslt { get; set; }

        [JsonConstructor]
        private ToBeSigned()
        {
        }

        public ToBeSigned(byte[] data, ToBeSignedType type)
        {
            Data = data;
            Type = type;
        }

        /// <summary>
        /// Text is stored as its UTF-8 bytes, so "é" becomes two bytes.
        /// </summary>
        public ToBeSigned(string text)
            : this(Encoding.UTF8.GetBytes(text), ToBeSignedType.Text)
        {
        }

        /// <summary>
        /// Only this overload sets Xslt; for other types it stays null.
        /// </summary>
        public ToBeSigned(byte[] xml, byte[] xslt)
            : this(xml, ToBeSignedType.Xml)
        {
            Xslt = xslt;
        }

        public ToBeSigned(byte[] html)
            : this(html, ToBeSignedType.Html)
        {
        }
    }
}

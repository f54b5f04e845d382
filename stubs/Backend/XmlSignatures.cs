// Part of the plain stand-in for the TORDALOR backend (not the real service): the XmlDSigs its frame makes with its own
// key, and the check of an XmlDSig by SignedXml.CheckSignature (no revocation lists, no trust chain).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Stubs.Backend
{
    public static class XmlSignatures
    {
        /// <summary>
        /// An enveloping XmlDSig over the document (base64, with its type) and the sign properties
        /// </summary>
        public static byte[] Sign(X509Certificate2 certificate, string type, byte[] document, IDictionary<string, string> signProperties)
        {
            var xml = new XmlDocument { PreserveWhitespace = true };
            var signed = xml.CreateElement("SignedData");
            var toBeSigned = xml.CreateElement("ToBeSigned");
            toBeSigned.SetAttribute("Type", type);
            toBeSigned.InnerText = Convert.ToBase64String(document ?? new byte[0]);
            signed.AppendChild(toBeSigned);
            foreach (var property in signProperties)
            {
                var element = xml.CreateElement("SignProperty");
                element.SetAttribute("Name", property.Key);
                element.InnerText = property.Value;
                signed.AppendChild(element);
            }

            var signedXml = new SignedXml(xml) { SigningKey = certificate.GetRSAPrivateKey() };
            signedXml.AddObject(new DataObject { Id = "ToBeSigned", Data = signed.SelectNodes(".") });
            signedXml.AddReference(new Reference("#ToBeSigned"));
            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(certificate));
            signedXml.KeyInfo = keyInfo;
            signedXml.ComputeSignature();
            return Encoding.UTF8.GetBytes(signedXml.GetXml().OuterXml);
        }

        public static XmlDSigStatus Check(byte[] xmlDSig)
        {
            var xml = new XmlDocument { PreserveWhitespace = true };
            try
            {
                xml.LoadXml(Encoding.UTF8.GetString(xmlDSig));
            }
            catch (XmlException)
            {
                return XmlDSigStatus.InvalidXml;
            }
            var signature = xml.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).OfType<XmlElement>().FirstOrDefault();
            if (signature == null)
            {
                return XmlDSigStatus.Invalid;
            }
            try
            {
                var signedXml = new SignedXml(xml);
                signedXml.LoadXml(signature);
                return signedXml.CheckSignature() ? XmlDSigStatus.Valid : XmlDSigStatus.Invalid;
            }
            catch (CryptographicException)
            {
                return XmlDSigStatus.Invalid;
            }
        }
    }
}

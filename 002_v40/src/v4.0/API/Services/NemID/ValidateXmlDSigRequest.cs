/*
 * Encrypted and signed request body: two byte arrays, XmlDSig and Crl, plus a Language and one
 * bool flag.
 */
using TORDALOR.Core.Api.Frame;

namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class ValidateXmlDSigRequest : Body
    {
        public byte[] XmlDSig { get; set; }
        public Language Language { get; set; }
        public bool DisableExpiryAndCrlVerification { get; set; }
        public byte[] Crl { get; set; }
    }
}

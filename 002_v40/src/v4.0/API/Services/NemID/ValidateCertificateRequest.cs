/*
 * Encrypted and signed request body holding certificate bytes and a Language value.
 */
using TORDALOR.Core.Api.Frame;

namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class ValidateCertificateRequest : Body
    {
        public byte[] Certificate { get; set; }
        public Language Language { get; set; }
    }
}

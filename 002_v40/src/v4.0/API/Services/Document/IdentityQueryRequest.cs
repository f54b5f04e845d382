/*
 * Encrypted and signed body with one signer identity and an ExcludeAlreadySigned flag.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class IdentityQueryRequest : Body
    {
        public SignerIdentity Identity { get; set; }
        public bool ExcludeAlreadySigned { get; set; }
    }
}

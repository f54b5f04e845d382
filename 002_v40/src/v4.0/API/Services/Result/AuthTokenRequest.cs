/*
 * Encrypted and signed body with a single IdentifierAndKey string.
 */
namespace TORDALOR.Core.Api.Services.Result
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class AuthTokenRequest : Body
    {
        public string IdentifierAndKey { get; set; }
    }
}

/*
 * Encrypted and signed body carrying one AuthToken string.
 */
namespace TORDALOR.Core.Api.Services.Result
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class AuthTokenResponse : Body
    {
        public string AuthToken { get; set; }
    }
}

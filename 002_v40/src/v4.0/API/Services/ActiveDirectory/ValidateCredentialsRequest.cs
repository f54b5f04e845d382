/*
 * Credentials to validate, marked EncryptedAndSigned, with an IncludeInfo flag.
 */
namespace TORDALOR.Core.Api.Services.ActiveDirectory
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class ValidateCredentialsRequest : Body
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IncludeInfo { get; set; }
    }
}

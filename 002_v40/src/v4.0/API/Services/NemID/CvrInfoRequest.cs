/*
 * Request body with one Cpr string, encrypted for the recipient, then signed.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class CvrInfoRequest : Body
    {
        public string Cpr { get; set; }
    }
}

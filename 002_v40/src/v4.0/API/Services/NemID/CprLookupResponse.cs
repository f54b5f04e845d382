/*
 * A response body with one string, sent encrypted and then signed.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class CprLookupResponse : Body
    {
        public string Cpr { get; set; }
    }
}

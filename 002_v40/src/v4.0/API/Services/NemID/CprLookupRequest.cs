/*
 * A request body with one string, encrypted for the recipient and signed.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class CprLookupRequest : Body
    {
        public string Pid { get; set; }
    }
}

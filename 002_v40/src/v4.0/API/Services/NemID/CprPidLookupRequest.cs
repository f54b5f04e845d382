/*
 * An encrypted and signed request body carrying a single Cpr string.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class CprPidLookupRequest : Body
    {
        public string Cpr { get; set; }
    }
}

/*
 * An encrypted and signed response body carrying a single Pid string.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class CprPidLookupResponse : Body
    {
        public string Pid { get; set; }
    }
}

/*
 * Response body wrapping one CvrInfo, encrypted for the recipient and signed.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class CvrInfoResponse : Body
    {
        public CvrInfo CvrInfo { get; set; }
    }
}

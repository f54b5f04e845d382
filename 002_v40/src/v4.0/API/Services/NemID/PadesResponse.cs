/*
 * Response body with one byte array, sent encrypted and then signed.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class PadesResponse : Body
    {
        public byte[] Pades { get; set; }
    }
}

/*
 * A response body of bytes, encrypted for the recipient and then signed.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class DocumentPadesResponse : Body
    {
        public byte[] Pades { get; set; }
    }
}

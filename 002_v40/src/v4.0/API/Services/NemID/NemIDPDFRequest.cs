/*
 * Request body holding one byte array, encrypted for the recipient and signed.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class NemIDPDFRequest : Body
    {
        public byte[] PdfBytes { get; set; }
    }
}

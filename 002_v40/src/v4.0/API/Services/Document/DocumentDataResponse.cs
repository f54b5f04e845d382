/*
 * Encrypted and signed body that wraps one DocumentData.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class DocumentDataResponse : Body
    {
        public DocumentData DocumentData { get; set; }
    }
}

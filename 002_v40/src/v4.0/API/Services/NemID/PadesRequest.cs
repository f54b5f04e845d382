/*
 * Request body with one byte array, encrypted for the recipient and signed.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class PadesRequest : Body
    {
        public byte[] NemIDXmlDSig { get; set; }
    }
}

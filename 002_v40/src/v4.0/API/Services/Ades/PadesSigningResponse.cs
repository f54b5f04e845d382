
/*
 * Response carrying the PAdES output as a byte array.
 */
namespace TORDALOR.Core.Api.Services.Ades
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class PadesSigningResponse : Body
    {
        public byte[] Pades { get; set; }

        public PadesSigningResponse()
        {
        }
    }
}

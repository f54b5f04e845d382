/*
 * PAdES bytes to verify, marked EncryptedAndSigned; used by
 * AdvancedElectronicSignatureWebService.VerifyPades.
 */
using Newtonsoft.Json;
using TORDALOR.Core.Configuration.Overrides;
using TORDALOR.Core.Json;


namespace TORDALOR.Core.Api.Services.Ades
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class PadesVerificationRequest : Body
    {
        public byte[] Pades { get; set; }

        public PadesVerificationRequest()
        {
        }
    }
}

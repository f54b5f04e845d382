/*
 * NemID signing config adding the content to sign; marked EncryptedAndSigned.
 */
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Core.Api.Frame.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class NemIDSignFlowConfig : NemIDFlowConfig
    {
        public ToBeSigned ToBeSigned { get; set; }
    }
}

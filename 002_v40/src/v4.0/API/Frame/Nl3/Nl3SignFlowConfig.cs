/*
 * Nl3 signing config adding the content to sign; marked EncryptedAndSigned.
 */
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Core.Api.Frame.Nl3
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class Nl3SignFlowConfig : Nl3FlowConfig
    {
        public ToBeSigned ToBeSigned { get; set; }
    }
}

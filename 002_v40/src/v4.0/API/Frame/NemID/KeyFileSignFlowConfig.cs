/*
 * Key-file signing config adding the content to sign; marked EncryptedAndSigned.
 */
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Core.Api.Frame.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class KeyFileSignFlowConfig : KeyFileFlowConfig
    {
        public ToBeSigned ToBeSigned { get; set; }
    }
}

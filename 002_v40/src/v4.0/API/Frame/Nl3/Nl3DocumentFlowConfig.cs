/*
 * Nl3 flow config tied to a document, marked EncryptedAndSigned.
 */
namespace TORDALOR.Core.Api.Frame.Nl3
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class Nl3DocumentFlowConfig : Nl3FlowConfig, DocumentFlowConfig
    {
        public string DocumentId { get; set; }
    }
}

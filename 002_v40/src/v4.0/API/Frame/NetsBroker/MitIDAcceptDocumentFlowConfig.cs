/*
 * MitID acceptance config tied to a document, with an optional MitIdErhvervConfig;
 * SignerIdentities come from the base class.
 */
namespace TORDALOR.Core.Api.Frame.NetsBroker
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class MitIDAcceptDocumentFlowConfig : MitIDAcceptFlowConfig, DocumentFlowConfig
    {
        public string DocumentId { get; set; }
        public string Cpr { get; set; }
        public MitIdErhvervConfig MitIdErhvervConfig { get; set; }
    }
}

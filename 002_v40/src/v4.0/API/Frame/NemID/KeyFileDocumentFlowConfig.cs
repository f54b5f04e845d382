/*
 * Key-file flow config that also targets a document; it raises protection from Signed to
 * EncryptedAndSigned and starts with an empty, non-null signer list.
 */
using System.Collections.Generic;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Core.Api.Frame.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class KeyFileDocumentFlowConfig : KeyFileFlowConfig, DocumentFlowConfig
    {
        public string Cpr { get; set; }
        public string DocumentId { get; set; }
        public IList<SignerIdentity> SignerIdentities { get; set; } = new List<SignerIdentity>();
    }
}

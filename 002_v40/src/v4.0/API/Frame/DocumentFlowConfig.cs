/*
 * Contract for document flow configs: the target document id and the list of signer identities.
 */
using System.Collections.Generic;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Core.Api.Frame
{
    public interface DocumentFlowConfig
    {
        IList<SignerIdentity> SignerIdentities { get; set; }
        string DocumentId { get; set; }
    }
}

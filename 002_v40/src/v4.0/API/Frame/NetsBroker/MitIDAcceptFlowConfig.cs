/*
 * MitID acceptance flow config; unlike the NemID and Nl3 bases it is EncryptedAndSigned itself,
 * and its signer list starts empty rather than null.
 */
using System.Collections.Generic;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Core.Api.Frame.NetsBroker
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class MitIDAcceptFlowConfig : FlowConfig
    {
        public Language Language { get; set; }
        public string Nonce { get; set; }
        public IList<SignerIdentity> SignerIdentities { get; set; } = new List<SignerIdentity>();
    }
}

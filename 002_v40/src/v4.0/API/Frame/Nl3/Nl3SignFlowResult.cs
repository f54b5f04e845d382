/*
 * Outcome of an Nl3 signing flow: document id, signer UUID, name and CVR, the result string,
 * format and document name.
 */
using System;
using TORDALOR.Core.Api.Services.Nl3;

namespace TORDALOR.Core.Api.Frame.Nl3
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class Nl3SignFlowResult : FlowResult
    {
        public Guid DocumentId { get; set; }
        public string Nl3Uuid { get; set; }
        public string Nl3Name { get; set; }
        public string Cvr { get; set; }
        public string Result { get; set; }
        public SignedDocumentFormat Format { get; set; }
        public string DocumentName { get; set; }

        /// <summary>
        /// Preset so a new result reports NL3Signature without being set explicitly.
        /// </summary>
        public override ClientFlow ClientFlow { get; set; } = ClientFlow.NL3Signature;
    }
}

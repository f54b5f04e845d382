/*
 * Configures a NemIDSignature frame for an existing document identified by its id. The signer id
 * and pid calls append identities to a list, while SignerCpr sets a single value that a later call
 * overwrites.
 */
using TORDALOR.Core.Api.Frame.NemID;
using TORDALOR.Core.Api.Services.Document;
using System;
using TORDALOR.Core.Api.Frame;


namespace TORDALOR.Client.Frame.NemId
{
    public class NemIDDocumentFrameBuilder : NemIDFrameBuilder
    {
        /// <summary>
        /// The cast holds because the constructor supplies a NemIDDocumentFlowConfig.
        /// </summary>
        private NemIDDocumentFlowConfig DocConfig => (NemIDDocumentFlowConfig)Config;

        public NemIDDocumentFrameBuilder(Guid documentId)
            : base(new NemIDDocumentFlowConfig { ClientFlow = ClientFlow.NemIDSignature, DocumentId = documentId.ToString() })
        {
        }

        public NemIDDocumentFrameBuilder SignerId(string signerId)
        {
            DocConfig.SignerIdentities.Add(SignerIdentity.SignerIdentifier(signerId));
            return this;
        }

        public NemIDDocumentFrameBuilder SignerPid(string pid)
        {
            DocConfig.SignerIdentities.Add(SignerIdentity.NemIdPid(pid));
            return this;
        }

        public NemIDDocumentFrameBuilder SignerCpr(string cpr)
        {
            // Stored on the config itself, not added to the identity list.
            DocConfig.Cpr = cpr;
            return this;
        }
    }
}

/*
 * Configures a key-file signature frame for an existing document identified by its id. Each signer
 * call appends one identity to the config's list.
 */
using TORDALOR.Core.Api.Frame.NemID;
using TORDALOR.Core.Api.Services.Document;
using System;
using TORDALOR.Core.Api.Frame;


namespace TORDALOR.Client.Frame.NemId
{
    public class KeyFileDocumentFrameBuilder : KeyFileFrameBuilder
    {
        /// <summary>
        /// The cast holds because the constructor supplies a KeyFileDocumentFlowConfig.
        /// </summary>
        private KeyFileDocumentFlowConfig DocConfig => (KeyFileDocumentFlowConfig)Config;

        public KeyFileDocumentFrameBuilder(Guid documentId)
            : base(new KeyFileDocumentFlowConfig { ClientFlow = ClientFlow.NemIDKeyFileSignature, DocumentId = documentId.ToString() })
        {
        }

        public KeyFileDocumentFrameBuilder SignerId(string signerId)
        {
            DocConfig.SignerIdentities.Add(SignerIdentity.SignerIdentifier(signerId));
            return this;
        }

        public KeyFileDocumentFrameBuilder SignerRid(string rid)
        {
            // Builds the identity with the general constructor and the NemIdRid type, where
            // SignerId uses a factory helper.
            DocConfig.SignerIdentities.Add(new SignerIdentity(SignerIdentityType.NemIdRid, rid));
            return this;
        }
    }
}

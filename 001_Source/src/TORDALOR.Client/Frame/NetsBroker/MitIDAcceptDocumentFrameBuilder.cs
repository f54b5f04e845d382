/*
 * Configures a MitIDAccept frame for an existing document identified by its id. The uuid, pid and
 * signer id calls each append an identity to the config's list. SignerCpr sets a single value.
 */
using TORDALOR.Core.Api.Frame.NetsBroker;
using TORDALOR.Core.Api.Services.Document;
using System;
using TORDALOR.Core.Api.Frame;

namespace TORDALOR.Client.Frame.NetsBroker
{
    public class MitIDAcceptDocumentFrameBuilder : MitIDAcceptFrameBuilder
    {
        /// <summary>
        /// The cast holds because the constructor supplies a MitIDAcceptDocumentFlowConfig.
        /// </summary>
        private MitIDAcceptDocumentFlowConfig DocConfig => (MitIDAcceptDocumentFlowConfig)Config;

        public MitIDAcceptDocumentFrameBuilder(Guid documentId)
            : base(new MitIDAcceptDocumentFlowConfig { ClientFlow = ClientFlow.MitIDAccept, DocumentId = documentId.ToString() })
        {
        }

        public MitIDAcceptDocumentFrameBuilder SignerUuid(string uuid)
        {
            // Adds a MitIDUUID identity; the Erhverv builder's method of the same name adds a
            // different identity type.
            DocConfig.SignerIdentities.Add(SignerIdentity.MitIDUUID(uuid));
            return this;
        }

        public MitIDAcceptDocumentFrameBuilder SignerPid(string pid)
        {
            DocConfig.SignerIdentities.Add(SignerIdentity.NemIdPid(pid));
            return this;
        }

        public MitIDAcceptDocumentFrameBuilder SignerId(string signerId)
        {
            DocConfig.SignerIdentities.Add(SignerIdentity.SignerIdentifier(signerId));
            return this;
        }

        public MitIDAcceptDocumentFrameBuilder SignerCpr(string cpr)
        {
            // A later call replaces the earlier value.
            DocConfig.Cpr = cpr;
            return this;
        }

    }
}

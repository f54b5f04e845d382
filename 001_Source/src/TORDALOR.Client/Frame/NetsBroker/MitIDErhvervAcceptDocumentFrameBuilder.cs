/*
 * Configures a document frame that uses the same MitIDAccept flow and config type as
 * MitIDAcceptDocumentFrameBuilder. It differs in adding signer uuids as MitIDErhverv identities
 * and in being able to attach a MitIdErhvervConfig. Signer calls append to the config's identity
 * list.
 */
using TORDALOR.Core.Api.Frame.NetsBroker;
using TORDALOR.Core.Api.Services.Document;
using System;
using TORDALOR.Core.Api.Frame;

namespace TORDALOR.Client.Frame.NetsBroker
{
    public class MitIDErhvervAcceptDocumentFrameBuilder : MitIDAcceptFrameBuilder
    {
        /// <summary>
        /// The cast holds because the constructor supplies a MitIDAcceptDocumentFlowConfig.
        /// </summary>
        private MitIDAcceptDocumentFlowConfig DocConfig => (MitIDAcceptDocumentFlowConfig)Config;

        public MitIDErhvervAcceptDocumentFrameBuilder(Guid documentId)
            : base(new MitIDAcceptDocumentFlowConfig { ClientFlow = ClientFlow.MitIDAccept, DocumentId = documentId.ToString() })
        {
        }
        
        public MitIDErhvervAcceptDocumentFrameBuilder SignerUuid(string uuid)
        {
            // This identity type is the only difference in uuid handling from the plain accept
            // builder.
            DocConfig.SignerIdentities.Add(SignerIdentity.MitIDErhvervUUID(uuid));
            return this;
        }

        public MitIDErhvervAcceptDocumentFrameBuilder SignerPid(string pid)
        {
            DocConfig.SignerIdentities.Add(SignerIdentity.NemIdPid(pid));
            return this;
        }

        public MitIDErhvervAcceptDocumentFrameBuilder SignerId(string signerId)
        {
            DocConfig.SignerIdentities.Add(SignerIdentity.SignerIdentifier(signerId));
            return this;
        }

        public MitIDErhvervAcceptDocumentFrameBuilder WithConfiguration(MitIdErhvervConfig mitIdErhvervConfig)
        {
            // Replaces any configuration object set earlier.
            DocConfig.MitIdErhvervConfig = mitIdErhvervConfig;
            return this;
        }

    }
}

/*
 * Configures a frame that signs an existing document, identified by its id, in the NL3 signature
 * flow. Each method changes the shared config through the cast DocConfig. The signer methods
 * append to a list, so repeated calls add more identities rather than replace one.
 */
using TORDALOR.Core.Api.Frame.Nl3;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services.Nl3;
using System;
using TORDALOR.Core.Api.Frame;

namespace TORDALOR.Client.Frame.NL3
{
    public class NL3DocumentFrameBuilder : FrameBuilder
    {
        /// <summary>
        /// The cast holds because the only constructor supplies a Nl3DocumentFlowConfig.
        /// </summary>
        private Nl3DocumentFlowConfig DocConfig => (Nl3DocumentFlowConfig)Config;

        public NL3DocumentFrameBuilder(Guid documentId)
            : base(new Nl3DocumentFlowConfig { ClientFlow = ClientFlow.NL3Signature, DocumentId = documentId.ToString() })
        {
        }

        public NL3DocumentFrameBuilder SignerUuid(string uuid)
        {
            // Appends to the list, so calling it twice with the same uuid adds two entries.
            DocConfig.SignerIdentities.Add(SignerIdentity.NL3UUID(uuid));
            return this;
        }
        public NL3DocumentFrameBuilder SignerPid(string pid)
        {
            DocConfig.SignerIdentities.Add(SignerIdentity.NemIdPid(pid));
            return this;
        }
        public NL3DocumentFrameBuilder SignerId(string signerId)
        {
            DocConfig.SignerIdentities.Add(SignerIdentity.SignerIdentifier(signerId));
            return this;
        }

        /// <summary>
        /// A later call overwrites an earlier one, as with the other With methods.
        /// </summary>
        public NL3DocumentFrameBuilder WithSsnPersistenceLevel(SSNPersistenceLevel level)
        {
            DocConfig.SsnPersistenceLevel = level;
            return this;
        }

        public NL3DocumentFrameBuilder WithSignedDocumentFormat(SignedDocumentFormat format)
        {
            DocConfig.SignedDocumentFormat = format;
            return this;
        }

        public NL3DocumentFrameBuilder WithAcceptedCertificatePolicy(
            AcceptedCertificatePolicies acceptedCertificatePolicy)
        {
            DocConfig.AcceptedCertificatePolicy = acceptedCertificatePolicy;
            return this;
        }
    }
}

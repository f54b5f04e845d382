/*
 * Builds and sends a query for the document summaries tied to one signer identity. The identity
 * and the exclude flag stay in fields until Invoke copies them into an IdentityQueryRequest and
 * sends it through a new DocumentWebserviceStub.
 */
using System.Collections.Generic;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Client.Document
{
    public class IdentityQueryBuilder 
    {
        private SignerIdentity identity;
        readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        public IdentityQueryBuilder(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            this.tordalorClientConfigurationService = tordalorClientConfigurationService;
        }

        /// <summary>
        /// False unless ExcludeIfSignedByIdentity has been called. Nothing in the builder sets it
        /// back to false.
        /// </summary>
        private bool ExcludeAlreadySigned { get; set; }

        public IdentityQueryBuilder Identity(SignerIdentity identity)
        {
            this.identity = identity;
            return this;
        }

        public IdentityQueryBuilder ExcludeIfSignedByIdentity()
        {
            ExcludeAlreadySigned = true;
            return this;
        }

        public IList<DocumentSummary> Invoke()
        {
            // Identity may still be null if Identity was never called. It is sent exactly as it is
            // held.
            return DocumentWebserviceStub.Default(tordalorClientConfigurationService)
                .GetByIdentity(new IdentityQueryRequest
                {
                    Identity = identity,
                    ExcludeAlreadySigned = ExcludeAlreadySigned
                })
                .QueryResult;
        }
    }
}

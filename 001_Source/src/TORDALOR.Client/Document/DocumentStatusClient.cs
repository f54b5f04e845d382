/*
 * Fetches the current DocumentData of one document: set the id with DocumentID, then call Status,
 * which creates a new stub for each call. If DocumentID was never called, the default Guid is
 * sent.
 */
using System;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Client.Document
{
    public class DocumentStatusClient
    {
        readonly TordalorClientConfigurationService tordalorClientConfigurationService;
        private Guid docId;

        public DocumentStatusClient()
        {
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        public DocumentStatusClient DocumentID(Guid documentId)
        {
            docId = documentId;
            return this;
        }

        public DocumentData Status()
        {
            return DocumentWebserviceStub.Default(tordalorClientConfigurationService).GetDocument(new DocumentRequest { Guid = docId.ToString() }).DocumentData;
        }
    }
}

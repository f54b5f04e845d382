/*
 * Client-side implementation of DocumentWebservice that forwards every call to one
 * WebserviceClient. Each method passes its request, the remote method name as a string and
 * DocumentWebservice as the service type. WebserviceClient wraps the request with the security
 * handler, posts it to the URL built from that type's EndpointAttribute path and the method name,
 * and returns the body of the unwrapped response. The string must match the backend route segment,
 * so renaming a C# method here does not change which remote method is called.
 */
namespace TORDALOR.Client.Api.Stubs
{
    using IoC;
    using TORDALOR.Core.Api.Services.Document;

    internal class DocumentWebserviceStub : DocumentWebservice
    {
        private readonly WebserviceClient client;

        public static DocumentWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            // Builds the stub around a client whose certificates, backend URL and client id come
            // from the configuration service.
            return new DocumentWebserviceStub(WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public DocumentWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public DocumentCreateResponse Create(DocumentCreateRequest request)
        {
            // The third type argument selects the EndpointAttribute used for the URL, so every
            // call in this class passes DocumentWebservice.
            return client.Invoke<DocumentCreateRequest, DocumentCreateResponse, DocumentWebservice>(request, "Create");
        }

        public DocumentDataResponse GetDocument(DocumentRequest request)
        {
            return client.Invoke<DocumentRequest, DocumentDataResponse, DocumentWebservice>(request, "GetDocument");
        }

        public DocumentQueryResponse GetDocumentSummary(DocumentSummaryRequest request)
        {
            return client.Invoke<DocumentSummaryRequest, DocumentQueryResponse, DocumentWebservice>(request, "GetDocumentSummary");
        }

        public DocumentQueryResponse GetByIdentity(IdentityQueryRequest request)
        {
            return client.Invoke<IdentityQueryRequest, DocumentQueryResponse, DocumentWebservice>(request, "GetByIdentity");
        }

        public DocumentQueryResponse GetAll(DocumentAllRequest request)
        {
            return client.Invoke<DocumentAllRequest, DocumentQueryResponse, DocumentWebservice>(request, "GetAll");
        }

        public DocumentQueryResponse GetPending(DocumentPendingRequest request)
        {
            return client.Invoke<DocumentPendingRequest, DocumentQueryResponse, DocumentWebservice>(request, "GetPending");
        }

        public DocumentQueryResponse GetSigned(DocumentSignedRequest request)
        {
            return client.Invoke<DocumentSignedRequest, DocumentQueryResponse, DocumentWebservice>(request, "GetSigned");
        }

        public DocumentDeleteResponse Delete(DocumentRequest request)
        {
            // Delete takes the same request type as GetDocument; only the method name string sends
            // it to a different remote method.
            return client.Invoke<DocumentRequest, DocumentDeleteResponse, DocumentWebservice>(request, "Delete");
        }
        public DocumentPadesResponse CreatePdfAdvancedElectronicSignature(DocumentPadesRequest request)
        {
            return client.Invoke<DocumentPadesRequest, DocumentPadesResponse, DocumentWebservice>(request, "CreatePdfAdvancedElectronicSignature");
        }
    }
}

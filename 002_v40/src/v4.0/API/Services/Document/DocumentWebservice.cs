/*
 * Document service contract covering creation, retrieval, summary and filtered queries, deletion
 * and PAdES creation; five query methods share DocumentQueryResponse.
 */
using Newtonsoft.Json;
using TORDALOR.Core.Api;
using TORDALOR.Core.Api.Error;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Services;
using TORDALOR.Core.Api.Services.Ades;
using TORDALOR.Core.Api.Services.NemID;
using TORDALOR.Core.Api.Services.Result;
using TORDALOR.Core.Configuration.Overrides;
using TORDALOR.Core.Context;
using TORDALOR.Core.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;

namespace TORDALOR.Core.Api.Services.Document
{
    [Endpoint("Document")]
    public interface DocumentWebservice : Webservice
    {
        DocumentCreateResponse Create(DocumentCreateRequest request
        );

        /// <summary>
        /// GetDocument and Delete both take a DocumentRequest, so one request type addresses a
        /// document for either call.
        /// </summary>
        DocumentDataResponse GetDocument(DocumentRequest request
        );

        /// <summary>
        /// The summary and the four queries below return the same DocumentQueryResponse, differing
        /// only in request type.
        /// </summary>
        DocumentQueryResponse GetDocumentSummary(DocumentSummaryRequest request
        );

        DocumentQueryResponse GetByIdentity(IdentityQueryRequest request
        );

        DocumentQueryResponse GetAll(DocumentAllRequest request
        );

        DocumentQueryResponse GetPending(DocumentPendingRequest request
        );

        DocumentQueryResponse GetSigned(DocumentSignedRequest request
        );

        DocumentDeleteResponse Delete(DocumentRequest request
        );

        /// <summary>
        /// Uses its own request and response types, separate from PadesSigningRequest in the Ades
        /// namespace.
        /// </summary>
        DocumentPadesResponse CreatePdfAdvancedElectronicSignature(DocumentPadesRequest request
        );

    }
}

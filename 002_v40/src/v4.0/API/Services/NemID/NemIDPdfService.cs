/*
 * Contract for the NemIDPDF endpoint, verifying a PDF through NemIDPDFRequest and
 * NemIDPDFResponse.
 */
using System.CodeDom.Compiler;

using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services;

namespace TORDALOR.Core.Api.Services.NemID
{
    [Endpoint("NemIDPDF")]
    public interface NemIDPdfService : Webservice
    {
        NemIDPDFResponse VerifyPdf(NemIDPDFRequest request);
    }
}

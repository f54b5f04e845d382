using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.NemID;

using System.Net.Http;

namespace TORDALOR.Client.Services
{
    /// <summary>
    /// TORDALOR service for NemID digitial signed PDF verification
    /// </summary>
    public class NemIDPDFService
    {
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        /// <summary>
        /// Creates a NemIDPDFService using the default ServiceContainer
        /// </summary>
        public NemIDPDFService()
        {
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        /// <summary>
        /// Verifies the the signature on a NemID verified PDF
        /// </summary>
        /// <param name="pdfBytes">The signed PDFBytes</param>
        /// <returns>The pdf verification check resuld</returns>
        public NemIDPdfVerificationCheck VerifyPdf(byte[] pdfBytes)
        {
            // The result is rebuilt into a NemIDPdfVerificationCheck.
            var result = NemIDPDFWebserviceStub.Default(tordalorClientConfigurationService).VerifyPdf(new NemIDPDFRequest { PdfBytes = pdfBytes });

            // IsValid is taken from ValidForSignature, and ErrorMsg from ErrorMessage.
            return new NemIDPdfVerificationCheck {IsValid = result.ValidForSignature, ErrorMsg = result.ErrorMessage};
        }
    }
}

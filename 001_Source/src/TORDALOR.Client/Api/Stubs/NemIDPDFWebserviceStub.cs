/*
 * Implements NemIDPdfService by passing VerifyPdf requests to WebserviceClient, which wraps, sends
 * and unwraps them. NemIDPdfService as the third type argument selects the endpoint path.
 */
namespace TORDALOR.Client.Api.Stubs
{
    using IoC;
    using TORDALOR.Core.Api.Services.NemID;

    internal class NemIDPDFWebserviceStub : NemIDPdfService
    {
        private readonly WebserviceClient client;

        public static NemIDPDFWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            return new NemIDPDFWebserviceStub(WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public NemIDPDFWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public NemIDPDFResponse VerifyPdf(NemIDPDFRequest request)
        {
            // "VerifyPdf" becomes the last segment of the request URL.
            return client.Invoke<NemIDPDFRequest, NemIDPDFResponse, NemIDPdfService>(request, "VerifyPdf");
        }
    }
}

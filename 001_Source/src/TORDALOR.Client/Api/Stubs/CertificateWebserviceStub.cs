/*
 * Implements CertificateWebservice by handing each request to a WebserviceClient along with a
 * fixed operation name. Default wraps the client that WebserviceClient.GetDefault returns for the
 * given configuration service, and the constructor accepts any client. The stub holds no state
 * besides that client.
 */
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Client.Api.Stubs
{
    internal class CertificateWebserviceStub : CertificateWebservice
    {
        private readonly WebserviceClient client;

        public static CertificateWebserviceStub Default(
            TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            return
                new CertificateWebserviceStub(WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public CertificateWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public ValidateCertificateResponse ValidateCertificate(ValidateCertificateRequest request)
        {
            // Certificate validation and XML signature validation are separate operations with
            // their own request and response types. Only the operation string decides which one is
            // called.
            return client.Invoke<ValidateCertificateRequest, ValidateCertificateResponse, CertificateWebservice>(
                    request, "ValidateCertificate");
        }

        public ValidateXmlDSigResponse ValidateXmlDSig(ValidateXmlDSigRequest request)
        {
            return client.Invoke<ValidateXmlDSigRequest, ValidateXmlDSigResponse, CertificateWebservice>(
                    request, "ValidateXmlDSig");
        }
    }
}

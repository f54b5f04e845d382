/*
 * Implements AdvancedElectronicSignatureWebService by handing each request to a WebserviceClient
 * along with a fixed operation name. Default builds a new stub around WebserviceClient.GetDefault
 * for the configuration service, and the constructor lets another client be supplied. CreatePades
 * and VerifyPades are independent calls, so they share no state beyond the client.
 */
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services;
using TORDALOR.Core.Api.Services.Ades;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Client.Api.Stubs
{
    public class AdvancedElectronicSignaturesWebserviceStub : AdvancedElectronicSignatureWebService
    {
        private readonly WebserviceClient client;

        public static AdvancedElectronicSignaturesWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            return new AdvancedElectronicSignaturesWebserviceStub(
                WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public AdvancedElectronicSignaturesWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public PadesResponse CreatePades(PadesRequest request)
        {
            // The third type argument is the service interface, not this stub class, and the
            // string must name the operation. Renaming the method leaves the string unchanged.
            return client.Invoke<PadesRequest, PadesResponse, AdvancedElectronicSignatureWebService>(request, "CreatePades");
        }

        public PadesVerificationResponse VerifyPades(PadesVerificationRequest request)
        {
            return client.Invoke<PadesVerificationRequest, PadesVerificationResponse, AdvancedElectronicSignatureWebService>(request, "VerifyPades");
        }
    }
}

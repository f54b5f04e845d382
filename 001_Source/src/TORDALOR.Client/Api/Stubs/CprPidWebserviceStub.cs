/*
 * Implements CprPidWebservice by forwarding LookupCpr to a WebserviceClient, passing the request
 * with the literal operation name. Default builds the stub around WebserviceClient.GetDefault for
 * the configuration service. The constructor lets another client be injected.
 */
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Client.Api.Stubs
{
    public class CprPidWebserviceStub : CprPidWebservice
    {
        private readonly WebserviceClient client;

        public static CprPidWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            return new CprPidWebserviceStub(
                WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public CprPidWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public CprPidLookupResponse LookupCpr(CprPidLookupRequest request)
        {
            return client.Invoke<CprPidLookupRequest, CprPidLookupResponse, CprPidWebservice>(request, "LookupCpr");
        }
    }
}

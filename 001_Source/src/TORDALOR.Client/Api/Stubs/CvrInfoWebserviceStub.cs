/*
 * Implements CvrInfoWebservice by forwarding CvrInfo to a WebserviceClient, passing the request
 * with the literal operation name. Default builds the stub around WebserviceClient.GetDefault for
 * the configuration service. Through the constructor, any client can be used.
 */
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Client.Api.Stubs
{
    public class CvrInfoWebserviceStub : CvrInfoWebservice
    {
        private readonly WebserviceClient client;

        public static CvrInfoWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            return new CvrInfoWebserviceStub(
                WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public CvrInfoWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public CvrInfoResponse CvrInfo(CvrInfoRequest request)
        {
            return client.Invoke<CvrInfoRequest, CvrInfoResponse, CvrInfoWebservice>(request, "CvrInfo");
        }
    }
}

/*
 * Liveness check: PingAlive sends its request through WebserviceClient under the
 * PingAliveWebservice endpoint and returns the response body. Unlike the other stubs in this
 * namespace, it is public.
 */
namespace TORDALOR.Client.Api.Stubs
{
    using IoC;
    using TORDALOR.Core.Api.Services.Monitoring;

    public class PingAliveWebserviceStub : PingAliveWebservice
    {
        private readonly WebserviceClient client;

        public static PingAliveWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            return new PingAliveWebserviceStub(WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public PingAliveWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public PingAliveResponse PingAlive(PingAliveRequest request)
        {
            return client.Invoke<PingAliveRequest, PingAliveResponse, PingAliveWebservice>(request, "PingAlive");
        }
    }
}

/*
 * Forwards both monitoring calls to WebserviceClient with MonitoringWebservice as the service
 * type, so both take their URL path from that interface's EndpointAttribute. The string argument
 * names the remote method and becomes the final URL segment.
 */
namespace TORDALOR.Client.Api.Stubs
{
    using IoC;
    using TORDALOR.Core.Api.Services.Monitoring;

    internal class MonitoringWebserviceStub : MonitoringWebservice
    {
        private readonly WebserviceClient client;

        public static MonitoringWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            // Certificates, backend URL and client id all come from configuration.
            return new MonitoringWebserviceStub(WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public MonitoringWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public StatusResponse GetStatus(StatusRequest request)
        {
            return client.Invoke<StatusRequest, StatusResponse, MonitoringWebservice>(request, "GetStatus");
        }

        public VocesMonitorResponse GetVocesCloseToExpiry(VocesMonitorRequest request)
        {
            return client.Invoke<VocesMonitorRequest, VocesMonitorResponse, MonitoringWebservice>(request, "GetVocesCloseToExpiry");
        }
    }
}

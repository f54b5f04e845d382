/*
 * Monitoring contracts: GetStatus and GetVocesCloseToExpiry under the Monitoring endpoint, and
 * PingAlive under its own PingAlive endpoint.
 */
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services;

namespace TORDALOR.Core.Api.Services.Monitoring
{
    [Endpoint("Monitoring")]
    public interface MonitoringWebservice : Webservice
    {
        StatusResponse GetStatus(
            StatusRequest request
        );

        VocesMonitorResponse GetVocesCloseToExpiry(
            VocesMonitorRequest request
        );
    }


    /// <summary>
    /// A separate interface gives PingAlive its own Endpoint name.
    /// </summary>
    [Endpoint("PingAlive")]
    public interface PingAliveWebservice : Webservice
    {
        PingAliveResponse PingAlive(
            PingAliveRequest request
        );
    }

}

// Part of the plain stand-in for the TORDALOR backend (not the real service): monitoring and ping.
using System;
using System.Linq;
using TORDALOR.Core.Api.Services.Monitoring;

namespace TORDALOR.Stubs.Backend
{
    public class MonitoringServices : MonitoringWebservice, PingAliveWebservice
    {
        private readonly BackendData data;

        public MonitoringServices(BackendData data)
        {
            this.data = data;
        }

        public StatusResponse GetStatus(StatusRequest request)
        {
            return new StatusResponse();
        }

        /// <summary>
        /// The registered client certificates that expire within the data file's day count
        /// </summary>
        public VocesMonitorResponse GetVocesCloseToExpiry(VocesMonitorRequest request)
        {
            var limit = DateTime.Now.AddDays(data.VocesExpiryDays);
            return new VocesMonitorResponse
            {
                VocesExpiringSoon = data.Clients.Select(client => client.Certificate).Where(certificate => certificate.NotAfter <= limit)
                    .Select(certificate => certificate.RawData).ToList()
            };
        }

        public PingAliveResponse PingAlive(PingAliveRequest request)
        {
            return new PingAliveResponse();
        }
    }
}

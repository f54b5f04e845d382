using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.Monitoring;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace TORDALOR.Client.Services
{
    /// <summary>
    /// TORDALOR service for monitoring
    /// </summary>
    public class MonitoringService
    {
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        /// <summary>
        /// Creates a MonitoringService using the default ServiceContainer
        /// </summary>
        public MonitoringService()
        {
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        /// <summary>
        /// Retrieves the voces certificates that are close to expiry.
        /// </summary>
        /// <returns>The list of voces certificates that soon need to be replaced</returns>
        public List<X509Certificate2> GetExpiringVoces()
        {
            VocesMonitorResponse result = MonitoringWebserviceStub.Default(tordalorClientConfigurationService).GetVocesCloseToExpiry(new VocesMonitorRequest());
            List<X509Certificate2> vocesCertificates = new List<X509Certificate2>();

            // A null or empty list from the service yields an empty list, so callers never receive
            // null.
            if (result.VocesExpiringSoon == null || result.VocesExpiringSoon.Count == 0)
            {
                return vocesCertificates;
            }
            // Each entry is raw certificate bytes; a malformed entry makes the X509Certificate2
            // constructor throw and aborts the whole call.
            foreach (byte[] voces in result.VocesExpiringSoon)
            {
                vocesCertificates.Add(new X509Certificate2(voces));
            }
            return vocesCertificates;
        }
    }
}

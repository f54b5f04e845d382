using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Client.Services
{
    /// <summary>
    /// TORDALOR service for Cvr Information
    /// </summary>
    public class CvrInfoService
    {
        /// <summary>
        /// Read from ServiceContainer once, in the constructor.
        /// </summary>
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        /// <summary>
        /// Creates a CvrInfoService using the default ServiceContainer
        /// </summary>
        public CvrInfoService()
        {
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        /// <summary>
        /// Lookups the cvr information from a pnummer.
        /// </summary>
        /// <param name="cpr">The pnummer to search for</param>
        /// <returns>The cvr information for a given pnummer</returns>
        public CvrInfo LookupCvrInfo(string cpr)
        {
            // The input is sent unvalidated; null or empty values go straight to the webservice.
            var result = CvrInfoWebserviceStub.Default(tordalorClientConfigurationService).CvrInfo(new CvrInfoRequest{Cpr = cpr});

            // Only the CvrInfo part of the response is returned.
            return result.CvrInfo;
        }
    }
}

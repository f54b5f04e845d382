using System;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Client.Services
{
	/// <summary>
    /// NemID cpr- and pid- lookup service.
	/// Creates a CprLookupWebserviceStub.
	/// </summary>
	public class CprPidService
    {
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

	    /// <summary>
	    /// Creates a CprPidService using the default ServiceContainer
	    /// </summary>
	    public CprPidService()
	    {
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        /// <summary>
        /// Lookup Cpr.
        /// </summary>
        /// <param name="cpr">The cpr.</param>
        /// <returns>The pid for the given cpr.</returns>
        public string PidFromCpr(string cpr)
        {
            SanityCheckInput(cpr);
            var result = CprPidWebserviceStub.Default(tordalorClientConfigurationService).LookupCpr(new CprPidLookupRequest { Cpr = cpr });
            return result.Pid;
        }

        /// <summary>
        /// Checks only the length, not that the characters are digits.
        /// </summary>
        private static void SanityCheckInput(string cpr)
        {
            if (string.IsNullOrEmpty(cpr))
                throw new InvalidOperationException("Input parameter CPR is null or empty");
            // not allways sent with -
            if (cpr.Trim().Replace("-", "").Length != 10)
                throw new InvalidOperationException("Cpr input has invalid length");
        }
    }
}

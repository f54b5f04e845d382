using System;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Client.Services
{

    /// <summary>
    /// Client-side wrapper for the PID/CPR webservice. Input is checked locally before any request
    /// is sent.
    /// </summary>
    public class PidCprMatchService
    {
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        public PidCprMatchService()
        {
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        /// <summary>
        /// Returns true if the input Pid and Cpr are matching all, otherwise false and throws an Exception if input parameters are not valid.
        /// </summary>
        /// <param name="pid">NemID user identifier</param>
        /// <param name="cpr">Danish Social Security number</param>
        /// <returns>True, if the input PID and CPR matches, otherwise false</returns>
        public bool MatchPidAndCpr(string pid, string cpr)
        {
            // Local checks run first, so malformed input throws before any round trip.
            SanityCheckInput(pid, cpr);
            return PidCprWebserviceStub.Default(tordalorClientConfigurationService).Match(new MatchPidCprRequest()
                 {
                     Cpr = cpr, Pid = pid
                 }).Match;
        }

        /// <summary>
        /// Makes the same call as MatchPidAndCpr but returns the whole response instead of only its
        /// Match flag.
        /// </summary>
        public MatchPidCprResponse MatchPidAndCprResponse(string pid, string cpr)
        {
            SanityCheckInput(pid, cpr);
            return PidCprWebserviceStub.Default(tordalorClientConfigurationService).Match(new MatchPidCprRequest()
            {
                Cpr = cpr,
                Pid = pid
            });
        }

        /// <summary>
        /// This method lookups up a CPR from the PID supplied in input. If the PID is not found in underlying systems, then an exception is thrown.
        /// In this case contact your backend services administrators.
        /// </summary>
        /// <param name="pid">NemID user indentifier</param>
        /// <returns>Danish Social Security number</returns>
        public string LookupCpr(string pid)
        {
            // Only null or empty is rejected here. Unlike the match methods, no length check is
            // applied.
            if (string.IsNullOrEmpty(pid))
            {
                throw new InvalidOperationException("Input parameter pid is null or empty");
            }

            return PidCprWebserviceStub.Default(tordalorClientConfigurationService).Lookup(new CprLookupRequest()
            {
                Pid = pid
            }).Cpr;
        }

        /// <summary>
        /// Every rejected input throws InvalidOperationException, not ArgumentException.
        /// </summary>
        private static void SanityCheckInput(string pid, string cpr)
        {
            if (string.IsNullOrEmpty(pid))
            {
                throw new InvalidOperationException("Input parameter PID is null or empty");
            }

            if (string.IsNullOrEmpty(cpr))
            {
                throw new InvalidOperationException("Input parameter CPR is null or empty");
            }

            // Only the length is checked, after trimming whitespace and removing hyphens. An
            // 11-character value with one hyphen therefore counts as 10 and passes. Non-digit
            // characters are not rejected, and the unmodified cpr is what gets sent.
            if (cpr.Trim().Replace("-",  "").Length != 10)
            {
                throw new InvalidOperationException("Cpr input has invalid length");
            }
        }
    }
}

/*
 * Contract for the CprPid endpoint with one call, LookupCpr; compare PidCprWebservice, which has
 * Match and Lookup.
 */
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Core.Api.Services.NemID
{
    [Endpoint("CprPid")]
    public interface CprPidWebservice : Webservice
    {
        // ReSharper disable once InconsistentNaming
        CprPidLookupResponse
            LookupCpr(
            CprPidLookupRequest request
        );
    }
}

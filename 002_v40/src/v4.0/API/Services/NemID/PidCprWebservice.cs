/*
 * Contract for the PidCpr endpoint with Match and Lookup calls, each with its own request and
 * response types.
 */
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Core.Api.Services.NemID
{
    [Endpoint("PidCpr")]
    public interface PidCprWebservice : Webservice
    {
        MatchPidCprResponse Match(MatchPidCprRequest request);
        CprLookupResponse Lookup(CprLookupRequest request);
    }
}

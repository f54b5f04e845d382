/*
 * Contract for the CvrInfo endpoint, a single CvrInfo call.
 */
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Core.Api.Services.NemID
{
    [Endpoint("CvrInfo")]
    public interface CvrInfoWebservice : Webservice
    {
        CvrInfoResponse CvrInfo(
            CvrInfoRequest request
        );
    }
}

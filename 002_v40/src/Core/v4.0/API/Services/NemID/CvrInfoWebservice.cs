using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Utils;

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

/*
 * Contract for the AuthToken endpoint with a single GetAuthToken call taking AuthTokenRequest.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

using TORDALOR.Core.Api.Services;

using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Core.Api.Services.Result
{
    [Endpoint("AuthToken")]
    public interface AuthTokenWebservice : Webservice
    {
        AuthTokenResponse GetAuthToken(
            AuthTokenRequest request
        );
            
    }
}

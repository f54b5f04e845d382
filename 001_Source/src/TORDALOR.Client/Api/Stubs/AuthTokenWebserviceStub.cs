/*
 * Implements AuthTokenWebservice by forwarding GetAuthToken to a WebserviceClient, passing the
 * request and the literal operation name. Default wraps the client returned by
 * WebserviceClient.GetDefault for the configuration service. The constructor lets a different
 * client be used.
 */
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services.Result;

namespace TORDALOR.Client.Api.Stubs
{
    internal class AuthTokenWebserviceStub : AuthTokenWebservice
    {
        private readonly WebserviceClient client;

        public static AuthTokenWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            return new AuthTokenWebserviceStub(
                WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public AuthTokenWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public AuthTokenResponse GetAuthToken(AuthTokenRequest request)
        {
            return client.Invoke<AuthTokenRequest, AuthTokenResponse, AuthTokenWebservice>(request, "GetAuthToken");
        }
    }
}

using System;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.Result;
using TORDALOR.Core.Json;

namespace TORDALOR.Client.Services
{
    /// <summary>
    /// Service for retrieving AuthToken contents
    /// </summary>
    public class AuthTokenService
    {
        /// <summary>
        /// Read from ServiceContainer once, in the constructor.
        /// </summary>
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        /// <summary>
        /// Create a new instance of AuthTokenService using a default "ServiceContainer"
        /// </summary>
        public AuthTokenService()
        {
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        /// <summary>
        /// Retrieves the actual token contents of the corresponding identifier and key
        /// </summary>
        /// <param name="identifierAndKey">An identifier and key to get content from</param>
        /// <returns>The auth token decoded from json</returns>
        public T GetAuthToken<T>(string identifierAndKey)
        {
            // Null or empty input is rejected before any request is made.
            if (string.IsNullOrEmpty(identifierAndKey))
                throw new InvalidOperationException("GetAuthToken - input was null/empty");

            var request = new AuthTokenRequest { IdentifierAndKey = identifierAndKey };
            var authTokenResponse = AuthTokenWebserviceStub.Default(tordalorClientConfigurationService).GetAuthToken(request);

            // The token comes back as a JSON string and is deserialized into the caller's chosen
            // type T through the shared Mapper.
            return Mapper.Instance.Deserialize<T>(authTokenResponse.AuthToken);
        }
    }
}

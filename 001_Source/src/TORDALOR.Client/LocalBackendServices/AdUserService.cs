using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.ActiveDirectory;

namespace TORDALOR.Client.LocalBackendServices
{
    /// <summary>
    /// Client-side wrapper that validates input before calling the Active Directory web service
    /// stub.
    /// </summary>
    public class AdUserService
    {
        private readonly LocalBackendConfigurationService tordalorClientConfigurationService;

        public AdUserService()
        {
            // The service is captured once, so replacing
            // ServiceContainer.LocalBackendConfigurationService later does not affect this
            // instance.
            tordalorClientConfigurationService = ServiceContainer.LocalBackendConfigurationService;
        }

        /// <summary>
        /// Validates AD user credentials. Optionally includes user information upon successful validation. 
        /// User information can also be retrieved upon a failed validation retrieving only those values that are known (eg failed due to invalid password, but valid username, returns username only)
        /// </summary>
        /// <param name="username"> Username</param>
        /// <param name="password"> Password</param>
        /// <param name="includeUserInfoInResponseOnSuccess"> If true, the response contains user information</param>
        /// <returns>
        /// IsValid=true if successful validation
        /// Can include additional information. The server raises a an Exception for all input validation errors.
        /// </returns>
        public ValidateCredentialsResponse ValidateCredentials(string username, string password, bool includeUserInfoInResponseOnSuccess = false)
        {
            // Checked locally, so null or empty values never reach the web service; a
            // whitespace-only username still passes.
            if (string.IsNullOrEmpty(username))
            {
                throw new System.InvalidOperationException("Username cannot be null or empty");
            }

            if (string.IsNullOrEmpty(password))
            {
                throw new System.InvalidOperationException("Password cannot be null or empty");
            }

            // Default is called on every request with the captured configuration service.
            return
                ActiveDirectoryWebserviceStub.Default(tordalorClientConfigurationService)
                        .ValidateCredentials(new ValidateCredentialsRequest()
                        {
                            Username = username,
                            Password = password,
                            IncludeInfo = includeUserInfoInResponseOnSuccess
                        });
        }

        /// <summary>
        /// Retrieves User Information based on username lookup. Gives access to enriched user information.
        /// </summary>
        /// <param name="username"> Username to lookup</param>
        /// <returns> User information object.</returns>
        public UserInfoResponse GetUserInfo(string username)
        {
            // Same local rule as ValidateCredentials: null or empty usernames are rejected before
            // any remote call.
            if (string.IsNullOrEmpty(username))
            {
                throw new System.InvalidOperationException("Username cannot be null or empty");
            }
           
            return
                ActiveDirectoryWebserviceStub.Default(tordalorClientConfigurationService)
                        .GetUserInfo(new UserInfoRequest()
                        {
                           Username = username
                        });
        }

    }
}

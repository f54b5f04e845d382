/*
 * Implements ActiveDirectoryWebservice on the client by forwarding every call to a
 * WebserviceClient. Default wraps the client from WebserviceClient.GetDefault for the given
 * configuration service. The public constructor accepts any client, so another client can be
 * injected. Both methods pass their request and a fixed operation name to client.Invoke, typed by
 * request, response and service interface.
 */
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services;
using TORDALOR.Core.Api.Services.ActiveDirectory;

namespace TORDALOR.Client.Api.Stubs
{
    internal class ActiveDirectoryWebserviceStub : ActiveDirectoryWebservice
    {
        private readonly WebserviceClient client;

        public static ActiveDirectoryWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            return new ActiveDirectoryWebserviceStub(
                WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public ActiveDirectoryWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public ValidateCredentialsResponse ValidateCredentials(ValidateCredentialsRequest request)
        {
            // The operation name is a literal string, so renaming this method does not change the
            // name sent.
            return client.Invoke<ValidateCredentialsRequest, ValidateCredentialsResponse, ActiveDirectoryWebservice>(request, "ValidateCredentials");
        }

        public UserInfoResponse GetUserInfo(UserInfoRequest request)
        {
            return client.Invoke<UserInfoRequest, UserInfoResponse, ActiveDirectoryWebservice>(request, "GetUserInfo");
        }
    }
}

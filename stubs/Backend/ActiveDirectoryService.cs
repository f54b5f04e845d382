// Part of the plain stand-in for the local AD backend (not Active Directory): credentials and user info from the AD users
// of its data file.
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Core.Api.Services.ActiveDirectory;

namespace TORDALOR.Stubs.Backend
{
    public class ActiveDirectoryService : ActiveDirectoryWebservice
    {
        private const string UsernameAttribute = "sAMAccountName";
        private readonly BackendData data;

        public ActiveDirectoryService(BackendData data)
        {
            this.data = data;
        }

        public ValidateCredentialsResponse ValidateCredentials(ValidateCredentialsRequest request)
        {
            var user = Find(request.Username);
            if (user == null)
            {
                return new ValidateCredentialsResponse { ValidationStatus = AdValidationStatus.NotExists };
            }
            if (user.Password != request.Password)
            {
                // Only what is known without the password: the username
                return new ValidateCredentialsResponse
                {
                    ValidationStatus = AdValidationStatus.InvalidCredentials,
                    Attributes = new List<Attribute> { new Attribute { Name = UsernameAttribute, Value = user.Username } }
                };
            }
            return new ValidateCredentialsResponse
            {
                ValidationStatus = AdValidationStatus.OkCredentialsValidated,
                Attributes = request.IncludeInfo ? user.Attributes : new List<Attribute>()
            };
        }

        public UserInfoResponse GetUserInfo(UserInfoRequest request)
        {
            var user = Find(request.Username);
            if (user == null)
            {
                return new UserInfoResponse { ValidationStatus = AdValidationStatus.NotExists };
            }
            return new UserInfoResponse { ValidationStatus = AdValidationStatus.OkCredentialsNotValidated, Attributes = user.Attributes };
        }

        private AdUser Find(string username)
        {
            return data.AdUsers.FirstOrDefault(user => user.Username == username);
        }
    }
}

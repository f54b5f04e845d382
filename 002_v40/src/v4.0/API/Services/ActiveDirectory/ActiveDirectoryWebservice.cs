/*
 * Active Directory service contract: validate credentials or fetch user info, plus the status both
 * responses report.
 */
using TORDALOR.Core.Api.Services.Document;
using System.DirectoryServices.Protocols;

namespace TORDALOR.Core.Api.Services.ActiveDirectory
{
    [Endpoint("ActiveDirectory")]
    public interface ActiveDirectoryWebservice : Webservice
    {
        ValidateCredentialsResponse ValidateCredentials(ValidateCredentialsRequest request
            );

        UserInfoResponse GetUserInfo(UserInfoRequest request
            );
    }

    public enum AdValidationStatus
    {
        /// <summary>
        /// Both Ok statuses are distinct values, so a success check on one alone misses the other.
        /// </summary>
        OkCredentialsNotValidated,
        OkCredentialsValidated,
        NotExists,
        NotAllowedToAuthenticate,

        InvalidCredentials,
        Error
    }
}

/*
 * Signed request for directory info on one username.
 */
namespace TORDALOR.Core.Api.Services.ActiveDirectory
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class UserInfoRequest : Body
    {
        public string Username { get; set; }
    }
}

/*
 * Holds the name of the remember-user-id cookie as one shared constant.
 */
namespace TORDALOR.Client.NemID
{
    public static class Constants
    {
        public const string RememberUserIdCookieName = "tordalor.client.rememberuserid";
    }
}

/*
 * How the user logged on; Otp is the zero default, not Unknown.
 */
namespace TORDALOR.Core.Api.Frame.NemID
{
    public enum LogonType
    {
        Otp,
        KeyFile,
        Unknown
    }
}

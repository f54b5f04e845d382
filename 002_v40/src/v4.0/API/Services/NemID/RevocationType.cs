/*
 * Revocation check modes; None is the zero default.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    public enum RevocationType
    {
        None,
        Full,
        Partial,
        Ocsp
    }
}

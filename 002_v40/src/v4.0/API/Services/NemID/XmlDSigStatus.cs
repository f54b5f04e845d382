/*
 * XML signature statuses; values run 0 to 6, then jump to 8, 10 and 42, leaving 7 and 9 unused.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    public enum XmlDSigStatus
    {
        Valid,
        Revoked,
        Expired,
        IssuerNotTrusted,
        Invalid,
        NotAllowedForDigitalSignature,
        InvalidXml,
        RevocationCheckFailure = 8,
        Error = 10,
        None = 42
    }
}

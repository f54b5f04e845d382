/*
 * Certificate validation outcomes; Invalid is zero here, whereas XmlDSigStatus puts Valid at zero.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    public enum CertificateStatus
    {
        Invalid,
        Valid,
        Revoked,
        Expired,
        IssuerNotTrusted,
        NotAllowedForDigitalSignature,
        RevocationCheckFailure,
        Error
    }
}

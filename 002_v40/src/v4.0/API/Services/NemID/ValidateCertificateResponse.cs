/*
 * Signed, unencrypted response body that wraps one CertificateInfo.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class ValidateCertificateResponse : Body
    {
        public CertificateInfo CertificateInfo { get; set; }
    }
}

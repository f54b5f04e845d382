/*
 * Holds one CertificateStatus; ValidateCertificateResponse carries it inside its body.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    public class CertificateInfo
    {
        public CertificateStatus Status { get; set; }
    }
}

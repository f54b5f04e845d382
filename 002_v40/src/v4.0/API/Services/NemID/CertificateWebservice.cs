/*
 * Certificate service contract with two calls: validate a certificate, and validate an XML digital
 * signature.
 */
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services;
namespace TORDALOR.Core.Api.Services.NemID
{
    [Endpoint("Certificate")]
    public interface CertificateWebservice : Webservice
    {
        ValidateCertificateResponse ValidateCertificate(ValidateCertificateRequest request);

        ValidateXmlDSigResponse
            ValidateXmlDSig
        (ValidateXmlDSigRequest request)
            ;
    }
}

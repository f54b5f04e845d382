using System.Security.Cryptography.X509Certificates;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Client.Services
{
    /// <summary>
    /// Service for retrieving certificate information from certificate and verifying XmlDSigs
    /// </summary>
    public class CertificateService
    {
        /// <summary>
        /// Held for the lifetime of this instance and handed to every webservice stub call below.
        /// </summary>
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        /// <summary>
        /// Create a new instance of CertificateService using a default "ServiceContainer"
        /// </summary>
        public CertificateService()
        {
            // Taken from the shared ServiceContainer once, when the instance is constructed, not
            // on each call.
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        /// <summary>
        ///  Validates a certificate against revocation status.
        ///  Uses the default language en-US
        /// </summary>
        ///  <param name="certificate">An X509 certificate</param>
        ///  <returns>A CertificateInfo object containing revocation status</returns>
        public CertificateInfo ValidateCertificate(X509Certificate2 certificate, Language language = Language.En)
        {
            // Only the raw DER bytes of the certificate are sent. A null certificate throws
            // NullReferenceException here, before any request is made.
            var result = CertificateWebserviceStub.Default(tordalorClientConfigurationService).ValidateCertificate(new ValidateCertificateRequest { Certificate = certificate.RawData, Language = language });
            return result.CertificateInfo;
        }

        /// <summary>
        ///  Validates an XmlDSig and its certificate.
        ///  Uses the default language en-US
        /// </summary>
        /// <param name="xmlDSig">The bytes of an XmlDSig</param>
        /// <param name="language">Which language to use for error messages.</param>
        /// <param name="disableExpiryAndCrlVerification">Disable controls for certificate expiry date and if certificate is revoked</param>
        /// <param name="crl">A custom crl used instead of downloading crl</param>
        ///  <returns>An XmlDSigInfo object describing the validated signature</returns>
        public XmlDSigInfo ValidateXmlDSig(byte[] xmlDSig, Language language = Language.En,
            bool disableExpiryAndCrlVerification = false, byte[] crl = null)
        {
            // A new stub is built for each call. The flags are passed through unchanged, so
            // whether expiry and CRL checks are skipped is decided by the caller alone.
            var result = CertificateWebserviceStub.Default(tordalorClientConfigurationService)
                .ValidateXmlDSig(new ValidateXmlDSigRequest
                {
                    XmlDSig = xmlDSig,
                    Language = language,
                    DisableExpiryAndCrlVerification = disableExpiryAndCrlVerification,
                    Crl = crl
                });

            // Only the XmlDSigInfo part of the response reaches the caller. With crl left null the
            // request carries no Crl.
            return result.XmlDSigInfo;
        }

    }
}

using System.Text;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.NemID;
using TORDALOR.Core.Context;
using System.Linq;

using System.Net.Http;
using TORDALOR.Core.Api.Services.Ades;


namespace TORDALOR.Client.Services
{
    /// <summary>
    /// Service for Advanced Electronic Signatures
    /// </summary>
    public class AdvancedElectronicSignaturesService
    {
        /// <summary>
        /// Captured once at construction, so a ServiceContainer configuration replaced later is not
        /// seen by this instance.
        /// </summary>
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedElectronicSignaturesService"/> class.
        /// </summary>
        public AdvancedElectronicSignaturesService()
        {
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        /// <summary>
        /// Creates a tagged pades envelope from previously generated XmlDSig
        /// </summary>
        /// <param name="xmldsig">An XmlDSig returned by SecureSigning Frame</param>
        /// <returns>A pades response envelope containing a pades byte-array</returns>
        public PadesResponse CreatePades(string xmldsig)
        {
            // The XmlDSig text is sent as UTF-8 bytes; this overload only encodes and then
            // delegates.
            return CreatePades(Encoding.UTF8.GetBytes(xmldsig));
        }

        /// <summary>
        /// Creates a tagged pades envelope from previously generated XmlDSig
        /// </summary>
        /// <param name="xmldsig">An XmlDSig returned by SecureSigning Frame</param>
        /// <returns>A pades response envelope containing a pades byte-array</returns>
        public PadesResponse CreatePades(byte[] xmldsig)
        {
            var request = new PadesRequest
            {
                NemIDXmlDSig = xmldsig
            };

            // A stub is obtained per call from the stored configuration; the response is returned
            // as received, with no checks here.
            return AdvancedElectronicSignaturesWebserviceStub.Default(tordalorClientConfigurationService).CreatePades(request);
        }

        /// <summary>
        /// Verify pades signature
        /// </summary>
        /// <param name="pades">An pades bytes to verify.</param>
        /// <returns>The pades verification check response</returns>
        public PadesVerificationResponse VerifyPades(byte[] pades)
        {
            var request = new PadesVerificationRequest { Pades = pades };

            // The verification outcome is whatever the webservice reports; nothing is interpreted
            // locally.
            return AdvancedElectronicSignaturesWebserviceStub.Default(tordalorClientConfigurationService).VerifyPades(request);
        }
    }
}

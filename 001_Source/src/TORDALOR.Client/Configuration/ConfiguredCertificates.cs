/*
 * Holds the client certificate and the backend certificate, both read once from parsed
 * ClientConfigData when the object is constructed. Only the constructor can set them.
 */
using System.Security.Cryptography.X509Certificates;
using System.Web.Configuration;
using TORDALOR.Client.Logging;
using TORDALOR.Core.Configuration;
using TORDALOR.Core.IO;

#pragma warning disable 1591
namespace TORDALOR.Client.Configuration
{
    public class ConfiguredCertificates
    {
        public X509Certificate2 ClientCertificate { get; private set; }
        public X509Certificate2 BackendCertificate { get; private set; }

        public ConfiguredCertificates(ClientConfigData clientConfigData)
        {
            // The client certificate comes from the config data's Pkcs12 member.
            ClientCertificate = clientConfigData.Pkcs12;
            BackendCertificate = clientConfigData.BackendCertificate;
        }
    }
}

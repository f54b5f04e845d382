/*
 * Wraps parsed client configuration data together with NemID options and certificates built on
 * demand. Public callers build it from a JSON string, which is parsed immediately; internal
 * callers pass data that has already been parsed.
 */
using TORDALOR.Core.Configuration;
using TORDALOR.Core.IO;

namespace TORDALOR.Client.Configuration
{
    public class TordalorConfiguration
    {
        ConfiguredCertificates configuredCertificates;
        public ClientConfigData ClientConfiguration { get;  set; }
        internal ConfiguredCertificates Certificates
        {
            get
            {
                // Built from ClientConfiguration on first access. Assigning a different
                // ClientConfiguration afterwards does not rebuild the certificates.
                return configuredCertificates ?? (configuredCertificates = new ConfiguredCertificates(ClientConfiguration));
            }
        }

        public NemIDConfiguration NemIDConfig { get; } = new NemIDConfiguration();

        public TordalorConfiguration(string clientConfigurationJson)
        {
            ClientConfiguration = ClientConfigData.Parse(clientConfigurationJson);
        }

        internal TordalorConfiguration(ClientConfigData clientConfigData)
        {
            ClientConfiguration = clientConfigData;
        }
    }
}

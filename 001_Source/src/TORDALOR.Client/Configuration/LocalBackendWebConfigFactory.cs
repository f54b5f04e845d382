/*
 * Builds the local-backend TordalorConfiguration from the TORDALOR.Client configuration section.
 * Both the section and the result are cached in static fields for the life of the process.
 * Instance takes the local backend credentials through the section and copies the section's NemID
 * RememberUserId flag into the new configuration.
 */
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.Logging;
using TORDALOR.Core.Configuration;

#pragma warning disable 1591
namespace TORDALOR.Client.Configuration
{
    public class LocalBackendWebConfigFactory
    {
        static TordalorConfiguration config;
        static TordalorClientConfigurationSection webConfig;

        internal static TordalorConfiguration Instance
        {
            get
            {
                if (config != null)
                {
                    return config;
                }

                var section = WebConfigInstance;
                // NemIDConfig has only a getter, so this nested initializer sets RememberUserId on
                // the NemIDConfiguration instance the constructor already created.
                config = new TordalorConfiguration(section.LocalBackendClientConfigFromJson)
                {
                    NemIDConfig =
                    {
                        RememberUserId = section.NemID.RememberUserId
                    }
                };
                return config;
            }
        }

        private static TordalorClientConfigurationSection WebConfigInstance
        {
            get
            {
                if (webConfig != null)
                {
                    return webConfig;
                }
                webConfig = (TordalorClientConfigurationSection) ConfigurationManager.GetSection("TORDALOR.Client");

                // A missing section makes GetSection return null, and that becomes a
                // ConfigurationErrorsException. Nothing is cached in that case, so the next access
                // looks the section up again.
                if (webConfig == null)
                {
                    throw new ConfigurationErrorsException("Could not find TORDALOR.Client section in web.config");
                }
                return webConfig;
            }
        }
    }
}

/*
 * Exposes the configuration held by LocalBackendConfigFactory, reading it again on every access.
 */
using TORDALOR.Client.Configuration;

namespace TORDALOR.Client.IoC
{
    public class LocalBackendConfigurationServiceNetFull : LocalBackendConfigurationService, TordalorClientConfigurationService
    {
      public TordalorConfiguration Configuration { get { return LocalBackendConfigFactory.Configuration; } }
    }
}

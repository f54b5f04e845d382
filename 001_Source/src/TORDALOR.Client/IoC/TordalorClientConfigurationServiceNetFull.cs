/*
 * Supplies the client configuration by reading ConfigFactory.Configuration each time it is
 * requested.
 */
using TORDALOR.Client.Configuration;

namespace TORDALOR.Client.IoC
{
    public class TordalorClientConfigurationServiceNetFull : TordalorClientConfigurationService
    {
        public TordalorConfiguration Configuration => ConfigFactory.Configuration;
    }
}

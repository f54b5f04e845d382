/*
 * Exposes the client configuration; WebserviceClient.GetDefault reads certificates, backend URL
 * and client id from it.
 */
namespace TORDALOR.Client.IoC
{
    using Configuration;

    public interface TordalorClientConfigurationService
    {
        TordalorConfiguration Configuration { get; }
    }
}

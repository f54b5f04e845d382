namespace TORDALOR.Client.IoC
{
    /// <summary>
    /// The configuration of the local backend (in front of Active Directory), read by LocalBackendConfigFactory
    /// </summary>
    public interface LocalBackendConfigurationService : TordalorClientConfigurationService
    {
    }
}

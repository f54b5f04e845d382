/*
 * Holds process-wide service instances for builders and services that are constructed without
 * arguments. The two configuration services are created on first read unless a setter has already
 * supplied one. All three properties can be replaced through their setters.
 */
using System.Net.Http;
using System.Web;

namespace TORDALOR.Client.IoC
{
    public static class ServiceContainer
    {
        private static TordalorClientConfigurationService configurationInstance;
        public static TordalorClientConfigurationService ConfigurationService
        {
            get
            {
                if (configurationInstance == null)
                {
                    configurationInstance = new TordalorClientConfigurationServiceNetFull();
                }

                return configurationInstance;
            }
            // Setting null makes the next read create a new default instance.
            set { configurationInstance = value; }
        }

        /// <summary>
        /// Created when the class is initialised, unlike the two configuration services, which wait
        /// for their first read.
        /// </summary>
        internal static TordalorClientHttpContextService TordalorClientHttpContextService { get; set; } = new TordalorClientHttpContextServiceImpl();

        private static LocalBackendConfigurationService localBackendConfigurationInstance;
        public static LocalBackendConfigurationService LocalBackendConfigurationService
        {
            get
            {
                if (localBackendConfigurationInstance == null)
                {
                    localBackendConfigurationInstance = new LocalBackendConfigurationServiceNetFull();
                }

                return localBackendConfigurationInstance;
            }
            // Setting null makes the next read create a new default instance.
            set { localBackendConfigurationInstance = value; }
        }
    }
}

/*
 * Decides which TordalorConfiguration the client runs with. A configuration stored in the current
 * HTTP session wins, then the process-wide static value set through the Configuration setter, then
 * the one built from web.config by WebConfigFactory.Instance. The static constructor logs the
 * executing assembly's product name and version once, before the class is first used.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using TORDALOR.Client.Logging;
using TORDALOR.Core.Configuration;

#pragma warning disable 1591
namespace TORDALOR.Client.Configuration
{
    public sealed class ConfigFactory
    {
        /// <summary>
        /// Session key that ConfigSetter.SetInSession also writes under. Both classes must use this
        /// same constant.
        /// </summary>
        internal const string SessionKey = "SGSPSClientSessionConfigLoader";

        static TordalorConfiguration staticConfig;

        static ConfigFactory()
        {
            LogConfigurationInfo();
        }

        private static void LogConfigurationInfo()
        {
            var assemblyLocation = Assembly.GetExecutingAssembly().Location;
            var versionInfo = FileVersionInfo.GetVersionInfo(assemblyLocation);
            TordalorClientLogger.Info("Loaded " + versionInfo.ProductName + ". Version: " + versionInfo.ProductVersion + " from web.config");
        }

        internal static TordalorConfiguration SessionConfiguration
        {
            get
            {
                // If there is no current HTTP context or no session, the exception is swallowed
                // and null is returned, so Configuration falls through to the static or web.config
                // value.
                try
                {
                    return HttpContext.Current.Session[SessionKey] as TordalorConfiguration;
                }
                catch (Exception)
                {
                    // Session not available (fallback to static)
                }
                return null;
            }
        }

        public static TordalorConfiguration Configuration
        {
            get
            {
                return SessionConfiguration ?? staticConfig ?? WebConfigFactory.Instance;
            }
            set
            {
                // Only the static field changes here. A configuration already stored in the
                // session still takes priority over it.
                staticConfig = value;
            }
        }
    }
}

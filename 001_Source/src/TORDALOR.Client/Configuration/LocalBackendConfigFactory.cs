/*
 * Does the same job as ConfigFactory, but for a local backend. It returns the session value under
 * its own key, else the static value set through Configuration, else
 * LocalBackendWebConfigFactory.Instance. The separate key keeps both configurations apart within
 * one session.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using TORDALOR.Client.Logging;
using TORDALOR.Core.Configuration;

#pragma warning disable 1591
namespace TORDALOR.Client.Configuration
{
    public sealed class LocalBackendConfigFactory
    {
        internal const string SessionKey = "LocalBackendSGSPSClientSessionConfigLoader";

        static TordalorConfiguration staticConfig;


        internal static TordalorConfiguration SessionConfiguration
        {
            get
            {
                // When there is no HTTP context or no session, the exception is swallowed and null
                // is returned, so the static or web.config fallback applies.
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
                return SessionConfiguration ?? staticConfig ?? LocalBackendWebConfigFactory.Instance;
            }
            set
            {
                staticConfig = value;
            }
        }
    }
}

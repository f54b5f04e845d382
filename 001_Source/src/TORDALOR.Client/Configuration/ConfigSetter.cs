/*
 * Stores a configuration either in the current HTTP session under ConfigFactory.SessionKey,
 * affecting only that session, or statically through ConfigFactory for the whole process. When
 * both are set, the session value wins.
 */
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.Logging;
using TORDALOR.Core.Configuration;

#pragma warning disable 1591
namespace TORDALOR.Client.Configuration
{
    public class ConfigSetter
    {
        public static void SetInSession(TordalorConfiguration configuration)
        {
          // Throws if called outside a request with a session, because HttpContext.Current or its
          // Session is then null.
          HttpContext.Current.Session[ConfigFactory.SessionKey] = configuration;
        }

        public static void SetStatic(TordalorConfiguration configuration)
        {
          ConfigFactory.Configuration = configuration;
        }
    }
}

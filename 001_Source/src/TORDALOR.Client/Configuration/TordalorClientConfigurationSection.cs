/*
 * Reads the TORDALOR.Client configuration section and turns its credential settings into
 * ClientConfigData for the main backend and for a local backend. Each backend's credentials come
 * either inline, as base64-encoded UTF-8 JSON, or from a JSON file whose path is mapped through
 * PathMapper. The inline value takes precedence. Certificates is built once from the main
 * credentials and then cached, and the NemID child element supplies the RememberUserId flag.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web.Configuration;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.Logging;
using TORDALOR.Core.Configuration;
using TORDALOR.Core.IO;

namespace TORDALOR.Client.Configuration
{
    public class TordalorClientConfigurationSection : ConfigurationSection
    {
        ConfiguredCertificates configuredCertificates;
        ClientConfigData configData;
        ClientConfigData localBackendConfigData;

        public ConfiguredCertificates Certificates
        {
            get
            {
                // Built on first access only. Later reads return the same certificates even if
                // ClientConfigFromJson would now parse to something different.
                return configuredCertificates ?? (configuredCertificates = new ConfiguredCertificates(ClientConfigFromJson));
            }
        }

        public ClientConfigData ClientConfigFromJson
        {
            get
            {
                // When inline JSON is set, it is base64-decoded to UTF-8 text and parsed on every
                // read, replacing the cached value. Invalid base64 makes Convert.FromBase64String
                // throw FormatException.
                if (!string.IsNullOrEmpty(CredentialsJson))
                {
                    configData = ClientConfigData.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(CredentialsJson)));
                }

                // The file is used only when nothing has been parsed yet. After the first
                // successful read, the cached data is returned without opening the file again.
                if (configData == null)
                {
                    if (string.IsNullOrEmpty(CredentialsJsonFile))
                    {
                        // With neither inline JSON nor a file path configured, reading this
                        // property throws.
                        throw new InvalidOperationException("CredentialsJsonFile not found in or from configuration");
                    }
                    var json = File.ReadAllText(PathMapper.MapPath(CredentialsJsonFile));
                    configData = ClientConfigData.Parse(json);
                }

                return configData;
            }
        }

        public ClientConfigData LocalBackendClientConfigFromJson
        {
            get
            {
                // Same precedence as the main credentials: inline base64 JSON is parsed on every
                // read; otherwise the file is read once and its result cached.
                if (!string.IsNullOrEmpty(LocalBackendCredentialsJson))
                {
                    localBackendConfigData = ClientConfigData.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(LocalBackendCredentialsJson)));
                }

                if (localBackendConfigData == null)
                {
                    if (string.IsNullOrEmpty(LocalBackendCredentialsJsonFile))
                    {
                        throw new InvalidOperationException("LocalBackendCredentialsJsonFile not found in or from configuration");
                    }
                    var json = File.ReadAllText(PathMapper.MapPath(LocalBackendCredentialsJsonFile));
                    localBackendConfigData = ClientConfigData.Parse(json);
                }

                return localBackendConfigData;
            }
        }

        /// <summary>
        /// The default is an empty string, so an omitted attribute reads as empty and counts as not
        /// set in the IsNullOrEmpty checks above.
        /// </summary>
        [ConfigurationProperty("CredentialsJsonFile", DefaultValue = "", IsRequired = false)]
        public string CredentialsJsonFile
        {
            get { return (string)base["CredentialsJsonFile"]; }
        }

        [ConfigurationProperty("CredentialsJson", DefaultValue = "", IsRequired = false)]
        public string CredentialsJson
        {
            get { return (string)base["CredentialsJson"]; }
        }

        [ConfigurationProperty("LocalBackendCredentialsJsonFile", DefaultValue = "", IsRequired = false)]
        public string LocalBackendCredentialsJsonFile
        {
            get { return (string)base["LocalBackendCredentialsJsonFile"]; }
        }

        [ConfigurationProperty("LocalBackendCredentialsJson", DefaultValue = "", IsRequired = false)]
        public string LocalBackendCredentialsJson
        {
            get { return (string)base["LocalBackendCredentialsJson"]; }
        }

        // Provide tag name with property name.
        [ConfigurationProperty("NemID")]
        public NemIDElement NemID
        {
            get { return ((NemIDElement)(base["NemID"])); }
        }
    }

    /// <summary>
    /// Child element of the section. When its RememberUserId attribute is omitted, the
    /// configuration system converts the string default "true" to the bool true.
    /// </summary>
    public class NemIDElement : ConfigurationElement
    {

        [ConfigurationProperty("RememberUserId", DefaultValue = "true", IsRequired = false)]
        public bool RememberUserId
        {
            get { return (bool)base["RememberUserId"]; }
        }
    }
}

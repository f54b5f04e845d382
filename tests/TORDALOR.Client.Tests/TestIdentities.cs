using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using TORDALOR.Core.Configuration;

namespace TORDALOR.Client.Tests
{
    /// <summary>
    /// The client and backend identities that ship with the stand-in in stubs/Backend
    /// </summary>
    public static class TestIdentities
    {
        public static string FileBeside(string name)
        {
            // The data files are resolved next to the test assembly, not against the current
            // working directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        /// <summary>
        /// Read on first use of the class. If a file is missing, that first access fails in the
        /// type initializer.
        /// </summary>
        public static ClientConfigData Client { get; } = ClientConfigData.Parse(File.ReadAllText(FileBeside("client-credentials.json")));

        public static X509Certificate2 Backend { get; } = LoadBackend();

        private static X509Certificate2 LoadBackend()
        {
            var data = JObject.Parse(File.ReadAllText(FileBeside("backend-data.json")));
            return new X509Certificate2(Convert.FromBase64String((string)data["Pkcs12Base64"]), (string)data["Pkcs12Password"]);
        }
    }
}

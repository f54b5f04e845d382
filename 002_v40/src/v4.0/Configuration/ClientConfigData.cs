/*
 * Holds a client's settings as Parse reads them from JSON and turns the base64 strings into
 * certificates. Pkcs12 and BackendCertificate decode on first read and cache the certificate, so
 * later changes to the base64 or password are not seen; bad input throws then, not in Parse.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using TORDALOR.Core.Json;

namespace TORDALOR.Core.Configuration
{
    /// <summary>
    /// A client's credentials: its id, the backend's address and certificate, and its own PKCS#12 with password
    /// </summary>
    public class ClientConfigData
    {
        X509Certificate2 pkcs12;
        X509Certificate2 backendCertificate;

        public string Guid { get; set; }
        public string BackendUrl { get; set; }
        public string Pkcs12Base64 { get; set; }
        public string Pkcs12Password { get; set; }
        public string BackendCertificateBase64 { get; set; }

        public static ClientConfigData Parse(string json)
        {
            return Mapper.Instance.Deserialize<ClientConfigData>(json);
        }

        [JsonIgnore]
        public Uri BackendUrlAsUri
        {
            // Throws for a null or relative BackendUrl.
            get { return new Uri(BackendUrl); }
        }

        public string GetApiBackendUrl()
        {
            // Drops every trailing slash: "a/b//" gives "a/b".
            return BackendUrl.TrimEnd('/');
        }

        [JsonIgnore]
        public X509Certificate2 Pkcs12
        {
            get
            {
                // Exportable lets the private key be exported from this certificate later.
                return pkcs12 ?? (pkcs12 = new X509Certificate2(Convert.FromBase64String(Pkcs12Base64), Pkcs12Password, X509KeyStorageFlags.Exportable));
            }
        }

        [JsonIgnore]
        public X509Certificate2 BackendCertificate
        {
            get
            {
                return backendCertificate ?? (backendCertificate = new X509Certificate2(Convert.FromBase64String(BackendCertificateBase64)));
            }
        }
    }
}

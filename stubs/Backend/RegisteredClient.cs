// Part of the plain stand-in for the TORDALOR backend (not the real service): a client it knows, by guid and certificate.
using System;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace TORDALOR.Stubs.Backend
{
    public class RegisteredClient
    {
        X509Certificate2 certificate;

        public string Guid { get; set; }
        public string CertificateBase64 { get; set; }

        [JsonIgnore]
        public X509Certificate2 Certificate
        {
            get { return certificate ?? (certificate = new X509Certificate2(Convert.FromBase64String(CertificateBase64))); }
        }
    }
}

// Part of the plain stand-in for the TORDALOR backend (not the real service): its data file, read from JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using TORDALOR.Core.Json;

namespace TORDALOR.Stubs.Backend
{
    public class BackendData
    {
        X509Certificate2 certificate;

        public string Pkcs12Base64 { get; set; }
        public string Pkcs12Password { get; set; }
        public List<RegisteredClient> Clients { get; set; } = new List<RegisteredClient>();
        public List<Person> Persons { get; set; } = new List<Person>();
        public List<SubjectAttribute> Attributes { get; set; } = new List<SubjectAttribute>();
        public List<AdUser> AdUsers { get; set; } = new List<AdUser>();
        public int VocesExpiryDays { get; set; }
        public int FlowLifetimeMinutes { get; set; }

        public static BackendData Load(string path)
        {
            return Mapper.Instance.Deserialize<BackendData>(File.ReadAllText(path));
        }

        /// <summary>
        /// The stand-in's own certificate with its private key
        /// </summary>
        [JsonIgnore]
        public X509Certificate2 Certificate
        {
            get { return certificate ?? (certificate = new X509Certificate2(Convert.FromBase64String(Pkcs12Base64), Pkcs12Password)); }
        }

        public RegisteredClient FindClient(string guid)
        {
            return Clients.FirstOrDefault(client => client.Guid == guid);
        }

        public Person PersonByCpr(string cpr)
        {
            var digits = (cpr ?? "").Trim().Replace("-", "");
            return Persons.FirstOrDefault(person => person.Cpr == digits);
        }

        public Person PersonByPid(string pid)
        {
            return Persons.FirstOrDefault(person => person.Pid == pid);
        }
    }
}

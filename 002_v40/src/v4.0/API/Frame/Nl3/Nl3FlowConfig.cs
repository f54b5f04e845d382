/*
 * Nl3 signing flow configuration: language, title, SSN persistence, accepted certificate policy,
 * customer origin, signers and output format; marked Signed.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services.Nl3;

namespace TORDALOR.Core.Api.Frame.Nl3
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class Nl3FlowConfig : FlowConfig
    {
        public Language Language { get; set; }
        public string DocumentTitle { get; set; }
        public SSNPersistenceLevel SsnPersistenceLevel { get; set; }
        public AcceptedCertificatePolicies AcceptedCertificatePolicy { get; set; }
        public string CustomerOrigin { get; set; }

        /// <summary>
        /// Builds a JSON summary of five fields only, leaving out Language, CustomerOrigin and base
        /// fields. With defaults and title "Contract" it gives
        /// {"DocumentTitle":"Contract","SignerIdentities":[],"SsnPersistenceLevel":"Global","SignedDocumentFormat":"PAdES","AcceptedCertificatePolicy":"Unspecified"}.
        /// </summary>
        public override string ToString()
        {
            var summary = new
            {
                DocumentTitle,
                SignerIdentities,
                SsnPersistenceLevel,
                SignedDocumentFormat,
                AcceptedCertificatePolicy
            };
            // StringEnumConverter writes enum names instead of numbers in the summary.
            var settings = new JsonSerializerSettings
            {
                Converters = new List<JsonConverter> { new StringEnumConverter() }
            };
            return JsonConvert.SerializeObject(summary, settings);
        }

        public IList<SignerIdentity> SignerIdentities { get; set; } = new List<SignerIdentity>();

        /// <summary>
        /// Defaults to PAdES, not the zero value XAdES.
        /// </summary>
        public SignedDocumentFormat SignedDocumentFormat { get; set; } = SignedDocumentFormat.PAdES;
    }
}

/*
 * Identity and certificate data gathered by a NemID flow and returned in NemIDFlowResult: person
 * and company identifiers, certificate details, signed XML and a remember-user token.
 */
using System.Collections.Generic;

namespace TORDALOR.Core.Api.Frame.NemID
{
    public class AuthenticationInfo
    {
        public string Pid { get; set; }
        public string Dn { get; set; }
        public string CommonName { get; set; }
        public string Rid { get; set; }
        public string Cpr { get; set; }
        public string Cvr { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public string SignedXml { get; set; }
        public string IssuerDn { get; set; }
        public bool IsYouthCert { get; set; }
        public CertificateType CertificateType { get; set; }
        public string SubjectSerialNumber { get; set; }
        /// <summary>
        /// Name/value pairs of the same SignProperty type that OcesFlowConfig sends.
        /// </summary>
        public IList<SignProperty> SignProperties { get; set; }
        public string RememberUserIdToken { get; set; }
        public LogonType LogonType { get; set; }
        public string CertificateSerialNumber { get; set; }
        /// <summary>
        /// Raw certificate bytes; null unless set, as no initializer is given.
        /// </summary>
        public byte[] ClientCertificate { get; set; }
        public string AuthorizedToRepresent { get; set; }
    }
}

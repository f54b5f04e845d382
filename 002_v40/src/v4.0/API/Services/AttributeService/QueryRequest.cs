/*
 * Carries a subject serial number and an attribute id, both set by the constructor, as a body
 * marked to be encrypted and signed.
 */
namespace TORDALOR.Core.Api.Services.AttributeService
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class QueryRequest : Body
    {
        public string SubjectSerialNumber { get; set; }
        public int AttributeId { get; set; }

        public QueryRequest(string subjectSerialNumber, int attributeId)
        {
            SubjectSerialNumber = subjectSerialNumber;
            AttributeId = attributeId;
        }
    }
}

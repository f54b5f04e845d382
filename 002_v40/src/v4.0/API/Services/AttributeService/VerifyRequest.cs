/*
 * Body with a subject serial number, an attribute id and a value for that attribute, all set by
 * the constructor as given and marked to be encrypted and signed.
 */
namespace TORDALOR.Core.Api.Services.AttributeService
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class VerifyRequest : Body
    {
        public string SubjectSerialNumber { get; set; }
        public int AttributeId { get; set; }
        public string AttributeValue { get; set; }

        public VerifyRequest(string subjectSerialNumber, int attributeId, string attributeValue)
        {
            SubjectSerialNumber = subjectSerialNumber;
            AttributeId = attributeId;
            AttributeValue = attributeValue;
        }
    }
}

/*
 * Body with a service status, an attribute id and that attribute's value as text, marked encrypted
 * and signed.
 */
namespace TORDALOR.Core.Api.Services.AttributeService
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class QueryResponse : Body
    {
        public ServiceStatus Status { get; set; }
        public int AttributeId { get; set; }
        public string AttributeValue { get; set; }
    }
}

/*
 * Body with an attribute id and a PublishToCvr string, both set by the constructor; it is only
 * signed, so its fields are not encrypted.
 */
namespace TORDALOR.Core.Api.Services.AttributeService
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class StatusRequest : Body
    {
        public int AttributeId { get; set; }
        public string PublishToCvr { get; set; }

        public StatusRequest(int attributeId, string publishToCvr)
        {
            AttributeId = attributeId;
            PublishToCvr = publishToCvr;
        }
    }
}

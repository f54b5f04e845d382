/*
 * Body carrying only a service status; it is marked signed, not encrypted.
 */
namespace TORDALOR.Core.Api.Services.AttributeService
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class StatusResponse : Body
    {
        public ServiceStatus Status { get; set; }
    }
}

/*
 * An empty response body; SecurityHandler signs it without encrypting it.
 */
namespace TORDALOR.Core.Api.Services.Monitoring
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class PingAliveResponse : Body
    {
    }
}

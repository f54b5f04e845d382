/*
 * Flow result for errors; marked ProtectionLevel.None, unlike the Signed base FlowResult.
 */
namespace TORDALOR.Core.Api.Frame
{
    [ProtectionPolicy(ProtectionLevel.None)]
    public class ErrorFlowResult : FlowResult
    {
    }
}

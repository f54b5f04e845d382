/*
 * Status of a finished flow; FlowResult.IsSuccess treats only Ok as success.
 */
namespace TORDALOR.Core.Api.Frame
{
    public enum FlowStatus
    {
        Ok,
        UserCancel,
        ClientFlowError,
        FlowError,
        ValidationError
    }
}

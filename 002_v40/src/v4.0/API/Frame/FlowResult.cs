/*
 * Outcome of a client flow; IsSuccess is true only when Status is Ok, and subclasses override
 * ClientFlow to preset their own flow.
 */
namespace TORDALOR.Core.Api.Frame
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class FlowResult : FlowMessage
    {
        public virtual ClientFlow ClientFlow { get; set; }
        public FlowStatus Status { get; set; }

        public bool IsSuccess
        {
            get { return Status == FlowStatus.Ok; }
        }

        public string Message { get; set; }
        public string UserMessage { get; set; }
        public string FlowErrorCode { get; set; }
    }
}

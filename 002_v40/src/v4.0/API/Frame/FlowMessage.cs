/*
 * Base of flow configs and results; timestamp and transaction id are kept as strings.
 */
namespace TORDALOR.Core.Api.Frame
{
    public abstract class FlowMessage : Body
    {
        public string Timestamp { get; set; }
        public string TransactionIdentifier { get; set; }
    }
}

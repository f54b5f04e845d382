using TORDALOR.Core.Context;
using TORDALOR.Core.Json;

namespace TORDALOR.Core.Transport
{
    /// <summary>
    /// What goes over the wire: the base64 of an envelope's JSON, and the flow context in the clear
    /// </summary>
    public class Message
    {
        public string Content { get; set; }
        public FlowContext FlowContext { get; set; }

        public string ToJson()
        {
            return Mapper.Instance.Serialize(this);
        }
    }
}

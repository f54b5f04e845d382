/*
 * FrameBuilder whose public constructor presets a KeyFileFlowConfig with ClientFlow.NemIDKeyFile;
 * subclasses may pass any FlowConfig instead.
 */
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Frame.NemID;

namespace TORDALOR.Client.Frame.NemId
{
    public class KeyFileFrameBuilder : FrameBuilder
    {
        public KeyFileFrameBuilder()
            : this(new KeyFileFlowConfig { ClientFlow = ClientFlow.NemIDKeyFile })
        {
        }

        protected KeyFileFrameBuilder(FlowConfig config)
            : base(config)
        {
        }
    }
}

/*
 * A FrameBuilder with just a protected constructor, handing its FlowConfig to the base.
 */
using TORDALOR.Core.Api.Frame;

namespace TORDALOR.Client.Frame.NetsBroker
{
    public class MitIDAcceptFrameBuilder : FrameBuilder
    {
        protected MitIDAcceptFrameBuilder(FlowConfig config)
            : base(config)
        {
        }
    }
}

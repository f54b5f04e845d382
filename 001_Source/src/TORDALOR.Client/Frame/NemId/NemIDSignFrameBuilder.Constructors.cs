/*
 * Gives the builder a parameterless constructor that passes the base class a sign flow config with
 * ClientFlow set to NemIDSignature.
 */
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Frame.NemID;

namespace TORDALOR.Client.Frame.NemId
{
    public partial class NemIDSignFrameBuilder
    {
        public NemIDSignFrameBuilder()
            : base(new NemIDSignFlowConfig { ClientFlow = ClientFlow.NemIDSignature })
        {
        }
    }
}

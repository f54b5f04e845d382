/*
 * MitID flow result whose ClientFlow defaults to MitIDAccept instead of the enum's zero value
 * NemID.
 */
using System;

namespace TORDALOR.Core.Api.Frame.NetsBroker
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class MitIDFlowResult : FlowResult
    {
        public Guid DocumentId { get; set; }
        public UserInfo UserInfo { get; set; }

        public override ClientFlow ClientFlow { get; set; } = ClientFlow.MitIDAccept;
    }
}

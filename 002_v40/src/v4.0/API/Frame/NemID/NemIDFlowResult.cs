/*
 * NemID flow outcome plus AuthenticationInfo, marked EncryptedAndSigned rather than just Signed.
 */
namespace TORDALOR.Core.Api.Frame.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class NemIDFlowResult : FlowResult
    {
        public AuthenticationInfo AuthenticationInfo { get; set; }
    }
}

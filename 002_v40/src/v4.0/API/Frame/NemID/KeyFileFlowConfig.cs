/*
 * Key-file variant of OcesFlowConfig with no extra members, marked Signed.
 */
namespace TORDALOR.Core.Api.Frame.NemID
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class KeyFileFlowConfig : OcesFlowConfig
    {
    }
}

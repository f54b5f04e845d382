/*
 * A signed but unencrypted response body holding a single bool, Match.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class MatchPidCprResponse : Body
    {
        public bool Match { get; set; }
    }
}

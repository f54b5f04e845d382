/*
 * Request body with two strings, Pid and Cpr, sent encrypted and signed.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class MatchPidCprRequest : Body
    {
        public string Pid { get; set; }
        public string Cpr { get; set; }
    }
}

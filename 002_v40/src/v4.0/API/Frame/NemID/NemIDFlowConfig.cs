/*
 * NemID options on top of OcesFlowConfig, marked Signed.
 */
namespace TORDALOR.Core.Api.Frame.NemID
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class NemIDFlowConfig : OcesFlowConfig
    {
        public string RememberUserIdToken { get; set; }
        public string TransactionContext { get; set; }
        public bool SuppressPushToDevice { get; set; }
        public PocesToCvrConfig PocesToCvrConfig { get; set; }
        public bool PreventOtpCard { get; set; }
        /// <summary>
        /// The only flag here that defaults to true; a config that never sets it keeps it on.
        /// </summary>
        public bool UseLimitedMode { get; set; } = true;
    }
}

/*
 * Options for NemIDFlowConfig.PocesToCvrConfig: an AllowPrivate flag plus CPR and CVR strings.
 */
namespace TORDALOR.Core.Api.Frame.NemID
{
    public class PocesToCvrConfig
    {
        public bool AllowPrivate { get; set; }
        public string CPR { get; set; }
        public string CVR { get; set; }
    }
}

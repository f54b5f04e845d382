/*
 * Base flow configuration: which client flow to run, the requesting client and the result type
 * wanted; marked Signed.
 */
namespace TORDALOR.Core.Api.Frame
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class FlowConfig : FlowMessage
    {
        public ClientFlow ClientFlow { get; set; }
        public string RequesterClientID { get; set; }
        public FlowResultType ResultType { get; set; }
    }
}

/*
 * Holds one XmlDSigStatus; ValidateXmlDSigResponse carries it inside its body.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    public class XmlDSigInfo
    {
        public XmlDSigStatus Status { get; set; }
    }
}

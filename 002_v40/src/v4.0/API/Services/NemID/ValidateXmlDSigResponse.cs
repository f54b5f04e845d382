/*
 * Signed, unencrypted response body that wraps one XmlDSigInfo.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class ValidateXmlDSigResponse : Body
    {
        public XmlDSigInfo XmlDSigInfo { get; set; }
    }
}

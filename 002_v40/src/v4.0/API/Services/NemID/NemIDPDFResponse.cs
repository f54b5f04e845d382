/*
 * A signed, unencrypted response body with a bool flag and a message string.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class NemIDPDFResponse : Body
    {
        public bool ValidForSignature { get; set; }
        public string ErrorMessage { get; set; }
    }
}

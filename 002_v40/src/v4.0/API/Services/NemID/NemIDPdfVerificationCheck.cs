/*
 * A bool and a message string; not a Body and carrying no ProtectionPolicy.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    public class NemIDPdfVerificationCheck
    {
        public bool IsValid { get; set; }
        public string ErrorMsg { get; set; }
    }
}

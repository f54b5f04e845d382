/*
 * Contract for creating and verifying PAdES; VerifyPades uses the Ades-namespace request and
 * response types.
 */
using TORDALOR.Core.Api.Services.Document;


namespace TORDALOR.Core.Api.Services.NemID
{
    [Endpoint("AdvancedElectronicSignature")]
    public interface AdvancedElectronicSignatureWebService : Webservice
    {
        PadesResponse CreatePades(
            PadesRequest request);

        Ades.PadesVerificationResponse VerifyPades(Ades.PadesVerificationRequest request);

       
    }
}

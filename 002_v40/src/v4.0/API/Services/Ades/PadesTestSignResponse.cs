
/*
 * Signed reply reporting through IsAbleToSign whether signing is possible; false by default.
 */
namespace TORDALOR.Core.Api.Services.Ades
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class PadesTestSignResponse : Body
    {
        public bool IsAbleToSign { get; set; }

        public PadesTestSignResponse()
        {
        }
    }
}

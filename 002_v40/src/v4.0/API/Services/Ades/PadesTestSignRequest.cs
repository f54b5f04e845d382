/*
 * Empty Signed request; its reply is PadesTestSignResponse with IsAbleToSign.
 */
using TORDALOR.Core.Json;

namespace TORDALOR.Core.Api.Services.Ades
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class PadesTestSignRequest : Body
    {
        public PadesTestSignRequest()
        {
        }
    }
}

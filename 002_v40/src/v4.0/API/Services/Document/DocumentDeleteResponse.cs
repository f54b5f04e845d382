/*
 * Signed body with no fields of its own.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class DocumentDeleteResponse : Body
    {
    }
}

/*
 * Signed body whose only field is a Guid string.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class DocumentCreateResponse : Body
    {
        public string Guid { get; set; }
    }
}

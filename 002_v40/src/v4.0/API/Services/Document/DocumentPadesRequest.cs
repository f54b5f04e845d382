/*
 * Signed body naming a document by its Guid string.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class DocumentPadesRequest : Body
    {
        public string Guid { get; set; }
    }
}

/*
 * Plain data class, not a body, with a document's Guid, title, visual id and signed flag.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    public class DocumentSummary
    {
        public string Guid { get; set; }
        public string Title { get; set; }
        public string VisualId { get; set; }
        public bool IsSigned { get; set; }
    }
}

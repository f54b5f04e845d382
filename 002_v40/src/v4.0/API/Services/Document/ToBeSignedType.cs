/*
 * Formats of content to sign; PadesType offers only Text and Pdf.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    public enum ToBeSignedType
    {
        Pdf,
        Text,
        Xml,
        Html
    }
}

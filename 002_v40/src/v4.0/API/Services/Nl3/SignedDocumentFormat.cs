/*
 * Signed output formats; XAdES is zero, but Nl3FlowConfig defaults to PAdES.
 */
namespace TORDALOR.Core.Api.Services.Nl3
{
    public enum SignedDocumentFormat
    {
        XAdES,
        PAdES
    }
}

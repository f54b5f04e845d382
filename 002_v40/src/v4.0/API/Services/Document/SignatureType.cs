/*
 * Kinds of signature a Signature body can hold; NemId is zero.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    public enum SignatureType
    {
        NemId,
        NL3,
        MitID,
        MitIDErhverv
    }
}

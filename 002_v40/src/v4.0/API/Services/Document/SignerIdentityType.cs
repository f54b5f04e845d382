/*
 * Kinds of signer identity, from a generic identifier and CVR to NemID, NL3 and MitID ids and
 * names; SignerIdentifier is zero.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    public enum SignerIdentityType
    {
        SignerIdentifier,
        DanishCvr,
        NemIdPid,
        NemIdRid,
        Name,
        Titel,
        NemIDName,
        NL3UUID,
        NL3Name,
        MitIDUUID,
        MitIDName,
        MitIDErhvervUUID,
        MitIDErhvervName
    }
}

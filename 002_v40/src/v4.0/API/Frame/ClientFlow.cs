/*
 * Enumerates client flows, each with Danish display text in its Description; NemID is zero, so an
 * unset ClientFlow reads as NemID, not Invalid.
 */
using System.ComponentModel;

namespace TORDALOR.Core.Api.Frame
{
    public enum ClientFlow
    {
        [Description("Logon med NemID")] NemID = 0,
        [Description("Signering med NemID")] NemIDSignature = 1,
        [Description("Logon med NemID nøglefil")] NemIDKeyFile = 2,
        [Description("Signering med NemID nøglefil")] NemIDKeyFileSignature = 3,
        [Description("Signering med NL3")] NL3Signature = 4,
        [Description("MitID Godkendelse")] MitIDAccept = 5,
        [Description("Ugyldig")] Invalid = 6,
        [Description("LoadTest")] LoadTest = 7
    }
}

/*
 * NemID result for document flows; DocumentId is a Guid here but a string in the configs.
 */
using System;

namespace TORDALOR.Core.Api.Frame.NemID
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class NemIdDocumentFlowResult : NemIDFlowResult
    {
        public Guid DocumentId { get; set; }
    }
}

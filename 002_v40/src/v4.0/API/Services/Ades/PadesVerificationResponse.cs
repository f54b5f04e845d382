/*
 * Verification result for PAdES bytes: validity flag, error list, verification time as a string
 * and attachments.
 */
using System.Collections.Generic;

using TORDALOR.Core.Api.Services.Nl3;

namespace TORDALOR.Core.Api.Services.Ades
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class PadesVerificationResponse : Body
    {
        public string NemIDAttachmentsError { get; set; }

        /// <summary>
        /// No initializer, so this list is null unless the sender sets it.
        /// </summary>
        public IList<string> PadesVerificationErrors { get; set; }
        public bool Valid { get; set; }
        public string VerificationTime { get; set; }
        public PadesAttachments Attachments { get; set; }

        public PadesVerificationResponse()
        {

        }
    }

}

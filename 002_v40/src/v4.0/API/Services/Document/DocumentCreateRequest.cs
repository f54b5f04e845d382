/*
 * Encrypted and signed body describing a document to create: the content to sign, its title,
 * visual id, a name flag, and required signers in a list that starts empty.
 */
using System.Collections.Generic;

namespace TORDALOR.Core.Api.Services.Document
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class DocumentCreateRequest : Body
    {
        public ToBeSigned ToBeSignedDocument { get; set; }
        public IList<RequiredSigner> RequiredSigners { get; set; } = new List<RequiredSigner>();
        public string Title { get; set; }
        public string VisualId { get; set; }
        public bool UseNemIDNameForSigners { get; set; }
    }
}

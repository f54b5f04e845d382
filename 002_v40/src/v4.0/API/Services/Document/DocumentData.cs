/*
 * Extends DocumentSummary with a list of required signers and a list of identities that signed;
 * both start empty rather than null.
 */
using System.Collections.Generic;

namespace TORDALOR.Core.Api.Services.Document
{
    public class DocumentData : DocumentSummary
    {
        public IList<RequiredSigner> RequiredSigners { get; set; } = new List<RequiredSigner>();
        public IList<SignerIdentity> SignedBy { get; set; } = new List<SignerIdentity>();
    }
}

/*
 * Holds the identities of one required signer, in a list that starts empty.
 */
using System.Collections.Generic;

namespace TORDALOR.Core.Api.Services.Document
{
    public class RequiredSigner
    {
        public IList<SignerIdentity> Identities { get; set; } = new List<SignerIdentity>();
    }
}

/*
 * Encrypted and signed body listing document summaries, in a list that starts empty rather than
 * null.
 */
using System.Collections.Generic;

namespace TORDALOR.Core.Api.Services.Document
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class DocumentQueryResponse : Body
    {
        public IList<DocumentSummary> QueryResult { get; set; } = new List<DocumentSummary>();
    }
}

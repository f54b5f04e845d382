/*
 * Batches several QueryRequest bodies into one encrypted and signed body; the constructor stores
 * the caller's list reference, not a copy.
 */
using System.Collections.Generic;

namespace TORDALOR.Core.Api.Services.AttributeService
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class QueryRequests : Body
    {
        public IList<QueryRequest> Requests { get; set; }

        public QueryRequests(IList<QueryRequest> requests)
        {
            Requests = requests;
        }
    }
}

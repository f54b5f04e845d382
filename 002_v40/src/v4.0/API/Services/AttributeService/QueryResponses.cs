/*
 * Encrypted and signed body holding an overall service status plus a list of QueryResponse items.
 */
using System.Collections.Generic;

namespace TORDALOR.Core.Api.Services.AttributeService
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class QueryResponses : Body
    {
        public ServiceStatus Status { get; set; }
        public IList<QueryResponse> Responses { get; set; }
    }
}

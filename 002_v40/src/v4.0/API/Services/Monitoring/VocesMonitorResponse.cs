/*
 * A signed, unencrypted response body carrying a list of byte arrays.
 */
using System.Collections.Generic;

namespace TORDALOR.Core.Api.Services.Monitoring
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class VocesMonitorResponse : Body
    {
        public IList<byte[]> VocesExpiringSoon { get; set; }
    }
}

/*
 * Identity data from a MitID flow: MitIdUuid, BrokerSSN, Cvr and Rid strings.
 */
namespace TORDALOR.Core.Api.Frame.NetsBroker
{
    public class UserInfo
    {
        public string MitIdUuid { get; set; }
        public string BrokerSSN { get; set; }
        public string Cvr { get; set; }
        public string Rid { get; set; }
    }
}

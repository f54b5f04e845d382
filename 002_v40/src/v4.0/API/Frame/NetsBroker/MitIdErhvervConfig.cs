/*
 * Options for MitID business acceptance, holding just the AllowPrivate flag.
 */
namespace TORDALOR.Core.Api.Frame.NetsBroker
{
    public class MitIdErhvervConfig
    {
        public bool AllowPrivate { get; set; }
    }
}

/*
 * Service interface that provides the NL3 sign frame builder.
 */
namespace TORDALOR.Client.IoC
{
    using TORDALOR.Client.Frame.NL3;

    public interface NL3Service
    {
        NL3SignFrameBuilder GetSignBuilder();
    }
}

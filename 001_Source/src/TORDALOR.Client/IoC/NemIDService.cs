/*
 * Service interface providing NemID builders for login, signing, key-file and key-file signing
 * frames, plus the flow validator.
 */
namespace TORDALOR.Client.IoC
{
    using Frame.NemId;
    using Validation.NemID;

    public interface NemIDService
    {
        NemIDFrameBuilder GetLoginBuilder();
        NemIDSignFrameBuilder GetSignBuilder();
        NemIDFlowValidator GetFlowValidator();
        KeyFileFrameBuilder GetKeyFileBuilder();

        KeyFileSignFrameBuilder GetFileSignBuilder();
    }
}

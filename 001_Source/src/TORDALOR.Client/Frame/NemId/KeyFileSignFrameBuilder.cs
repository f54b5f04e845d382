/*
 * Configures a key-file signature frame for content given directly, as text or PDF bytes. Both
 * methods replace the one ToBeSigned value, so the last call wins.
 */
using TORDALOR.Core.Api.Frame.NemID;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Frame;


namespace TORDALOR.Client.Frame.NemId
{
    public class KeyFileSignFrameBuilder : KeyFileFrameBuilder
    {
        /// <summary>
        /// The cast holds because the constructor supplies a KeyFileSignFlowConfig.
        /// </summary>
        private KeyFileSignFlowConfig SignFlowConfig => (KeyFileSignFlowConfig)Config;

        public KeyFileSignFrameBuilder()
            : base(new KeyFileSignFlowConfig { ClientFlow = ClientFlow.NemIDKeyFileSignature })
        {
        }

        public KeyFileSignFrameBuilder SignText(string text)
        {
            SignFlowConfig.ToBeSigned = new ToBeSigned(text);
            return this;
        }

        public KeyFileSignFrameBuilder SignPdf(byte[] pdfBytes)
        {
            SignFlowConfig.ToBeSigned = new ToBeSigned(pdfBytes, ToBeSignedType.Pdf);
            return this;
        }



    }
}

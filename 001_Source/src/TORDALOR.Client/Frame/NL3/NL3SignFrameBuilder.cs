/*
 * Configures a frame that signs content supplied directly, in the NL3 signature flow. Each Sign
 * method replaces the single ToBeSigned value, so only the last one called before a script is
 * generated takes effect. The With methods set further options on the same config.
 */
using TORDALOR.Client.Setup;
using TORDALOR.Core.Api.Frame.Nl3;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services.Nl3;
using TORDALOR.Core.Api.Frame;

namespace TORDALOR.Client.Frame.NL3
{
    public class NL3SignFrameBuilder : FrameBuilder
    {
        /// <summary>
        /// The cast holds because the only constructor passes a Nl3SignFlowConfig.
        /// </summary>
        private Nl3SignFlowConfig SignFlowConfig => (Nl3SignFlowConfig)Config;

        public NL3SignFrameBuilder()
            : base(new Nl3SignFlowConfig { ClientFlow = ClientFlow.NL3Signature })
        {
        }

        public NL3SignFrameBuilder SignPdf(byte[] pdfBytes)
        {
            // The PDF type is given explicitly here, while the text, XML and HTML methods use
            // other ToBeSigned constructors.
            SignFlowConfig.ToBeSigned = new ToBeSigned(pdfBytes, ToBeSignedType.Pdf);
            return this;
        }

        public NL3SignFrameBuilder SignText(string text)
        {
            SignFlowConfig.ToBeSigned = new ToBeSigned(text);
            return this;
        }

        public NL3SignFrameBuilder SignXml(byte[] xmlBytes, byte[] xsltBytes)
        {
            // The XML and its stylesheet travel together in one ToBeSigned value.
            SignFlowConfig.ToBeSigned = new ToBeSigned(xmlBytes,xsltBytes);
            return this;
        }
        
        public NL3SignFrameBuilder SignHtml(byte[] htmlBytes)
        {
            SignFlowConfig.ToBeSigned = new ToBeSigned(htmlBytes);
            return this;
        }

        public NL3SignFrameBuilder WithTitle(string title)
        {
            // Overwrites any earlier title.
            SignFlowConfig.DocumentTitle = title;
            return this;
        }

        public NL3SignFrameBuilder WithSsnPersistenceLevel(SSNPersistenceLevel level)
        {
            SignFlowConfig.SsnPersistenceLevel = level;
            return this;
        }

        public NL3SignFrameBuilder WithSignedDocumentFormat(SignedDocumentFormat format)
        {
            SignFlowConfig.SignedDocumentFormat = format;
            return this;
        }

        public NL3SignFrameBuilder WithAcceptedCertificatePolicy(AcceptedCertificatePolicies acceptedCertificatePolicy)
        {
            SignFlowConfig.AcceptedCertificatePolicy = acceptedCertificatePolicy;
            return this;
        }
    }
}

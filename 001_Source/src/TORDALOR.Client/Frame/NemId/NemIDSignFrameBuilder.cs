/*
 * Extends the NemID frame builder for signing: SignPdf and SignText store the content on a
 * NemIDSignFlowConfig. EnablePocesToCvr is tightened so that a config is required, both CPR and
 * CVR must be set, and AllowPrivate must be off.
 */
using TORDALOR.Core.Api.Frame.NemID;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Client.Frame.NemId
{
    public partial class NemIDSignFrameBuilder : NemIDFrameBuilder
    {
        private NemIDSignFlowConfig SignFlowConfig
        {
            // Casts on every access, so setting the content throws unless the base config is a
            // NemIDSignFlowConfig.
            get { return (NemIDSignFlowConfig) Config; }
        }

        public NemIDSignFrameBuilder SignPdf(byte[] pdfBytes)
        {
            SignFlowConfig.ToBeSigned = new ToBeSigned(pdfBytes, ToBeSignedType.Pdf);
            return this;
        }

        public NemIDSignFrameBuilder SignText(string text)
        {
            SignFlowConfig.ToBeSigned = new ToBeSigned(text);
            return this;
        }

        public override NemIDFrameBuilder EnablePocesToCvr(PocesToCvrConfig config)
        {
            // With config?.CPR, a null config fails here with the CPR message. The checks run in
            // the order CPR, CVR, AllowPrivate, and the first failure decides the message.
            if (string.IsNullOrEmpty(config?.CPR))
            {
                throw new System.ArgumentException("CPR is missing");
            }
            if (string.IsNullOrEmpty(config.CVR))
            {
                throw new System.ArgumentException("Cvr is missing");
            }
            if (config.AllowPrivate)
            {
                throw new System.ArgumentException("AllowPrivate not allowed when signing");
            }
            SignFlowConfig.PocesToCvrConfig = config;
            return this;
        }
    }
}

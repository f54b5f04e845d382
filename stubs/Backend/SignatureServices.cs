// Part of the plain stand-in for the TORDALOR backend (not the real service): certificate and XmlDSig checks, and its
// plain PAdES (see PlainPades) made from and checked against the attached XmlDSigs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Core.Api.Services.Ades;
using TORDALOR.Core.Api.Services.NemID;

namespace TORDALOR.Stubs.Backend
{
    public class SignatureServices : CertificateWebservice, AdvancedElectronicSignatureWebService, NemIDPdfService
    {
        public ValidateCertificateResponse ValidateCertificate(ValidateCertificateRequest request)
        {
            var certificate = new X509Certificate2(request.Certificate);
            var status = certificate.NotAfter < DateTime.Now ? CertificateStatus.Expired : CertificateStatus.Valid;
            return new ValidateCertificateResponse { CertificateInfo = new CertificateInfo { Status = status } };
        }

        public ValidateXmlDSigResponse ValidateXmlDSig(ValidateXmlDSigRequest request)
        {
            return new ValidateXmlDSigResponse { XmlDSigInfo = new XmlDSigInfo { Status = XmlSignatures.Check(request.XmlDSig) } };
        }

        public PadesResponse CreatePades(PadesRequest request)
        {
            return new PadesResponse { Pades = PlainPades.Create(new[] { request.NemIDXmlDSig }) };
        }

        public PadesVerificationResponse VerifyPades(PadesVerificationRequest request)
        {
            var attachments = PlainPades.Attachments(request.Pades);
            var errors = new List<string>();
            if (attachments == null)
            {
                errors.Add("Not a PDF");
            }
            else if (attachments.Count == 0)
            {
                errors.Add("No XmlDSig is attached");
            }
            else
            {
                errors.AddRange(attachments.Select((xmlDSig, index) => new { index, status = XmlSignatures.Check(xmlDSig) })
                    .Where(checkedOne => checkedOne.status != XmlDSigStatus.Valid)
                    .Select(checkedOne => "XmlDSig " + (checkedOne.index + 1) + " is " + checkedOne.status));
            }
            return new PadesVerificationResponse
            {
                Valid = errors.Count == 0,
                PadesVerificationErrors = errors,
                NemIDAttachmentsError = errors.Count == 0 ? null : string.Join("; ", errors),
                Attachments = new PadesAttachments { NemIDXmlDSigs = attachments ?? new List<byte[]>() },
                VerificationTime = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture)
            };
        }

        public NemIDPDFResponse VerifyPdf(NemIDPDFRequest request)
        {
            var verification = VerifyPades(new PadesVerificationRequest { Pades = request.PdfBytes });
            return new NemIDPDFResponse { ValidForSignature = verification.Valid, ErrorMessage = verification.NemIDAttachmentsError };
        }
    }
}

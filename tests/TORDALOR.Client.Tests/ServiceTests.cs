using System;
using System.Linq;
using System.Text;
using TORDALOR.Client.Api.Extensions;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Client.LocalBackendServices;
using TORDALOR.Client.Services;
using TORDALOR.Core.Api.Frame.NemID;
using TORDALOR.Core.Api.Services.ActiveDirectory;
using TORDALOR.Core.Api.Services.AttributeService;
using TORDALOR.Core.Api.Services.Monitoring;
using TORDALOR.Core.Api.Services.NemID;
using TORDALOR.Stubs.Backend;
using Xunit;

namespace TORDALOR.Client.Tests
{
    /// <summary>
    /// The collection shares one StandIn fixture across these tests, and some of them change its
    /// data, so each change has to be undone before the test ends.
    /// </summary>
    [Collection("StandIn")]
    public class ServiceTests
    {
        private readonly StandIn standIn;

        public ServiceTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        private byte[] SignedByStandIn(string text)
        {
            return XmlSignatures.Sign(standIn.Host.Data.Certificate, "Text", Encoding.UTF8.GetBytes(text), new System.Collections.Generic.Dictionary<string, string>());
        }

        [Fact]
        public void PidCprMatchServiceMatchesAndLooksUp()
        {
            var service = new PidCprMatchService();
            // The hyphenated CPR form is expected to match the same person as the plain ten-digit
            // AnnaCpr.
            Assert.True(service.MatchPidAndCpr(StandIn.AnnaPid, "010170-1234"));
            Assert.False(service.MatchPidAndCpr(StandIn.AnnaPid, StandIn.BoCpr));
            Assert.True(service.MatchPidAndCprResponse(StandIn.BoPid, StandIn.BoCpr).Match);
            Assert.Equal(StandIn.BoCpr, service.LookupCpr(StandIn.BoPid));
            Assert.True(new AuthenticationInfo { Pid = StandIn.AnnaPid }.PidCprMatch(StandIn.AnnaCpr));
        }

        [Fact]
        public void CprPidAndCvrLookups()
        {
            Assert.Equal(StandIn.AnnaPid, new CprPidService().PidFromCpr(StandIn.AnnaCpr));
            var cvrInfo = new CvrInfoService().LookupCvrInfo(StandIn.BoCpr);
            Assert.Equal("12345678", cvrInfo.Cvr);
            Assert.Equal("Jensen ApS", cvrInfo.Company);
        }

        [Fact]
        public void AttributeServiceGetsVerifiesAndPublishes()
        {
            var service = new AttributeService();
            var single = service.GetAttribute("PID:" + StandIn.AnnaPid, 2);
            Assert.Equal(ServiceStatus.StatusOk, single.Status);
            Assert.Equal("Nurse", single.AttributeValue);
            Assert.Equal(ServiceStatus.UnknownUser, service.GetAttribute("PID:9208-2002-2-000000000000", 1).Status);

            var many = service.GetAttributes("PID:" + StandIn.AnnaPid, new[] { 1, 3 });
            // One unknown attribute makes the overall status UnknownAttribute, but the known
            // attribute is still answered in its own slot.
            Assert.Equal(ServiceStatus.UnknownAttribute, many.Status);
            Assert.Equal("anna@example.dk", many.Responses[0].AttributeValue);
            Assert.Equal(ServiceStatus.UnknownAttribute, many.Responses[1].Status);

            // Subjects can also be given by CPR with the "CPR:DK-" prefix. The value must match
            // exactly to be verified.
            Assert.Equal(ServiceStatus.StatusOk, service.VerifyAttribute("CPR:DK-" + StandIn.BoCpr, 1, "post@jensen.example.dk").Status);
            Assert.Equal(ServiceStatus.ValueNotVerified, service.VerifyAttribute("CPR:DK-" + StandIn.BoCpr, 1, "other@example.dk").Status);

            Assert.Equal(ServiceStatus.StatusOk, service.PublishAttribute(1, "87654321").Status);
            Assert.Equal(ServiceStatus.StatusOk, service.EndPublishAttribute(1, "87654321").Status);
            // Ending the same publication a second time is expected to fail.
            Assert.Equal(ServiceStatus.StatusError, service.EndPublishAttribute(1, "87654321").Status);
        }

        [Fact]
        public void CertificateServiceValidatesCertificatesAndXmlDSigs()
        {
            var service = new CertificateService();
            Assert.Equal(CertificateStatus.Valid, service.ValidateCertificate(standIn.Configuration.ClientConfiguration.Pkcs12).Status);

            var xmlDSig = SignedByStandIn("I agree");
            Assert.Equal(XmlDSigStatus.Valid, service.ValidateXmlDSig(xmlDSig).Status);
            // The signed text is embedded in base64, so swapping its base64 form changes the
            // signed content while the signature stays as it was.
            var changed = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(xmlDSig)
                .Replace(Convert.ToBase64String(Encoding.UTF8.GetBytes("I agree")), Convert.ToBase64String(Encoding.UTF8.GetBytes("I refuse"))));
            Assert.Equal(XmlDSigStatus.Invalid, service.ValidateXmlDSig(changed).Status);
            // Unparsable XML gets its own status, distinct from a signature that does not verify.
            Assert.Equal(XmlDSigStatus.InvalidXml, service.ValidateXmlDSig(Encoding.UTF8.GetBytes("<Signature")).Status);
        }

        [Fact]
        public void PadesIsCreatedFromAnXmlDSigAndVerified()
        {
            var xmlDSig = SignedByStandIn("I agree");
            var service = new AdvancedElectronicSignaturesService();
            var pades = service.CreatePades(Encoding.UTF8.GetString(xmlDSig)).Pades;

            var verification = service.VerifyPades(pades);
            Assert.True(verification.Valid);
            // The PAdES carries the original XMLDSig bytes unchanged as its only attachment.
            Assert.Equal(xmlDSig, verification.Attachments.NemIDXmlDSigs.Single());
            Assert.True(new NemIDPDFService().VerifyPdf(pades).IsValid);

            var notPdf = service.VerifyPades(Encoding.UTF8.GetBytes("plain text"));
            Assert.False(notPdf.Valid);
            Assert.Contains("Not a PDF", notPdf.PadesVerificationErrors);
            Assert.Equal("Not a PDF", new NemIDPDFService().VerifyPdf(Encoding.UTF8.GetBytes("plain text")).ErrorMsg);
        }

        [Fact]
        public void MonitoringListsVocesCloseToExpiryAndPingAnswers()
        {
            // With the default 30-day window, the client certificate is not close to expiry.
            Assert.Empty(new MonitoringService().GetExpiringVoces());
            // A 30-year window puts the certificate inside it. The finally block restores 30
            // because the fixture is shared with later tests.
            standIn.Host.Data.VocesExpiryDays = 365 * 30;
            try
            {
                var expiring = new MonitoringService().GetExpiringVoces();
                Assert.Equal(standIn.Configuration.ClientConfiguration.Pkcs12.Thumbprint, expiring.Single().Thumbprint);
            }
            finally
            {
                standIn.Host.Data.VocesExpiryDays = 30;
            }
            Assert.NotNull(PingAliveWebserviceStub.Default(ServiceContainer.ConfigurationService).PingAlive(new PingAliveRequest()));
        }

        [Fact]
        public void AdUserServiceValidatesCredentialsAndGetsUserInfo()
        {
            var service = new AdUserService();
            var ok = service.ValidateCredentials("anna", "Summer2026!", true);
            Assert.Equal(AdValidationStatus.OkCredentialsValidated, ok.ValidationStatus);
            Assert.Contains(ok.Attributes, attribute => attribute.Name == "mail" && attribute.Value == "anna@example.dk");

            var wrong = service.ValidateCredentials("anna", "winter");
            Assert.Equal(AdValidationStatus.InvalidCredentials, wrong.ValidationStatus);
            // Failed validation returns only the account name, not the user's other attributes.
            Assert.Equal("sAMAccountName", wrong.Attributes.Single().Name);
            Assert.Equal(AdValidationStatus.NotExists, service.ValidateCredentials("nobody", "x").ValidationStatus);

            Assert.Contains("Anna Hansen", service.GetUserInfo("anna").AttributesAsJson);
            Assert.Equal(AdValidationStatus.NotExists, service.GetUserInfo("nobody").ValidationStatus);
        }
    }
}

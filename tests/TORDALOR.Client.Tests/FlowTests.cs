/*
 * Runs each frame flow end to end against the shared StandIn backend. A builder yields a frame URL
 * and a script, Browser.Answer plays the person at the frame, and the matching validator turns the
 * answer into a flow result whose fields are checked. The document flows first create a document
 * through DocumentFor, then use AssertSignedDocument to confirm it is listed as signed and that
 * its PAdES verifies. The constructor runs before every test and clears HttpContext.Current, so a
 * context left by an earlier test is not seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using TORDALOR.Client.Document;
using TORDALOR.Client.Frame;
using TORDALOR.Client.Frame.NL3;
using TORDALOR.Client.Frame.NemId;
using TORDALOR.Client.Frame.NetsBroker;
using TORDALOR.Client.NemID;
using TORDALOR.Client.Services;
using TORDALOR.Client.Validation.NL3;
using TORDALOR.Client.Validation.NemID;
using TORDALOR.Client.Validation.NetsBroker;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Frame.NemID;
using TORDALOR.Core.Api.Frame.NetsBroker;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services.NemID;
using Xunit;

namespace TORDALOR.Client.Tests
{
    [Collection("StandIn")]
    public class FlowTests
    {
        private readonly StandIn standIn;

        public FlowTests(StandIn standIn)
        {
            this.standIn = standIn;
            HttpContext.Current = null;
        }

        /// <summary>
        /// Creates a text document whose only required signer is the given identity and returns its
        /// id, so one signing by that identity is enough for AssertSignedDocument to pass.
        /// </summary>
        private static Guid DocumentFor(SignerIdentity signer)
        {
            var required = new RequiredSigner();
            required.Identities.Add(signer);
            return new DocumentApiClient().CreateDocumentWithText(Encoding.UTF8.GetBytes("Terms")).WithRequiredSigner(required).DocumentTitle("Terms").Invoke();
        }

        /// <summary>
        /// DocumentTests shows that creating a PAdES throws while a required signer is missing, so
        /// this fails if the flow did not record the signature.
        /// </summary>
        private static void AssertSignedDocument(Guid documentId)
        {
            var client = new DocumentApiClient();
            Assert.Contains(client.GetSigned(), summary => summary.Guid == documentId.ToString());
            Assert.True(new AdvancedElectronicSignaturesService().VerifyPades(client.CreatePdfAdvancedElectronicSignature(documentId)).Valid);
        }

        [Fact]
        public void NemIDLoginRunsFromBuilderToValidatedResult()
        {
            var builder = new NemIDFrameBuilder().StandardMode().Language(Language.En).RequireCpr()
                .SignProperties(new Dictionary<string, string> { { "ref", "42" } });
            var backend = standIn.Configuration.ClientConfiguration.BackendUrl;
            Assert.StartsWith(backend + "Initialize.aspx?scriptId=", builder.FrameUrl);
            var script = builder.GetScript("/result");
            // The script accepts messages only from the backend origin, which is BackendUrl
            // without its trailing slash, and posts the result as a form field named result to the
            // action path given to GetScript.
            Assert.Contains("event.origin != '" + backend.TrimEnd('/') + "'", script);
            Assert.Contains("i.setAttribute('name', \"result\");", script);
            Assert.Contains("f.setAttribute('action', \"/result\");", script);
            // The callback variant hands the message content to the named JavaScript function
            // instead of posting a form.
            Assert.Contains("onResult(message.content);", builder.GetScriptForJsCallback("onResult"));

            // The answer is checked against the builder's TransactionIdentifier, and the same
            // identifier comes back on the result.
            var result = new NemIDFlowValidator().Validate(Browser.Answer(builder, StandIn.AnnaPid), builder.TransactionIdentifier);
            Assert.Equal(StandIn.AnnaPid, result.AuthenticationInfo.Pid);
            Assert.Equal(StandIn.AnnaCpr, result.AuthenticationInfo.Cpr);
            Assert.Equal("Anna Hansen", result.AuthenticationInfo.CommonName);
            // A plain NemIDFrameBuilder login is expected to report Otp, whereas the key-file
            // builders below report KeyFile.
            Assert.Equal(LogonType.Otp, result.AuthenticationInfo.LogonType);
            Assert.Equal(builder.TransactionIdentifier, result.TransactionIdentifier);
        }

        [Fact]
        public void ValidateFromCtxSetsTheRememberUserIdCookieThatTheNextBuilderCarries()
        {
            var builder = new NemIDFrameBuilder();
            Browser.PostToHost(Browser.Answer(builder, StandIn.BoPid));
            // ValidateFromCtx reads the result that PostToHost put into HttpContext.Current and
            // sets the remember-user-id token on the response as an HttpOnly cookie.
            var result = new NemIDFlowValidator().ValidateFromCtx(builder.TransactionIdentifier);
            // This builder did not call RequireCpr, so no CPR comes back.
            Assert.Null(result.AuthenticationInfo.Cpr);
            var cookie = HttpContext.Current.Response.Cookies[Constants.RememberUserIdCookieName];
            Assert.Equal(result.AuthenticationInfo.RememberUserIdToken, cookie.Value);
            Assert.True(cookie.HttpOnly);

            // The next request carries the cookie: the frame knows the user without being told
            Browser.PostToHost("", new HttpCookie(Constants.RememberUserIdCookieName, cookie.Value));
            // The builder is created after PostToHost, so the cookie is already in
            // HttpContext.Current when it is made. Answer then sends a null user and still gets
            // BoPid.
            var next = new NemIDFrameBuilder();
            Assert.Equal(StandIn.BoPid, new NemIDFlowValidator().Validate(Browser.Answer(next, null), next.TransactionIdentifier).AuthenticationInfo.Pid);
        }

        [Fact]
        public void AuthTokenResultIsFetchedFromTheBackend()
        {
            // With FlowResultType.AuthToken the frame answers with a three-part dot-separated
            // token. Validate is given no challenge, yet the result still carries the builder's
            // TransactionIdentifier.
            var builder = new NemIDFrameBuilder { FlowResultType = FlowResultType.AuthToken };
            var token = Browser.Answer(builder, StandIn.AnnaPid);
            Assert.Equal(3, token.Split('.').Length);
            var result = new NemIDFlowValidator().Validate(token);
            Assert.Equal(StandIn.AnnaPid, result.AuthenticationInfo.Pid);
            Assert.Equal(builder.TransactionIdentifier, result.TransactionIdentifier);
        }

        [Fact]
        public void NemIDSignsTextAndPdf()
        {
            var text = new NemIDSignFrameBuilder().SignText("I agree");
            text.SignProperties(new Dictionary<string, string> { { "case", "7" } });
            var signedText = new NemIDFlowValidator().Validate(Browser.Answer(text, StandIn.AnnaPid), text.TransactionIdentifier).AuthenticationInfo;
            // The signed text appears base64-encoded inside SignedXml, and each sign property
            // given to the builder comes back by name.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("I agree")), signedText.SignedXml);
            Assert.Equal("7", signedText.SignProperties.Single(property => property.Name == "case").Value);
            // The same XML, as UTF-8 bytes, must also pass CertificateService.ValidateXmlDSig.
            Assert.Equal(XmlDSigStatus.Valid, new CertificateService().ValidateXmlDSig(Encoding.UTF8.GetBytes(signedText.SignedXml)).Status);

            var pdf = new NemIDSignFrameBuilder().SignPdf(Encoding.UTF8.GetBytes("%PDF-1.4"));
            pdf.EnablePocesToCvr(new PocesToCvrConfig { CPR = StandIn.BoCpr, CVR = "12345678" });
            var signedPdf = new NemIDFlowValidator().Validate(Browser.Answer(pdf, StandIn.BoPid), pdf.TransactionIdentifier).AuthenticationInfo;
            // The PDF's type is recorded in the signed XML as a Type attribute with the value Pdf.
            Assert.Contains("Type=\"Pdf\"", signedPdf.SignedXml);
        }

        [Fact]
        public void SigningRefusesPocesToCvrWithoutCprOrCvrOrWithAllowPrivate()
        {
            var builder = new NemIDSignFrameBuilder();
            // EnablePocesToCvr checks its config at once: CVR without CPR, CPR without CVR, and
            // both set together with AllowPrivate each throw ArgumentException.
            Assert.Throws<ArgumentException>(() => builder.EnablePocesToCvr(new PocesToCvrConfig { CVR = "12345678" }));
            Assert.Throws<ArgumentException>(() => builder.EnablePocesToCvr(new PocesToCvrConfig { CPR = StandIn.BoCpr }));
            Assert.Throws<ArgumentException>(() => builder.EnablePocesToCvr(new PocesToCvrConfig { CPR = StandIn.BoCpr, CVR = "12345678", AllowPrivate = true }));
        }

        [Fact]
        public void KeyFileLogsInSignsAndSignsDocuments()
        {
            var login = new KeyFileFrameBuilder();
            Assert.Equal(LogonType.KeyFile, new NemIDFlowValidator().Validate(Browser.Answer(login, StandIn.AnnaPid), login.TransactionIdentifier).AuthenticationInfo.LogonType);

            var sign = new KeyFileSignFrameBuilder().SignText("I agree");
            Assert.NotNull(new NemIDFlowValidator().Validate(Browser.Answer(sign, StandIn.AnnaPid), sign.TransactionIdentifier).AuthenticationInfo.SignedXml);

            var documentId = DocumentFor(SignerIdentity.NemIdPid(StandIn.AnnaPid));
            var document = new KeyFileDocumentFrameBuilder(documentId);
            // The generic Validate is needed to read DocumentId, which must equal the id of the
            // document just created.
            var result = new NemIDFlowValidator().Validate<NemIdDocumentFlowResult>(Browser.Answer(document, StandIn.AnnaPid), document.TransactionIdentifier);
            Assert.Equal(documentId, result.DocumentId);
            AssertSignedDocument(documentId);
        }

        [Fact]
        public void NemIDDocumentFlowSignsTheDocument()
        {
            var documentId = DocumentFor(SignerIdentity.NemIdPid(StandIn.AnnaPid));
            // SignerPid must name the document's required signer; FlowRuleTests shows that another
            // PID is refused.
            var builder = new NemIDDocumentFrameBuilder(documentId).SignerPid(StandIn.AnnaPid);
            var result = new NemIDFlowValidator().Validate<NemIdDocumentFlowResult>(Browser.Answer(builder, StandIn.AnnaPid), builder.TransactionIdentifier);
            Assert.Equal(documentId, result.DocumentId);
            AssertSignedDocument(documentId);
        }

        [Fact]
        public void NL3SignsTextAndDocuments()
        {
            var sign = new NL3SignFrameBuilder().SignText("I agree").WithTitle("Agreement");
            // NL3 validation takes no challenge. The result carries the signer's UUID, name and
            // CVR, and the WithTitle title comes back as DocumentName.
            var result = new NL3FlowValidator().Validate(Browser.Answer(sign, StandIn.BoPid));
            Assert.Equal(StandIn.BoUuid, result.Nl3Uuid);
            Assert.Equal("Bo Jensen", result.Nl3Name);
            Assert.Equal("12345678", result.Cvr);
            Assert.Equal("Agreement", result.DocumentName);

            // For NL3 the required signer is identified by UUID, while Browser.Answer still sends
            // the PID.
            var documentId = DocumentFor(SignerIdentity.NL3UUID(StandIn.BoUuid));
            var document = new NL3DocumentFrameBuilder(documentId).SignerUuid(StandIn.BoUuid);
            Assert.Equal(documentId, new NL3FlowValidator().Validate(Browser.Answer(document, StandIn.BoPid)).DocumentId);
            AssertSignedDocument(documentId);
        }

        [Fact]
        public void MitIDAndMitIDErhvervAcceptDocuments()
        {
            var documentId = DocumentFor(SignerIdentity.MitIDUUID(StandIn.BoUuid));
            var mitId = new MitIDAcceptDocumentFrameBuilder(documentId).SignerUuid(StandIn.BoUuid);
            // Plain MitID returns no CVR; the Erhverv variant below, given a new
            // MitIdErhvervConfig, returns one.
            var result = new MitIDAcceptFlowValidator().Validate(Browser.Answer(mitId, StandIn.BoPid));
            Assert.Equal(StandIn.BoUuid, result.UserInfo.MitIdUuid);
            Assert.Null(result.UserInfo.Cvr);
            Assert.Equal(documentId, result.DocumentId);
            AssertSignedDocument(documentId);

            var erhvervId = DocumentFor(SignerIdentity.MitIDErhvervUUID(StandIn.BoUuid));
            var erhverv = new MitIDErhvervAcceptDocumentFrameBuilder(erhvervId).SignerUuid(StandIn.BoUuid).WithConfiguration(new MitIdErhvervConfig());
            var erhvervResult = new MitIDAcceptFlowValidator().Validate(Browser.Answer(erhverv, StandIn.BoPid));
            Assert.Equal("12345678", erhvervResult.UserInfo.Cvr);
            AssertSignedDocument(erhvervId);
        }
    }
}

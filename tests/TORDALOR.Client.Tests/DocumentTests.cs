/*
 * Drives DocumentApiClient through one document lifecycle against the shared StandIn backend. It
 * creates a PDF document with one required signer holding two identities, plus a text document,
 * then reads both back by id, by summary and through DocumentStatusClient. It then lists them by
 * state and by signer identity, and deletes the text document. The Collection attribute puts the
 * class in the StandIn xUnit collection, so its tests do not run in parallel with the other
 * classes there.
 */
using System;
using System.Linq;
using System.Text;
using TORDALOR.Client.Api.Exceptions;
using TORDALOR.Client.Document;
using TORDALOR.Core.Api.Services.Document;
using Xunit;

namespace TORDALOR.Client.Tests
{
    [Collection("StandIn")]
    public class DocumentTests
    {
        [Fact]
        public void DocumentApiClientCreatesQueriesAndDeletes()
        {
            var client = new DocumentApiClient();
            var signer = new RequiredSigner();
            signer.Identities.Add(SignerIdentity.NemIdPid(StandIn.AnnaPid));
            signer.Identities.Add(SignerIdentity.SignerIdentifier("employee-7"));

            var pdfId = client.CreateDocumentWithPdf(Encoding.UTF8.GetBytes("%PDF-1.4 contract"))
                .WithRequiredSigner(signer)
                .DocumentTitle("Contract")
                .VisualIdentifier("C-1")
                .UseNemIDNameForSigners()
                .Invoke();
            var textId = client.CreateDocumentWithText(Encoding.UTF8.GetBytes("Terms")).DocumentTitle("Terms").Invoke();

            var data = client.GetDocument(pdfId);
            Assert.Equal("Contract", data.Title);
            Assert.Equal("C-1", data.VisualId);
            Assert.False(data.IsSigned);
            Assert.Equal(StandIn.AnnaPid, data.RequiredSigners.Single().Identities[0].Value);
            Assert.Equal("Terms", client.GetSummary(textId).Title);
            Assert.Equal("Contract", new DocumentStatusClient().DocumentID(pdfId).Status().Title);

            Assert.Contains(client.GetAll(), summary => summary.Guid == textId.ToString());
            Assert.Contains(client.GetPending(), summary => summary.Guid == pdfId.ToString());
            Assert.DoesNotContain(client.GetSigned(), summary => summary.Guid == pdfId.ToString());
            // The signer identifier matches only the PDF document's required signer, so the text
            // document, which has none, must be absent. The PDF stays in the result because it is
            // still unsigned.
            var byIdentity = client.GetDocumentsByIdentity(SignerIdentity.SignerIdentifier("employee-7")).ExcludeIfSignedByIdentity().Invoke();
            Assert.Equal(pdfId.ToString(), byIdentity.Single(summary => summary.Guid == pdfId.ToString()).Guid);
            Assert.DoesNotContain(byIdentity, summary => summary.Guid == textId.ToString());

            // No PAdES before every required signer has signed
            Assert.Throws<BackendException>(() => client.CreatePdfAdvancedElectronicSignature(pdfId));

            // After Delete the document drops out of GetAll, and fetching it by id is expected to
            // fail with a BackendException rather than return null.
            client.Delete(textId);
            Assert.DoesNotContain(client.GetAll(), summary => summary.Guid == textId.ToString());
            Assert.Throws<BackendException>(() => client.GetDocument(textId));
        }
    }
}

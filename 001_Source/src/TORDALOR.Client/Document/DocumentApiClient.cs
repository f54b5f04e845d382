/*
 * Exposes document operations on the document web service: fetching one document or its summary,
 * listing all, pending or signed documents, looking documents up by signer identity, deleting, and
 * getting a PDF advanced electronic signature. The configuration service is taken from
 * ServiceContainer when the client is constructed, and every call builds a fresh
 * DocumentWebserviceStub from it. Creation and identity queries return builders that carry the
 * same configuration service and send their request only when Invoke is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Client.Document
{
    public class DocumentApiClient
    {
        readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        public DocumentApiClient()
        {
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        public DocumentData GetDocument(Guid docGuid)
        {
            // Guids are sent as text in the default ToString form, which is 32 hex digits in
            // 8-4-4-4-12 groups separated by hyphens.
            return DocumentWebserviceStub.Default(tordalorClientConfigurationService).GetDocument(new DocumentRequest { Guid = docGuid.ToString() }).DocumentData;
        }

        public DocumentSummary GetSummary(Guid docGuid)
        {
            // First() returns the first summary and throws InvalidOperationException when the
            // query result is empty.
            return DocumentWebserviceStub.Default(tordalorClientConfigurationService).GetDocumentSummary(new DocumentSummaryRequest { Guid = docGuid.ToString() }).QueryResult.First();
        }

        public DocumentCreateBuilder CreateDocumentWithPdf(byte[] pdfBytes)
        {
            // Only the content is set here. Title, signers and the other fields are added on the
            // returned builder before its Invoke is called.
            return new DocumentCreateBuilder(tordalorClientConfigurationService).ToBeSigned(new ToBeSigned(pdfBytes, ToBeSignedType.Pdf));
        }

        public DocumentCreateBuilder CreateDocumentWithText(byte[] textBytesUtf8)
        {
            // The bytes are wrapped unchanged with the type Text.
            return new DocumentCreateBuilder(tordalorClientConfigurationService).ToBeSigned(new ToBeSigned(textBytesUtf8, ToBeSignedType.Text));
        }
        public IList<DocumentSummary> GetAll()
        {
            return DocumentWebserviceStub.Default(tordalorClientConfigurationService).GetAll(new DocumentAllRequest()).QueryResult;
        }

        public IList<DocumentSummary> GetPending()
        {
            return DocumentWebserviceStub.Default(tordalorClientConfigurationService).GetPending(new DocumentPendingRequest()).QueryResult;
        }
        public IList<DocumentSummary> GetSigned()
        {
            return DocumentWebserviceStub.Default(tordalorClientConfigurationService).GetSigned(new DocumentSignedRequest()).QueryResult;
        }

        public IdentityQueryBuilder GetDocumentsByIdentity(SignerIdentity identity)
        {
            return new IdentityQueryBuilder(tordalorClientConfigurationService).Identity(identity);
        }

        public void Delete(Guid guid)
        {
            // The service response is discarded, so nothing here reports whether the delete
            // succeeded.
            DocumentWebserviceStub.Default(tordalorClientConfigurationService).Delete(new DocumentRequest { Guid = guid.ToString() });
        }

        public byte[] CreatePdfAdvancedElectronicSignature(Guid guid)
        {
            // Returns only the Pades bytes from the response.
            return DocumentWebserviceStub.Default(tordalorClientConfigurationService).CreatePdfAdvancedElectronicSignature(new DocumentPadesRequest { Guid = guid.ToString() }).Pades;
        }
    }
}

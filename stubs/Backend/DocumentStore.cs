// Part of the plain stand-in for the TORDALOR backend (not the real service): documents kept in memory, signed through
// its frame (RecordSignature), with its plain PAdES of a signed document.
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Stubs.Backend
{
    public class DocumentStore : DocumentWebservice
    {
        private readonly List<StoredDocument> documents = new List<StoredDocument>();

        public DocumentCreateResponse Create(DocumentCreateRequest request)
        {
            var document = new StoredDocument { Guid = Guid.NewGuid().ToString(), Request = request };
            lock (documents)
            {
                documents.Add(document);
            }
            return new DocumentCreateResponse { Guid = document.Guid };
        }

        public DocumentDataResponse GetDocument(DocumentRequest request)
        {
            return new DocumentDataResponse { DocumentData = Find(request.Guid).Data() };
        }

        public DocumentQueryResponse GetDocumentSummary(DocumentSummaryRequest request)
        {
            return Query(new[] { Find(request.Guid) });
        }

        public DocumentQueryResponse GetByIdentity(IdentityQueryRequest request)
        {
            return Query(All().Where(document =>
            {
                var signers = document.Request.RequiredSigners
                    .Where(signer => signer.Identities.Any(identity => StoredDocument.Same(identity, request.Identity))).ToList();
                return signers.Count > 0 && !(request.ExcludeAlreadySigned && signers.Any(document.HasSigned));
            }));
        }

        public DocumentQueryResponse GetAll(DocumentAllRequest request)
        {
            return Query(All());
        }

        public DocumentQueryResponse GetPending(DocumentPendingRequest request)
        {
            return Query(All().Where(document => !document.IsSigned));
        }

        public DocumentQueryResponse GetSigned(DocumentSignedRequest request)
        {
            return Query(All().Where(document => document.IsSigned));
        }

        public DocumentDeleteResponse Delete(DocumentRequest request)
        {
            var document = Find(request.Guid);
            lock (documents)
            {
                documents.Remove(document);
            }
            return new DocumentDeleteResponse();
        }

        public DocumentPadesResponse CreatePdfAdvancedElectronicSignature(DocumentPadesRequest request)
        {
            var document = Find(request.Guid);
            if (!document.IsSigned)
            {
                throw new RefusedException(409, "Document " + request.Guid + " is not signed by every required signer");
            }
            return new DocumentPadesResponse { Pades = PlainPades.Create(document.Signatures) };
        }

        /// <summary>
        /// Records a signature of the document by a signer known by those identities
        /// </summary>
        public void RecordSignature(string documentId, IEnumerable<SignerIdentity> signerIdentities, byte[] xmlDSig)
        {
            var document = Find(documentId);
            lock (documents)
            {
                document.SignedBy.AddRange(signerIdentities);
                document.Signatures.Add(xmlDSig);
            }
        }

        public StoredDocument Find(string guid)
        {
            var document = All().FirstOrDefault(stored => stored.Guid == guid);
            if (document == null)
            {
                throw new RefusedException(404, "Unknown document " + guid);
            }
            return document;
        }

        private List<StoredDocument> All()
        {
            lock (documents)
            {
                return documents.ToList();
            }
        }

        private static DocumentQueryResponse Query(IEnumerable<StoredDocument> found)
        {
            return new DocumentQueryResponse { QueryResult = found.Select(document => document.Summary()).ToList() };
        }
    }
}

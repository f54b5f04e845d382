/*
 * Collects the fields of one DocumentCreateRequest through chained calls and sends it with Invoke,
 * which returns the new document's Guid. The setters overwrite their field, so the last call wins,
 * except WithRequiredSigner, which appends to the list. Only DocumentApiClient can create the
 * builder, through its internal constructor.
 */
using System;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Client.Document
{
    public class DocumentCreateBuilder 
    {
        private DocumentCreateRequest Request { get; } = new DocumentCreateRequest();
        readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        internal DocumentCreateBuilder(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            this.tordalorClientConfigurationService = tordalorClientConfigurationService;
        }

        public DocumentCreateBuilder ToBeSigned(ToBeSigned toBeSigned)
        {
            Request.ToBeSignedDocument = toBeSigned;
            return this;
        }

        public DocumentCreateBuilder WithRequiredSigner(RequiredSigner signer)
        {
            // A signer with no identities is rejected before it is added. A null signer or a null
            // Identities list throws NullReferenceException here instead.
            if (signer.Identities.Count == 0)
            {
                throw new InvalidOperationException("A required signer must have atleast 1 signer identity");    
            }
            Request.RequiredSigners.Add(signer);
            return this;
        }

        public DocumentCreateBuilder DocumentTitle(string title)
        {
            Request.Title = title;
            return this;
        }

        public DocumentCreateBuilder VisualIdentifier(String identifier)
        {
            // Null or empty identifiers are rejected, and so are those longer than 50 characters:
            // 50 characters pass, 51 throw.
            if (string.IsNullOrEmpty(identifier))
            {
                throw new ArgumentException(identifier);
            }
            if (identifier.Length > 50)
            {
                throw new ArgumentException("Visual identifier for document is limited to 50 chars");
            }
            Request.VisualId = identifier;
            return this;
        }

        public DocumentCreateBuilder UseNemIDNameForSigners()
        {
            Request.UseNemIDNameForSigners = true;
            return this;
        }

        public DocumentCreateBuilder UseIDNamesForSigners()
        {
            // Sets the same UseNemIDNameForSigners flag as UseNemIDNameForSigners.
            Request.UseNemIDNameForSigners = true;
            return this;
        }

        public Guid Invoke()
        {
            // The service returns the new id as a string, and the Guid constructor throws
            // FormatException if that text is not a valid Guid.
            return new Guid(DocumentWebserviceStub.Default(tordalorClientConfigurationService).Create(Request).Guid);
        }
    }
}

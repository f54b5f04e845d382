// Part of the plain stand-in for the TORDALOR backend (not the real service): a document kept in memory with its signatures.
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Stubs.Backend
{
    public class StoredDocument
    {
        public string Guid { get; set; }
        public DocumentCreateRequest Request { get; set; }
        public List<SignerIdentity> SignedBy { get; } = new List<SignerIdentity>();
        public List<byte[]> Signatures { get; } = new List<byte[]>();

        public static bool Same(SignerIdentity one, SignerIdentity other)
        {
            return one.Type == other.Type && one.Value == other.Value;
        }

        public bool HasSigned(RequiredSigner signer)
        {
            return signer.Identities.Any(identity => SignedBy.Any(signed => Same(signed, identity)));
        }

        /// <summary>
        /// Signed by every required signer; without required signers, signed once
        /// </summary>
        public bool IsSigned
        {
            get { return Request.RequiredSigners.Count == 0 ? Signatures.Count > 0 : Request.RequiredSigners.All(HasSigned); }
        }

        public DocumentSummary Summary()
        {
            return new DocumentSummary { Guid = Guid, Title = Request.Title, VisualId = Request.VisualId, IsSigned = IsSigned };
        }

        public DocumentData Data()
        {
            return new DocumentData
            {
                Guid = Guid, Title = Request.Title, VisualId = Request.VisualId, IsSigned = IsSigned,
                RequiredSigners = Request.RequiredSigners, SignedBy = SignedBy
            };
        }
    }
}

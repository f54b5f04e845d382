/*
 * Request carrying a document to sign as PAdES, a VisualId and lists of NemID, Nl3, MitID and
 * MitID business signatures; marked EncryptedAndSigned.
 */
using System;
using System.Collections.Generic;

using TORDALOR.Core.Configuration.Overrides;
using Newtonsoft.Json;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Core.Exceptions;

using TORDALOR.Core.Json;
using TORDALOR.Core.Services.Ades.PAdES;
using TORDALOR.Core.Services.Document;

namespace TORDALOR.Core.Api.Services.Ades
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class PadesSigningRequest : Body
    {
        public enum PadesType
        {
            Text,
            Pdf
        }

        /// <summary>
        /// Without this the type would default to Text, the enum's zero value.
        /// </summary>
        public PadesSigningRequest()
        {
            Type = PadesType.Pdf;
        }

        // ReSharper disable once InconsistentNaming
        public byte[] DocumentToSign { get; set; }

        public PadesType Type { get; set; }
        public string VisualId { get; set; }
        /// <summary>
        /// The signer lists have no initializer and stay null until set.
        /// </summary>
        public IList<NemIDSignature> NemIdSigners { get; set; }
        public IList<NL3Signature> Nl3Signers { get; set; }
        public IList<MitIDAcceptance> MitIdAcceptances { get; set; }
        public IList<MitIDErhvervAcceptance> MitIdErhvervAcceptances { get; set; }
    }
}

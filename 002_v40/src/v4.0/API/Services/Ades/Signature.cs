/*
 * Abstract signature body holding raw bytes and a SignatureType that subclasses may override.
 */
using TORDALOR.Core.Api.Services.Document;


namespace TORDALOR.Core.Api.Services.Ades 
{
    public abstract class Signature : Body
    {


        public byte[] SignatureBytes { get; set; }

        public virtual SignatureType SignatureType { get; set; }
    }
}

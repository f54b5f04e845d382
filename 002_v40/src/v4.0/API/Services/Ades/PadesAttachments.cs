/*
 * Holds a list of byte arrays; it is not a Body itself.
 */
using System.Collections.Generic;

namespace TORDALOR.Core.Api.Services.Ades
{
    public class PadesAttachments
    {
        public IList<byte[]> NemIDXmlDSigs { get; set; }
    }
}

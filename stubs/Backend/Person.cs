// Part of the plain stand-in for the TORDALOR backend (not the real service): a test person of its data file.
using System.Collections.Generic;
using TORDALOR.Core.Api.Services.Document;

namespace TORDALOR.Stubs.Backend
{
    public class Person
    {
        public string Pid { get; set; }
        public string Cpr { get; set; }
        public string Name { get; set; }
        public string Cvr { get; set; }
        public string Company { get; set; }
        public string Uuid { get; set; }

        /// <summary>
        /// The signer identities the person is known by: the NemID PID and the NL3 and MitID UUID
        /// </summary>
        public IList<SignerIdentity> Identities()
        {
            return new List<SignerIdentity>
            {
                SignerIdentity.NemIdPid(Pid), SignerIdentity.NL3UUID(Uuid), SignerIdentity.MitIDUUID(Uuid), SignerIdentity.MitIDErhvervUUID(Uuid)
            };
        }
    }
}

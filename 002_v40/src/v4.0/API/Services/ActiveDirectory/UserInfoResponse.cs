/*
 * Directory user info response, marked EncryptedAndSigned, with a status and an attribute list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using TORDALOR.Core.Json;

namespace TORDALOR.Core.Api.Services.ActiveDirectory
{
    [ProtectionPolicy(ProtectionLevel.EncryptedAndSigned)]
    public class UserInfoResponse : Body
    {
        public AdValidationStatus ValidationStatus { get; set; }

        [JsonIgnore]
        public string AttributesAsJson
        {
            // Serializes the list through Mapper.Instance on each read; JsonIgnore keeps this copy
            // out of the message's own JSON.
            get { return Mapper.Instance.Serialize(Attributes); }
        }

        public IList<Attribute> Attributes { get; set; } = new List<Attribute>();
    }
}

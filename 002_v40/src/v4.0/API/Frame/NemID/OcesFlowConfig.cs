/*
 * Base OCES flow config adding language, a CPR requirement and a sign property list, which it
 * exposes through two derived read-only views that JsonIgnore keeps out of serialized output.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace TORDALOR.Core.Api.Frame.NemID
{
    [ProtectionPolicy(ProtectionLevel.Signed)]
    public class OcesFlowConfig : FlowConfig
    {
        public Language Language { get; set; }
        public bool RequireCpr { get; set; }

        [JsonIgnore]
        public Dictionary<string, string> SignPropertiesAsDictionary
        {
            get
            {
                // ToDictionary throws if two properties share a name or a name is null; a null
                // list yields an empty dictionary, and names are not trimmed here.
                return SignProperties?.ToDictionary(property => property.Name, property => property.Value)
                       ?? new Dictionary<string, string>();
            }
        }

        [JsonIgnore]
        public string SignPropertiesString
        {
            get
            {
                var builder = new StringBuilder();
                foreach (var property in SignProperties ?? new List<SignProperty>())
                {
                    var name = property.Name;
                    var value = property.Value;
                    // Pairs with a null name or value are skipped, and a null list gives an empty
                    // string; names are trimmed, values kept as is, each pair ending in ';'.
                    // Example: (" a","1"),("b",null) gives "a=1;".
                    if (name != null && value != null)
                    {
                        builder.Append(name.Trim());
                        builder.Append("=");
                        builder.Append(value);
                        builder.Append(";");
                    }
                }
                return builder.ToString();
            }
        }

        public IList<SignProperty> SignProperties { get; set; } = new List<SignProperty>();
    }
}

/*
 * Name/value pair passed as a sign property; the parameterless constructor leaves both null, which
 * SignPropertiesString skips.
 */
namespace TORDALOR.Core.Api.Frame.NemID
{
    public class SignProperty
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public SignProperty()
        {
        }

        public SignProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}

/*
 * Name/value pair for one directory attribute in AD responses.
 */
namespace TORDALOR.Core.Api.Services.ActiveDirectory
{
    public class Attribute
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}

using System;

namespace TORDALOR.Core.Api
{
    /// <summary>
    /// The path of a webservice below /api/v2/ on the backend
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class EndpointAttribute : Attribute
    {
        public string Path { get; private set; }

        public EndpointAttribute(string path)
        {
            Path = path;
        }
    }
}

using System;
using TORDALOR.Core.Json;

namespace TORDALOR.Core.Api
{
    public static class EnvelopeFactory
    {
        /// <summary>
        /// Reads the JSON of an envelope as the Envelope of the body type that it names
        /// </summary>
        public static object DeserializeAsEnvelopeOf(string bodyType, string json)
        {
            return Mapper.Instance.Deserialize(json, typeof(Envelope<>).MakeGenericType(BodyTypeOf(bodyType)));
        }

        /// <summary>
        /// The body type of that full name; only the bodies of this assembly are known
        /// </summary>
        internal static Type BodyTypeOf(string bodyType)
        {
            var type = bodyType == null ? null : typeof(Body).Assembly.GetType(bodyType);
            if (type == null || !typeof(Body).IsAssignableFrom(type) || type.IsAbstract)
            {
                throw new ArgumentException("Unknown body type " + bodyType, "bodyType");
            }
            return type;
        }
    }
}

/*
 * Wraps Json.NET's JsonConvert with default settings behind one shared instance, so Envelope,
 * EnvelopeFactory and Message all read and write JSON the same way.
 */
using System;
using Newtonsoft.Json;

namespace TORDALOR.Core.Json
{
    public class Mapper
    {
        public static Mapper Instance { get; } = new Mapper();

        public string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public object Deserialize(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }
    }
}

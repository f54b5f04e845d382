using System;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using TORDALOR.Core.Context;
using TORDALOR.Core.ExtensionMethods;
using TORDALOR.Core.Json;
using TORDALOR.Core.Transport;

namespace TORDALOR.Core.Api
{
    /// <summary>
    /// Carries a body with the fields its signature covers. While protected, the body is kept as text in Content
    /// (its JSON, or the base64 of its cipher text); the SecurityHandler sets Body when it unwraps.
    /// </summary>
    public class Envelope<T> where T : Body
    {
        public Envelope()
        {
        }

        public Envelope(T body)
        {
            Body = body;
            BodyType = body.GetType().FullName;
            Timestamp = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
        }

        public string ClientIdentifier { get; set; }
        public string TransactionIdentifier { get; set; }
        public string Timestamp { get; set; }
        public string BodyType { get; set; }
        public FlowContext FlowContext { get; set; }
        public string Content { get; set; }
        public string EncryptedKey { get; set; }
        public string Signature { get; set; }

        [JsonIgnore]
        public T Body { get; set; }

        [JsonIgnore]
        public Message Serialize
        {
            get
            {
                return new Message
                {
                    Content = Convert.ToBase64String(Encoding.UTF8.GetBytes(Mapper.Instance.Serialize(this))),
                    FlowContext = FlowContext
                };
            }
        }

        public static Envelope<T> Deserialize(Message message)
        {
            var envelope = Mapper.Instance.Deserialize<Envelope<T>>(message.Content.FromBase64().AsUTF8String());
            envelope.FlowContext = message.FlowContext;
            return envelope;
        }
    }
}

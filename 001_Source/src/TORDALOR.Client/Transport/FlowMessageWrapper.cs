using TORDALOR.Client.Api.Exceptions;
using TORDALOR.Client.IoC;
using TORDALOR.Core;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Context;
using TORDALOR.Core.ExtensionMethods;
using TORDALOR.Core.Transport;
using System.Net.Http;
using System.Reflection;
using TORDALOR.Core.Api;


namespace TORDALOR.Client.Transport
{
    /// <summary>
    /// Wraps outgoing flow messages and unwraps incoming ones through SecurityHandler, using a
    /// fixed recipient/sender certificate pair.
    /// </summary>
    public class FlowMessageWrapper
    {
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        private readonly System.Security.Cryptography.X509Certificates.X509Certificate2 recipient;
        private readonly System.Security.Cryptography.X509Certificates.X509Certificate2 sender;

        /// <summary>
        /// Instances made this way have no certificates set. Here they are used only as factories
        /// via GetDefaultSender and GetDefaultReceiver.
        /// </summary>
        public FlowMessageWrapper(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            this.tordalorClientConfigurationService = tordalorClientConfigurationService;
        }

        public FlowMessageWrapper GetDefaultSender()
        {
            var certificates = tordalorClientConfigurationService.Configuration.Certificates;

            // Outgoing direction: the backend certificate is the recipient and the client
            // certificate is the sender.
            return new FlowMessageWrapper(certificates.BackendCertificate, certificates.ClientCertificate);
        }

        public FlowMessageWrapper GetDefaultReceiver()
        {
            var certificates = tordalorClientConfigurationService.Configuration.Certificates;

            // Incoming direction mirrors GetDefaultSender: the client certificate is the recipient
            // and the backend certificate is the sender.
            return new FlowMessageWrapper(certificates.ClientCertificate, certificates.BackendCertificate);
        }

        public FlowMessageWrapper(
            System.Security.Cryptography.X509Certificates.X509Certificate2 recipient,
            System.Security.Cryptography.X509Certificates.X509Certificate2 sender)
        {
            this.recipient = recipient;
            this.sender = sender;
        }

        public Message Wrap<T>(T config, string clientId, string transactionId) where T : FlowMessage
        {
            var envelope = new Envelope<T>(config)
            {
                ClientIdentifier = clientId,
                TransactionIdentifier = transactionId,
            };

            var securityHandler = new SecurityHandler(recipient, sender);

            // Wrap it using our security handler
            securityHandler.Wrap(envelope);

            // Grab the serialized envelope
            return envelope.Serialize;
        }

        /// <summary>
        /// Order matters. The clear-text context envelope supplies the body type, which is needed
        /// to build the typed envelope before SecurityHandler can unwrap it.
        /// </summary>
        public T Unwrap<T>(Message message) where T : FlowMessage
        {
            // Deserialize the FlowContext (which is always in the clear)
            var contextEnvelope = Envelope<FlowConfig>.Deserialize(message);
            
            // Deserialize the result envelope (this compiles it for real)
            var originalResultEnvelope = EnvelopeFactory.DeserializeAsEnvelopeOf(contextEnvelope.BodyType, message.Content.FromBase64().AsUTF8String());

            // Set the given Flow Context
            SetEnvelopeContext(originalResultEnvelope, message.FlowContext);

            // Decrypt it
            var securityHandler = new SecurityHandler(recipient, sender);
            // Must run before Body is read below, since the error check and the cast both work on
            // the unwrapped envelope.
            securityHandler.Unwrap(originalResultEnvelope, contextEnvelope.BodyType);

            // Check if the result is actually an Error
            if (InvokeGetter(originalResultEnvelope, "Body") is ErrorFlowResult error)
            {
                // An ErrorFlowResult body becomes a ValidationException, so callers never receive
                // it as T.
                throw new ValidationException(error.Message, error.Status, error.FlowErrorCode);
            }

            // Envelope is created by EnvelopeFactory using the type of the Body of received Json
            var originalResult = (T)InvokeGetter(originalResultEnvelope, "Body");
            
            // Reset the Timestamp as this is undefined at this point
            originalResult.Timestamp = contextEnvelope.Timestamp;
            
            // Set the transaction identifier to use the one given by the backend, rather than the one we defined
            originalResult.TransactionIdentifier = contextEnvelope.TransactionIdentifier;

            // Return the result
            return originalResult;
        }

        private static void SetEnvelopeContext(object envelope, FlowContext ctx)
        {
            // The envelope's generic type is only known at runtime, so the property is set through
            // dynamic binding.
            dynamic dynamicEnvelope = envelope;
            dynamicEnvelope.FlowContext = ctx;
        }

        private static object InvokeGetter(object target, string propertyName)
        {
            // Throws NullReferenceException if the runtime type has no public property of that
            // name.
            return target.GetType().GetProperty(propertyName).GetGetMethod().Invoke(target, new object[] {});
        }
    }
}

/*
 * Performs one secured round trip to the backend. Invoke puts the request in an envelope stamped
 * with the client id and wraps it with a SecurityHandler built as (recipient, sender). It sends
 * the envelope through an HttpSender for TService, unwraps the response with a SecurityHandler
 * built with the roles swapped, (sender, recipient), and returns the response body. GetDefault
 * takes both certificates, the backend URL and the client id from configuration.
 */
namespace TORDALOR.Client.Api.Stubs
{
    using System.Security.Cryptography.X509Certificates;
    using IoC;
    using TORDALOR.Core.Api;
    using TORDALOR.Core.Transport;

    public class WebserviceClient
    {
        /// <summary>
        /// In GetDefault this is the backend certificate; it is passed first when wrapping and
        /// second when unwrapping.
        /// </summary>
        private readonly X509Certificate2 recipient;
        /// <summary>
        /// In GetDefault this is the client certificate; its position in the SecurityHandler
        /// arguments mirrors recipient.
        /// </summary>
        private readonly X509Certificate2 sender;
        private readonly string backendUrl;
        private readonly string clientId;
        public static WebserviceClient GetDefault(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            var configuration = tordalorClientConfigurationService.Configuration;
            var configuredCertificates = configuration.Certificates;
            return new WebserviceClient(configuredCertificates.BackendCertificate, configuredCertificates.ClientCertificate, configuration.ClientConfiguration.GetApiBackendUrl(), configuration.ClientConfiguration.Guid);
        }

        public WebserviceClient(X509Certificate2 recipient, X509Certificate2 sender, string backendUrl, string clientId)
        {
            this.recipient = recipient;
            this.sender = sender;
            this.backendUrl = backendUrl;
            this.clientId = clientId;
        }

        public TResp Invoke<TReq, TResp, TService>(TReq request, string methodName)
            where TReq : Body
            where TResp : Body
        {
            Envelope<TReq> envelope = new Envelope<TReq>(request)
            {
                ClientIdentifier = this.clientId
            };

            SecurityHandler securityHandler = new SecurityHandler(recipient, sender);

            // Wrap's return value is not used; the same envelope object it was given is the one
            // passed to Send.
            securityHandler.Wrap(envelope);

            HttpSenderFactory<TService> httpSenderFactory = new HttpSenderFactory<TService>();
            IHttpSender<TService> httpSender = httpSenderFactory.CreateInstance(this.backendUrl);

            Envelope<TResp> response = httpSender.Send<TReq, TResp>(envelope, methodName);

            // The argument order is the reverse of Wrap, matching the reversed direction of the
            // response.
            new SecurityHandler(sender, recipient).Unwrap(response);

            return response.Body;
        }
    }
}

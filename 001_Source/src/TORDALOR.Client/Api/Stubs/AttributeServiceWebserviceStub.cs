/*
 * Implements AttributeServiceWebservice as a thin forwarder. Each method passes its request and a
 * fixed operation name to WebserviceClient.Invoke, typed by request, response and service
 * interface. Default builds the stub from WebserviceClient.GetDefault for the configuration
 * service, and the constructor accepts any client. The stub keeps no state besides that client.
 */
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services;
using TORDALOR.Core.Api.Services.AttributeService;

namespace TORDALOR.Client.Api.Stubs
{
    public class AttributeServiceWebserviceStub : AttributeServiceWebservice
    {
        private readonly WebserviceClient client;

        public static AttributeServiceWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            return new AttributeServiceWebserviceStub(
                WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public AttributeServiceWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public QueryResponse GetAttribute(QueryRequest request)
        {
            return client.Invoke<QueryRequest, QueryResponse, AttributeServiceWebservice>(request, "GetAttribute");
        }

        // ReSharper disable once InconsistentNaming
        public QueryResponses GetAttributes(QueryRequests requests)
        {
            // Sends a QueryRequests batch as a single call and gets a QueryResponses batch back,
            // instead of making one GetAttribute call per query.
            return client.Invoke<QueryRequests, QueryResponses, AttributeServiceWebservice>(requests, "GetAttributes");
        }

        public StatusResponse VerifyAttributeValue(VerifyRequest request)
        {
            // VerifyAttributeValue, PublishAttribute and EndPublishAttribute all return the same
            // StatusResponse type. The two publish calls also take the same StatusRequest type and
            // differ only in the operation name sent.
            return client.Invoke<VerifyRequest, StatusResponse, AttributeServiceWebservice>(request, "VerifyAttributeValue");
        }

        public StatusResponse PublishAttribute(StatusRequest request)
        {
            return client.Invoke<StatusRequest, StatusResponse, AttributeServiceWebservice>(request, "PublishAttribute");
        }

        public StatusResponse EndPublishAttribute(StatusRequest request)
        {
            return client.Invoke<StatusRequest, StatusResponse, AttributeServiceWebservice>(request, "EndPublishAttribute");
        }
    }
}

/*
 * Sends a request envelope to the backend with HttpClient and returns the typed response envelope.
 * Send builds the URL from the backend URL, the fixed "/api/v2/" prefix, the Path of the
 * EndpointAttribute on T and the method name, logs the envelope, converts it to a transport
 * Message, posts that as JSON and decodes the reply. The reply Message's Content is Base64 text
 * whose UTF-8 bytes hold the JSON of the response envelope.
 */
namespace TORDALOR.Client.Api.Stubs
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Reflection;
    using System.Text;
    using Core.Api;
    using Core.Api.Services.Document;
    using Core.ExtensionMethods;
    using Core.Json;
    using Core.Transport;
    using Exceptions;
    using Logging;

    public class HttpSender<T> : IHttpSender<T>
    {
        private readonly string backendUrl;

        public HttpSender(string backendUrl)
        {
            this.backendUrl = backendUrl;
        }

        public Envelope<TI> Send<TO, TI>(Envelope<TO> envelope, string method)
            where TO : Body
            where TI : Body
        {
            // Example: backend URL B, endpoint Path P and method M give B/api/v2/P/M. If T has no
            // EndpointAttribute, reading Path throws NullReferenceException.
            Uri endpoint = new Uri(backendUrl + "/api/v2/" + typeof(T).GetCustomAttribute<EndpointAttribute>().Path + "/" + method);

            TordalorClientLogger.Debug($"Request: Endpoint: {endpoint} Envelope: {Mapper.Instance.Serialize(envelope)}");

            Message messageToBackend = envelope.Serialize;

            Envelope<TI> response = GetEnvelope<TI>(Post(endpoint, messageToBackend));

            TordalorClientLogger.Debug($"Response: Endpoint: {endpoint} Envelope: {Mapper.Instance.Serialize(response)}");
            
            return response;
        }

        private static Message Post(Uri uri, Message dataToPost)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                StringContent content = new StringContent(dataToPost.ToJson(), Encoding.UTF8, "application/json");
                // Blocks on Result, so the call is synchronous; a new HttpClient is created and
                // disposed for each request.
                using (HttpResponseMessage result = httpClient.PostAsync(uri, content).Result)
                {
                    // The body is read before the status check so that an error response's content
                    // ends up in the BackendException message.
                    string resultContent = result.Content.ReadAsStringAsync().Result;

                    if (!result.IsSuccessStatusCode)
                    {
                        throw new BackendException($"Got error from backend, statuscode: {result.StatusCode}, content: {resultContent}");
                    }

                    return Mapper.Instance.Deserialize<Message>(resultContent);
                }
            }
        }

        private static Envelope<TI> GetEnvelope<TI>(Message response)
            where TI : Body
        {
            // Second decoding step: the Base64 Content of the outer Message becomes UTF-8 JSON for
            // the envelope.
            string content = response.Content.FromBase64().AsUTF8String();

            return Mapper.Instance.Deserialize<Envelope<TI>>(content);
        }
    }
}

/*
 * Sends envelopes to the backend like HttpSender, with the same URL layout and the same two-step
 * decoding of the reply, but through WebClient. The difference is error handling: WebClient
 * reports non-success statuses as WebException. Post catches it, reads the error body from the
 * attached response and raises a BackendException. When there is no response stream, as on a
 * connection failure, the original WebException is rethrown. HttpSenderFactory creates HttpSender,
 * not this class.
 */
namespace TORDALOR.Client.Api.Stubs
{
    using System;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using Core.Api;
    using Core.Api.Services.Document;
    using Core.ExtensionMethods;
    using Core.Json;
    using Core.Transport;
    using Exceptions;
    using Logging;

    public class WebClientHttpSender<T> : IHttpSender<T>
    {
        private readonly string backendUrl;

        public WebClientHttpSender(string backendUrl)
        {
            this.backendUrl = backendUrl;
        }

        public Envelope<TI> Send<TO, TI>(Envelope<TO> envelope, string method)
            where TO : Body
            where TI : Body
        {
            // Same layout as HttpSender: backend URL, "/api/v2/", the EndpointAttribute Path of T,
            // then the method name.
            Uri endpoint = new Uri(backendUrl + "/api/v2/" + typeof(T).GetCustomAttribute<EndpointAttribute>().Path + "/" + method);

            TordalorClientLogger.Debug($"Request: Endpoint: {endpoint} Envelope: {Mapper.Instance.Serialize(envelope)}");

            Message messageToBackend = envelope.Serialize;

            Envelope<TI> response = GetEnvelope<TI>(Post(endpoint, messageToBackend));

            TordalorClientLogger.Debug($"Response: Endpoint: {endpoint} Envelope: {Mapper.Instance.Serialize(response)}");
            
            return response;
        }

        private static Message Post(Uri uri, Message dataToPost)
        {
            using (WebClient client = new WebClient())
            {
                // Both headers are set so that the UploadString body is sent as JSON and JSON is
                // asked for in reply.
                client.Headers.Add(HttpRequestHeader.Accept, "application/json");
                client.Headers.Add(HttpRequestHeader.ContentType, "application/json");

            
                try
                {
                    // UploadString without a method argument sends a POST and blocks until the
                    // response body arrives as a string.
                    string resultContent = client.UploadString(uri, dataToPost.ToJson());
                    return Mapper.Instance.Deserialize<Message>(resultContent);
                }
                catch (WebException webException)
                {
                    Stream responseStream = webException.Response?.GetResponseStream();
                    if (responseStream == null)
                    {
                        // A bare throw keeps the original exception and its stack trace.
                        throw;
                    }

                    using (StreamReader streamReader = new StreamReader(responseStream))
                    {
                        String responseString = streamReader.ReadToEnd();
                        // The cast gives null for a non-HTTP response; the status then prints
                        // empty while the body is still reported.
                        HttpWebResponse response = webException.Response as HttpWebResponse;
                        throw new BackendException($"Got error from backend, statuscode: {response?.StatusCode}, content: {responseString}");
                    }
                }
            }
        }

        private static Envelope<TI> GetEnvelope<TI>(Message response)
            where TI : Body
        {
            // The Base64 Content is decoded to UTF-8 JSON and deserialized into the typed
            // envelope.
            string content = response.Content.FromBase64().AsUTF8String();

            return Mapper.Instance.Deserialize<Envelope<TI>>(content);
        }
    }
}

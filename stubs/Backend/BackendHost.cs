// The plain stand-in for the TORDALOR backend and the local AD backend (not the real services), on HttpListener.
// POST /api/v2/{endpoint}/{method}: reads the Message, finds the client's certificate by the envelope's ClientIdentifier,
// unwraps with the project's SecurityHandler, calls the method of the webservice whose [Endpoint] path matches, and
// answers with the result wrapped for the client. A refused request gets a 4xx with a message.
// POST /Initialize.aspx: the stand-in frame (see StandInFrame).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using TORDALOR.Core.Api;
using TORDALOR.Core.ExtensionMethods;
using TORDALOR.Core.Json;
using TORDALOR.Core.Transport;

namespace TORDALOR.Stubs.Backend
{
    public class BackendHost : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly object[] webservices;

        public BackendData Data { get; private set; }
        public DocumentStore Documents { get; } = new DocumentStore();
        public AuthTokenStore AuthTokens { get; } = new AuthTokenStore();
        public StandInFrame Frame { get; private set; }

        public BackendHost(BackendData data, string address)
        {
            Data = data;
            Frame = new StandInFrame(this);
            webservices = new object[]
            {
                new PersonServices(data), new ActiveDirectoryService(data), new MonitoringServices(data), new SignatureServices(),
                Documents, AuthTokens
            };
            listener.Prefixes.Add(address.EndsWith("/") ? address : address + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var status = 200;
            string answer;
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                var path = context.Request.Url.AbsolutePath;
                answer = path.EndsWith("/Initialize.aspx") ? Frame.Answer(HttpUtility.ParseQueryString(body)) : Call(path, body);
            }
            catch (RefusedException refused)
            {
                status = refused.StatusCode;
                answer = refused.Message;
            }
            catch (CryptographicException refused)
            {
                status = 400;
                answer = "Envelope refused: " + refused.Message;
            }
            catch (Exception error)
            {
                status = 500;
                answer = error.ToString();
            }
            var bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = status == 200 ? "application/json" : "text/plain";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string Call(string path, string body)
        {
            var parts = path.Split('/');
            var api = Array.IndexOf(parts, "api");
            if (api < 0 || parts.Length != api + 4 || parts[api + 1] != "v2")
            {
                throw new RefusedException(404, "No such endpoint: " + path);
            }
            var endpoint = parts[api + 2];
            var service = webservices.SelectMany(implementation => implementation.GetType().GetInterfaces()
                    .Where(contract => contract.GetCustomAttribute<EndpointAttribute>()?.Path == endpoint)
                    .Select(contract => new { implementation, contract }))
                .FirstOrDefault();
            var method = service?.contract.GetMethod(parts[api + 3]);
            if (method == null)
            {
                throw new RefusedException(404, "No such method: " + path);
            }

            var message = Mapper.Instance.Deserialize<Message>(body);
            var envelope = Mapper.Instance.Deserialize<Envelope<Body>>(message.Content.FromBase64().AsUTF8String());
            var client = KnownClient(envelope.ClientIdentifier);
            new SecurityHandler(Data.Certificate, client.Certificate).Unwrap(envelope);
            var requestType = method.GetParameters()[0].ParameterType;
            if (!requestType.IsInstanceOfType(envelope.Body))
            {
                throw new RefusedException(400, method.Name + " takes a " + requestType.Name + ", not a " + envelope.BodyType);
            }

            Body result;
            try
            {
                result = (Body)method.Invoke(service.implementation, new object[] { envelope.Body });
            }
            catch (TargetInvocationException invocation)
            {
                ExceptionDispatchInfo.Capture(invocation.InnerException).Throw();
                throw;
            }
            return WrapFor(client, result, envelope.TransactionIdentifier).ToJson();
        }

        public RegisteredClient KnownClient(string clientIdentifier)
        {
            var client = Data.FindClient(clientIdentifier);
            if (client == null)
            {
                throw new RefusedException(403, "Unknown client " + clientIdentifier);
            }
            return client;
        }

        /// <summary>
        /// The body in an envelope signed by the stand-in, encrypted for the client as its policy says
        /// </summary>
        public Message WrapFor(RegisteredClient client, Body body, string transactionIdentifier)
        {
            var envelope = new Envelope<Body>(body) { ClientIdentifier = client.Guid, TransactionIdentifier = transactionIdentifier };
            new SecurityHandler(client.Certificate, Data.Certificate).Wrap(envelope);
            return envelope.Serialize;
        }
    }
}

/*
 * Creates the HttpClient-based sender for service T; WebserviceClient uses it.
 */
namespace TORDALOR.Client.Api.Stubs
{
    public class HttpSenderFactory<T>
    {
        public IHttpSender<T> CreateInstance(string backendUrl)
        {
            return new HttpSender<T>(backendUrl);
        }
    }
}

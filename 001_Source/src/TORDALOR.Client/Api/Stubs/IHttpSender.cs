/*
 * Contract for posting a request envelope for service T and returning the response envelope.
 */
namespace TORDALOR.Client.Api.Stubs
{
    using Core.Api;

    public interface IHttpSender<T>
    {
        Envelope<TI> Send<TO, TI>(Envelope<TO> envelope, string method) where TO : Body where TI : Body;
    }
}

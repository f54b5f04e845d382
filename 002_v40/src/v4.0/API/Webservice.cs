namespace TORDALOR.Core.Api
{
    /// <summary>
    /// Marks the interface of a backend webservice; its [Endpoint] gives the path
    /// </summary>
    public interface Webservice
    {
    }
}

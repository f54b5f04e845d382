namespace TORDALOR.Core.Api
{
    /// <summary>
    /// The base of every request, response and flow message that travels in an <see cref="Envelope{T}"/>
    /// </summary>
    public abstract class Body
    {
    }
}

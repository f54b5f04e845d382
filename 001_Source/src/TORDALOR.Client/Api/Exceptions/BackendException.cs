/*
 * Thrown by both HTTP senders when the backend answers with an error status.
 */
namespace TORDALOR.Client.Api.Exceptions
{
    using System;

    public class BackendException : Exception
    {
        public BackendException(string message) : base(message)
        {
        }
    }
}

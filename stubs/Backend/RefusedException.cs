// Part of the plain stand-in for the TORDALOR backend (not the real service): a request it refuses, with the 4xx status it answers.
using System;

namespace TORDALOR.Stubs.Backend
{
    public class RefusedException : Exception
    {
        public int StatusCode { get; private set; }

        public RefusedException(int statusCode, string message)
            : base(message)
        {
            StatusCode = statusCode;
        }
    }
}

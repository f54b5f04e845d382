/*
 * Abstracts cookie access on an HTTP context; HttpContextAvailable reports whether such a context
 * is present for the cookie methods.
 */
namespace TORDALOR.Client.IoC
{
    using System;

    public interface TordalorClientHttpContextService
    {
        bool HttpContextAvailable { get; }

        string GetCookieValue(string cookiename);

        void SetCookie(string cookiename, string value, string path, DateTime expires, bool httpOnly);
    }
}

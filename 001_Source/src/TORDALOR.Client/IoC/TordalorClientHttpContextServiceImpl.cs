/*
 * Reads and writes cookies through the ASP.NET request context. Context prefers the live
 * HttpContext.Current and falls back to a context assigned through its setter. It throws when
 * neither exists. Writing a cookie needs HttpContext.Current.
 */
using System;
using System.Net.Http;
using System.Web;

namespace TORDALOR.Client.IoC
{
    internal class TordalorClientHttpContextServiceImpl : TordalorClientHttpContextService
    {
        private static HttpContextBase internalContext;
        public static HttpContextBase Context
        {
            get
            {
                // A new wrapper is created on each read; the stored context is used only when no
                // live request exists.
                if (HttpContext.Current != null)
                    return new HttpContextWrapper(HttpContext.Current);

                if (internalContext == null)
                    throw new Exception("No web session context available.");

                return internalContext;
            }
            set
            {
                internalContext = value;
            }
        }

        public string GetCookieValue(string cookiename)
        {
            // Returns null when there is no current request or no cookie with that name.
            if (HttpContextAvailable)
                return Context?.Request.Cookies[cookiename]?.Value;

            return null;
        }

        public void SetCookie(string cookiename, string value, string path, DateTime expires, bool httpOnly)
        {
            // Throws rather than skipping, so callers must be running inside a request.
            var httpResponse = HttpContext.Current?.Response;
            if (httpResponse == null)
            {
                throw new InvalidOperationException("Reponse object not found in HttpContext.Current");
            }
            HttpCookie httpCookie = new HttpCookie(cookiename)
            {
                HttpOnly = httpOnly,
                Path = path,
                Expires = expires,
                Value = value
            };
            httpResponse.Cookies.Add(httpCookie);
        }

        public bool HttpContextAvailable => HttpContext.Current != null;
    }
}

/*
 * Feeds a urlencoded form string to ASP.NET as a POST body: the constructor records the form bytes
 * and the application's AppDomain paths, and the overrides report the verb, content headers and
 * body from those bytes and map paths under the base directory.
 */
using System;
using System.IO;
using System.Text;
using System.Web.Hosting;

namespace TORDALOR.Example
{
    /// <summary>
    /// Plays the web site's host: a form POST to /result, for HttpContext.Current outside ASP.NET
    /// </summary>
    public class PostedResult : SimpleWorkerRequest
    {
        private readonly byte[] body;

        public PostedResult(string form)
            : base("/", AppDomain.CurrentDomain.BaseDirectory, "result", "", new StringWriter())
        {
            // Kept as UTF-8 bytes so Content-Length counts bytes, not characters: "a=é" gives 4.
            body = Encoding.UTF8.GetBytes(form);
            // The application's paths, which an ASP.NET host would set
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        }

        public override string GetHttpVerbName()
        {
            return "POST";
        }

        public override string GetKnownRequestHeader(int index)
        {
            switch (index)
            {
                case HeaderContentType:
                    return "application/x-www-form-urlencoded";
                case HeaderContentLength:
                    return body.Length.ToString();
                default:
                    return base.GetKnownRequestHeader(index);
            }
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return body;
        }

        public override string MapPath(string virtualPath)
        {
            // Leading slashes are trimmed so Path.Combine does not treat the virtual path as
            // rooted and drop the base directory; "/result" maps to the base directory plus
            // "result".
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, virtualPath.TrimStart('/'));
        }
    }
}

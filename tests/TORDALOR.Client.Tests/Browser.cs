using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using TORDALOR.Client.Frame;

namespace TORDALOR.Client.Tests
{
    /// <summary>
    /// Plays the browser and the web site's host around a frame flow: sends the script's parameters and the person to the
    /// stand-in frame, and puts its answer in HttpContext.Current as the posted result
    /// </summary>
    public static class Browser
    {
        public static string Answer(FrameBuilder builder, string user, bool cancel = false)
        {
            var parameters = Regex.Match(builder.GetScript("/result"), "var htmlParameters = '(.*)';").Groups[1].Value;
            var form = new NameValueCollection { { "parameters", parameters }, { "user", user } };
            if (cancel)
            {
                form.Add("cancel", "true");
            }
            using (var client = new WebClient())
            {
                return Encoding.UTF8.GetString(client.UploadValues(builder.FrameUrl, form));
            }
        }

        public static void PostToHost(string result, string cookie = null)
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            HttpContext.Current = new HttpContext(new PostRequest("result=" + HttpUtility.UrlEncode(result), cookie));
        }

        private class PostRequest : SimpleWorkerRequest
        {
            private readonly byte[] body;
            private readonly string cookie;

            public PostRequest(string form, string cookie)
                : base("/", AppDomain.CurrentDomain.BaseDirectory, "result", "", new StringWriter())
            {
                body = Encoding.UTF8.GetBytes(form);
                this.cookie = cookie;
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
                    case HeaderCookie:
                        return cookie;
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
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, virtualPath.TrimStart('/'));
            }
        }
    }
}

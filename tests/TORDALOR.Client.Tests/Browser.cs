using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using TORDALOR.Client.Frame;
using TORDALOR.Example;

namespace TORDALOR.Client.Tests
{
    /// <summary>
    /// Plays the browser and the web site's host around a frame flow: sends the script's parameters and the person to the
    /// stand-in frame, and puts its answer in HttpContext.Current as the posted result
    /// </summary>
    public static class Browser
    {
        /// <summary>
        /// Takes the value quoted after htmlParameters in the script. If the script has no such
        /// line, an empty parameters field is posted and no exception is thrown.
        /// </summary>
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
                // UploadValues posts the form URL-encoded to the frame URL. The frame's answer
                // comes back as the reply body.
                return Encoding.UTF8.GetString(client.UploadValues(builder.FrameUrl, form));
            }
        }

        public static void PostToHost(string result, HttpCookie cookie = null)
        {
            // The example's host: a form POST to /result
            HttpContext.Current = new HttpContext(new PostedResult("result=" + HttpUtility.UrlEncode(result)));
            // The cookie goes on the request, not the response, so code that runs after this reads
            // it as one the browser sent.
            if (cookie != null)
            {
                HttpContext.Current.Request.Cookies.Add(cookie);
            }
        }
    }
}

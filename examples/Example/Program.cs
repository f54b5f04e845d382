using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using TORDALOR.Client.Api.Exceptions;
using TORDALOR.Client.Api.Extensions;
using TORDALOR.Client.Frame.NemId;
using TORDALOR.Client.NemID;
using TORDALOR.Client.Validation.NemID;

namespace TORDALOR.Example
{
    /// <summary>
    /// A NemID login as a web site runs it, with this program playing the browser and the web site's host.
    /// Usage: Example.exe &lt;PID of a test person of the stand-in&gt;
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exit codes: 2 for bad usage, 1 for a validation or backend failure, and 0 on
            // success; other exceptions escape Main.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: Example.exe <PID of a test person of the stand-in>");
                return 2;
            }
            try
            {
                // The web site's page: a NemID login frame that asks for the CPR too
                var builder = new NemIDFrameBuilder().RequireCpr();
                var script = builder.GetScript("/result");
                Console.WriteLine("Frame URL: " + builder.FrameUrl);
                Console.WriteLine(script);

                // The browser: the frame gets the script's parameters and the person logs in
                var parameters = Regex.Match(script, "var htmlParameters = '(.*)';").Groups[1].Value;
                string answer;
                using (var browser = new WebClient())
                {
                    var form = new NameValueCollection { { "parameters", parameters }, { "user", args[0] } };
                    // WebClient throws a WebException on an error status, and it isn't caught
                    // below.
                    answer = Encoding.UTF8.GetString(browser.UploadValues(builder.FrameUrl, form));
                }

                // The host: the page posts the answer as "result" to /result, where the site validates it
                HttpContext.Current = new HttpContext(new PostedResult("result=" + HttpUtility.UrlEncode(answer)));
                var result = new NemIDFlowValidator().ValidateFromCtx(builder.TransactionIdentifier);

                var info = result.AuthenticationInfo;
                Console.WriteLine("PID: " + info.Pid);
                Console.WriteLine("CPR: " + info.Cpr);
                Console.WriteLine("Name: " + info.CommonName);
                Console.WriteLine("Remember-user-id cookie: " + HttpContext.Current.Response.Cookies[Constants.RememberUserIdCookieName]?.Value);
                Console.WriteLine("PidCprMatch: " + info.PidCprMatch(info.Cpr));
                return 0;
            }
            catch (ValidationException exception)
            {
                Console.WriteLine("Validation failed: " + exception.Message);
                return 1;
            }
            catch (BackendException exception)
            {
                Console.WriteLine("Backend error: " + exception.Message);
                return 1;
            }
        }
    }
}

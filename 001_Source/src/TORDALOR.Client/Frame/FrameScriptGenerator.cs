/*
 * Produces the inline JavaScript that a host page embeds to exchange window messages with the
 * signing frame. The listener ignores messages whose origin differs from the configured frame
 * origin. When a script id is set, it also ignores messages that carry a different script id. On
 * 'readyForParameters' it posts the parameter string back to the frame, and on
 * 'AwaitingAppApproval' it calls a page function of that name if one exists. On 'result' it runs a
 * handler that either posts the content in a hidden form or passes it to a named function. Set
 * CreateResultHandler and WithScriptId before generating, since both are read while the text is
 * built.
 */
using System;
using System.Text;
using TORDALOR.Client.IoC;
using TORDALOR.Client.Setup;

namespace TORDALOR.Client.Frame
{
    /// <summary>
    /// Class definition used to initialize a connection to the frame. Includes javascript required to complete the flow 
    /// </summary>
    internal class FrameScriptGenerator
    {
        private Urls urls;

        /// <summary>
        /// Defaults to true, so the 'result' branch is emitted unless CreateResultHandler(false)
        /// was called.
        /// </summary>
        private bool CreateHandler { get; set; } = true;

        public FrameScriptGenerator(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            urls = new Urls(tordalorClientConfigurationService);
        }

        /// <summary>
        /// A null or empty id leaves the scriptid filter out of the script entirely.
        /// </summary>
        public string ScriptId { get; set; }
        public FrameScriptGenerator CreateResultHandler(bool createHandler)
        {
            CreateHandler = createHandler;
            return this;
        }

        public FrameScriptGenerator WithScriptId(string scriptId)
        {
            ScriptId = scriptId;
            return this;
        }

        /// <summary>
        /// Returns javascript required to integrate with TORDALORClient
        /// </summary>
        /// <param name="jsonParameters">message</param>
        /// <param name="resultPostActionUrl">callback url which sets cookies</param>
        public string GenerateIFrameScripts(string jsonParameters, string resultPostActionUrl, bool includeScriptTag = true)
        {
            // The URL becomes the action of the form that SetupFormPostback writes.
            return GenerateScript(SetupFormPostback, jsonParameters, resultPostActionUrl, includeScriptTag);
        }

        /// <summary>
        /// Returns javascript required to integrate with TORDALORClient and callback to specified javascript function
        /// </summary>
        /// <param name="jsonParameters">Message</param>
        /// <param name="functionName">callback js function</param>
        public string GenerateIFrameScriptsForJsCallback(string jsonParameters, string functionName, bool includeScriptTag = true)
        {
            // The function name is written into the script as code and called with the result
            // content.
            return GenerateScript(SetupJsCallback, jsonParameters, functionName, includeScriptTag);
        }
        
        /// <summary>
        /// Returns javascript required to integrate with TORDALORClient
        /// </summary>
        /// <param name="handler">Message handler</param>
        /// <param name="jsonParameters">Message</param>
        /// <param name="callbackvalue">callback js function path</param>
        /// <param name="includeScriptTag">should add SCRIPT tag</param>
        private string GenerateScript(Action<StringBuilder, string> handler, string jsonParameters, string callbackvalue,
            bool includeScriptTag = true)
        {
            // The handler's braces open at 'var handler' and close just before addEventListener,
            // so any added branch must go between them.
            var sb = new StringBuilder();

            if (includeScriptTag)
            {
                sb.AppendLine("<script type=\"text/javascript\">");
            }

            sb.AppendLine("console.log('Nordlys client handler script loading..');");
            sb.AppendLine("var handler = function(event) {");
            // The origin test is exact string inequality, so the configured origin must match
            // scheme, host and port exactly as the browser reports them.
            sb.AppendLine(" if (event.origin != '" + urls.FrameOrigin +"') {");
            sb.AppendLine(" return;");
            sb.AppendLine(" };");
            // The origin check runs first, so messages from other origins return before this
            // parse.
            sb.AppendLine("var message = JSON.parse(event.data);");
            if (!string.IsNullOrEmpty(ScriptId))
            {
                // A message without a scriptid still passes and only one carrying another id is
                // dropped, which lets several scripts on one page tell their frames apart.
                sb.AppendLine("if(message.scriptid && message.scriptid !== '" + ScriptId + "') {return;};");
            }

            sb.AppendLine("if (message.command === 'readyForParameters') {");
            // The parameters are placed between single quotes as a JavaScript string literal and
            // sent unchanged as the content of a 'parameters' message.
            sb.AppendLine(" var htmlParameters = '" + jsonParameters + "';");
            sb.AppendLine(" var postMessage = {};");
            sb.AppendLine(" postMessage.command = 'parameters';");
            sb.AppendLine(" postMessage.content = htmlParameters;");
            // The reply names the frame origin as its target, so the browser delivers it only
            // while the source window is at that origin.
            sb.AppendLine(" event.source.postMessage(JSON.stringify(postMessage), '" + urls.FrameOrigin + "');");
            sb.AppendLine(" };");
            sb.AppendLine();
            sb.AppendLine("if (message.command === 'AwaitingAppApproval') {");
            sb.AppendLine("console.log('Nordlys client: received AwaitingAppApproval event');");
            // The typeof test lets pages that define no such function receive this event without a
            // script error.
            sb.AppendLine("if (typeof AwaitingAppApprovalCallback === 'function')");
            sb.AppendLine("{");
            sb.AppendLine("AwaitingAppApprovalCallback();");
            sb.AppendLine("}");
            sb.AppendLine("};");
            sb.AppendLine();
            if (CreateHandler)
            { 
                sb.AppendLine("if (message.command === 'result') {");
                // The handler's statements may use the 'message' variable declared earlier in this
                // function.
                handler(sb, callbackvalue);
                sb.AppendLine(" };");
            }

            sb.AppendLine("};");
            sb.AppendLine("window.addEventListener('message', handler);");

            if (includeScriptTag)
            {
                sb.AppendLine("</script>");
            }
           
            return sb.ToString();
        }

        
        /// <summary>
        /// Returns javascript required to integrate with TORDALORClient result handler given a custom script handler for postback
        /// </summary>
        /// <param name="handler">Message handler</param>
        /// <param name="callbackvalue">callback script value expanding signing result</param>
        /// <param name="includeScriptTag">should script tag be added</param>
        public string GenerateResultHandler(Action<StringBuilder, string> handler, string callbackvalue,
           bool includeScriptTag = true)
        {
            // Unlike GenerateScript, this emits no scriptid filter and no parameter exchange, so
            // it reacts to a result from any frame at the configured origin.
            var sb = new StringBuilder();
           
            if (includeScriptTag)
            {
                sb.AppendLine("<script type=\"text/javascript\">");
            }
          
            sb.AppendLine("var handler = function(event) {");
            sb.AppendLine(" if (event.origin != '" + urls.FrameOrigin + "') {");
            sb.AppendLine(" return;");
            sb.AppendLine(" };");
            sb.AppendLine("var message = JSON.parse(event.data);");
            sb.AppendLine("if (message.command === 'result') {");
            handler(sb, callbackvalue);
            sb.AppendLine(" }");
            sb.AppendLine("};");
            sb.AppendLine("window.addEventListener('message', handler);");

            if (includeScriptTag)
            {
                sb.AppendLine("</script>");
            }

            return sb.ToString();
        }

        private static void SetupJsCallback(StringBuilder sb, string functionName)
        {
              // For example, the function name onSigned yields the line onSigned(message.content);
              sb.AppendLine(functionName + "(message.content);");
        }

        private static void SetupFormPostback(StringBuilder sb, string resultPostActionUrl)
        {
            // Builds a POST form with one hidden field named 'result' that holds the content;
            // submitting it navigates the page to the given URL.
            sb.AppendLine(" var f = document.createElement('form');");
            sb.AppendLine(" f.setAttribute('method', \"post\");");
            sb.AppendLine(" f.setAttribute('action', \"" + resultPostActionUrl + "\");");
            sb.AppendLine();
            sb.AppendLine(" var i = document.createElement(\"input\");");
            sb.AppendLine(" i.setAttribute('type', \"hidden\");");
            sb.AppendLine(" i.setAttribute('name', \"result\");");
            sb.AppendLine(" i.setAttribute('value', message.content);");
            sb.AppendLine(" f.appendChild(i);");
            // The form is attached to the document before submit is called.
            sb.AppendLine(" document.body.appendChild(f);");
            sb.AppendLine(" f.submit();");
        }
    }
}

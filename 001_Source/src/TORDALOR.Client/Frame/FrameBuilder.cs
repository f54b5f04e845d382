/*
 * Builds the browser script that embeds a signing frame from a flow configuration. A subclass
 * passes its flow config to the constructor, which sets the result type to Implicit and resolves
 * URLs from the configuration service. Callers may then change the result type or the handler
 * flag. GetScript and GetScriptForJsCallback each wrap the current config into a message carrying
 * the client guid and this builder's transaction identifier. They then hand the message content
 * and the builder's script id to a new FrameScriptGenerator.
 */
using System;
using TORDALOR.Client.IoC;
using TORDALOR.Client.Logging;
using TORDALOR.Client.Setup;
using TORDALOR.Client.Transport;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Transport;

namespace TORDALOR.Client.Frame
{
    public class FrameBuilder
    {
        /// <summary>
        /// Shared with subclasses, which cast it to their own config type and fill it in;
        /// GetMessage wraps whatever it holds at call time.
        /// </summary>
        protected readonly FlowConfig Config;

        private Urls urls;
        /// <summary>
        /// Appends this builder's script id as a query value, so the frame URL and the generated
        /// script's scriptid filter carry the same id.
        /// </summary>
        public string FrameUrl => urls.FrameUrl + "?scriptId=" + scriptId;

        internal readonly TordalorClientHttpContextService TordalorClientHttpContextService;

        protected readonly TordalorClientConfigurationService ConfigService;
        /// <summary>
        /// Takes both services from ServiceContainer; the three-argument constructor accepts them
        /// explicitly.
        /// </summary>
        protected FrameBuilder(FlowConfig config) : this(config, ServiceContainer.ConfigurationService, ServiceContainer.TordalorClientHttpContextService)
        {
        }

        /// <summary>
        /// Generated once per builder, so repeated script calls on one builder send the same
        /// identifier.
        /// </summary>
        public string TransactionIdentifier { get; private set; } = Guid.NewGuid().ToString();
        private bool createResultHandler = true;
        
        /// <summary>
        /// Each builder gets its own id, so a frame URL and a script only match when both come from
        /// the same builder.
        /// </summary>
        private readonly string scriptId = Guid.NewGuid().ToString();

        protected FrameBuilder(FlowConfig config, TordalorClientConfigurationService configurationService, TordalorClientHttpContextService contextService)
        {
            ConfigService = configurationService;
            TordalorClientHttpContextService = contextService;
            Config = config;
            // Overrides any result type already on the passed config; use the FlowResultType
            // setter afterwards to choose another.
            Config.ResultType = FlowResultType.Implicit;
            urls = new Urls(ConfigService);
        }
        
        /// <summary>
        /// Write-only; it writes straight into the shared config that GetMessage wraps.
        /// </summary>
        public FlowResultType FlowResultType {set
            {
                Config.ResultType = value;
            }
        }

        /// <summary>
        /// When false, the generated script leaves out its 'result' branch, so the page has to
        /// handle result messages itself.
        /// </summary>
        public FrameBuilder GenerateResultHandlerInScript(bool autoCreateHandler)
        {
            createResultHandler = autoCreateHandler;
            return this;
        }

        /// <summary>
        /// Returns all the javascript required to integrate into the customer page
        /// </summary>
        /// <returns>JS content</returns>
        public string GetScript(string resultPostActionUrl)
        {
            TordalorClientLogger.Debug("Generating parameters and JavaScript for iframe. Posting result to " + resultPostActionUrl);
            Message message = GetMessage();
            FrameScriptGenerator scriptGenerator = GetScriptGenerator();
             // Each call builds a fresh message and generator, so the script reflects the config
             // as it stands at this call.
             return scriptGenerator.CreateResultHandler(createResultHandler).WithScriptId(scriptId).GenerateIFrameScripts(message.Content, resultPostActionUrl);

        }

        /// <summary>
        /// Returns javascript required to callback a javascript function with the signresult in message.content
        /// </summary>
        /// <param name="functionName">The callback function name</param>
        /// <returns>JS content</returns>
        public string GetScriptForJsCallback(string functionName)
        {
            TordalorClientLogger.Debug("Generating parameters and JavaScript for iframe. Callback to to " + functionName);
            Message message = GetMessage();
            FrameScriptGenerator scriptGenerator = GetScriptGenerator();
            return
                scriptGenerator.CreateResultHandler(createResultHandler).WithScriptId(scriptId)
                    .GenerateIFrameScriptsForJsCallback(message.Content, functionName);

        }

        private FrameScriptGenerator GetScriptGenerator()
        {
            return new FrameScriptGenerator(ConfigService);
        }


        internal Message GetMessage()
        {
           // Wraps the config's current state, so changes made after this call are not in the
           // returned message.
           return new FlowMessageWrapper(ConfigService).GetDefaultSender().Wrap(Config, ConfigService.Configuration.ClientConfiguration.Guid, TransactionIdentifier);
        }
    }
}

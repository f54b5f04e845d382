/*
 * Configures a NemID flow frame by setting fields on the NemIDFlowConfig held by the FrameBuilder
 * base. Every option method returns the builder for chaining. OcesConfig casts the base Config on
 * each access, so any config a subclass passes in must be a NemIDFlowConfig. Every constructor
 * then loads the remembered user-id token from a cookie when the configuration allows it.
 */
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Client.IoC;
using TORDALOR.Client.NemID;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Frame.NemID;

namespace TORDALOR.Client.Frame.NemId
{
    public class NemIDFrameBuilder : FrameBuilder
    {
        /// <summary>
        /// The public constructor starts from a new NemIDFlowConfig with ClientFlow set to NemID.
        /// </summary>
        public NemIDFrameBuilder()
            : this(new NemIDFlowConfig { ClientFlow = ClientFlow.NemID })
        {
        }

        protected NemIDFrameBuilder(FlowConfig config)
            : base(config)
        {
            HandleRememberUserId();
        }

        protected NemIDFrameBuilder(FlowConfig config, TordalorClientConfigurationService configurationService, TordalorClientHttpContextService contextService)
            : base(config, configurationService, contextService)
        {

            HandleRememberUserId();
        }

        private NemIDFlowConfig OcesConfig
        {
            // Throws InvalidCastException when the base holds a config that is not a
            // NemIDFlowConfig.
            get { return (NemIDFlowConfig) Config; }
        }

        private void HandleRememberUserId()
        {
            // When remembering is disabled, the token keeps whatever value the config already had.
            if (!ConfigService.Configuration.NemIDConfig.RememberUserId)
            {
                return;
            }
            // The token is cleared first, so it ends up empty rather than stale when the cookie is
            // missing.
            OcesConfig.RememberUserIdToken = "";
            var value = TordalorClientHttpContextService.GetCookieValue(Constants.RememberUserIdCookieName);
            if (value == null)
            {
                return;
            }
            OcesConfig.RememberUserIdToken = value;
        }

        public NemIDFrameBuilder StandardMode()
        {
            // StandardMode and ResponsiveMode only set UseLimitedMode, to false and true
            // respectively, so whichever is called last wins.
            OcesConfig.UseLimitedMode = false;
            return this;
        }

        public NemIDFrameBuilder ResponsiveMode()
        {
            OcesConfig.UseLimitedMode = true;
            return this;
        }

        public NemIDFrameBuilder Language(Language language)
        {
            OcesConfig.Language = language;
            return this;
        }

        public NemIDFrameBuilder WithTransactionContext(string context)
        {
            OcesConfig.TransactionContext = context;
            return this;
        }

        public NemIDFrameBuilder SuppressPushToDevice()
        {
            // SuppressPushToDevice and EnablePushToDevice toggle the same flag, and the last call
            // decides.
            OcesConfig.SuppressPushToDevice = true;
            return this;
        }

        public NemIDFrameBuilder EnablePushToDevice()
        {
            OcesConfig.SuppressPushToDevice = false;
            return this;
        }

        public virtual NemIDFrameBuilder EnablePocesToCvr(PocesToCvrConfig config = null)
        {
            // Virtual so that the sign builder can override it with stricter checks.
            OcesConfig.PocesToCvrConfig = config ?? new PocesToCvrConfig(); // defaults
            return this;
        }

        public NemIDFrameBuilder SignProperties(Dictionary<string, string> signProperties)
        {
            // Each dictionary entry becomes one SignProperty, and the new list replaces any
            // earlier one. A null dictionary throws ArgumentNullException from Select.
            OcesConfig.SignProperties =
                signProperties.Select(p => new SignProperty(p.Key, p.Value))
                    .ToList();
            return this;
        }

        public NemIDFrameBuilder RequireCpr()
        {
            OcesConfig.RequireCpr = true;
            return this;
        }

        public NemIDFrameBuilder PreventOtpCard()
        {
            OcesConfig.PreventOtpCard = true;
            return this;
        }


    }
}

using System;
using System.Linq;
using System.Threading.Tasks;
using TORDALOR.Client.Api.Exceptions;
using TORDALOR.Client.Api.Extensions;
using TORDALOR.Client.Configuration;
using TORDALOR.Client.IoC;
using TORDALOR.Client.NemID;
using TORDALOR.Client.Logging;
using TORDALOR.Client.Services;
using TORDALOR.Client.Transport;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Frame.NemID;
using TORDALOR.Core.Api.Services.NemID;
using TORDALOR.Core.Transport;
using Message = TORDALOR.Core.Transport.Message;

namespace TORDALOR.Client.Validation.NemID
{
    /// <summary>
    /// Validates NemID flow results. When a request context exists, it also stores the
    /// remember-user-id token as a cookie.
    /// </summary>
    public class NemIDFlowValidator
    {
        private readonly TordalorClientHttpContextService tordalorClientHttpContextService;
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;
        private readonly AuthTokenService authTokenService;

        /// <summary>
        /// Fallback challenge, used only when Validate is called without one.
        /// </summary>
        private string ExpectedChallenge { get; set; }

        /// <summary>
        /// Verbosely call with challenge - basically a syntactic sugar
        /// </summary>
        /// <param name="challenge">The expected challenge</param>
        /// <returns>The instance of <see cref="NemIDFlowValidator"/> with Challenge set</returns>
        public NemIDFlowValidator WithChallenge(string challenge)
        {
            // Returns the same instance, so the challenge stays in effect for every later Validate
            // call on it.
            ExpectedChallenge = challenge;
            return this;
        }

        /// <summary>
        /// Creates a NemIDFlowValidator using the default ServiceContainer
        /// </summary>
        public NemIDFlowValidator()
            : this(ServiceContainer.ConfigurationService, ServiceContainer.TordalorClientHttpContextService)
        {
            authTokenService = new AuthTokenService();
        }

        /// <summary>
        /// Creates a NemIDFlowValidator with a specific TordalorClientConfigurationService and TordalorClientHttpContextService
        /// </summary>
        /// <param name="tordalorClientConfigurationService">A configured TordalorClientConfigurationService</param>
        /// <param name="tordalorClientHttpContextService">A configured TordalorClientHttpContextService</param>
        public NemIDFlowValidator(
            TordalorClientConfigurationService tordalorClientConfigurationService,
            TordalorClientHttpContextService tordalorClientHttpContextService)
        {
            this.tordalorClientConfigurationService = tordalorClientConfigurationService;
            this.tordalorClientHttpContextService = tordalorClientHttpContextService;

            authTokenService = new AuthTokenService();
        }

        /// <summary>
        /// Validates a response from a the FlowFrame (via iframe) using the configured HttpContext
        /// </summary>
        public NemIDFlowResult ValidateFromCtx(string challenge = null)
        {
            // Uses the "result" value of the current ASP.NET request and passes the challenge
            // through to Validate.
            return Validate(System.Web.HttpContext.Current.Request["result"], challenge);
        }

        /// <summary>
        /// Validates a response from a the FlowFrame (via iframe) using the configured HttpContext
        /// </summary>
        public T ValidateFromCtx<T>(string challenge = null) where T : NemIDFlowResult
        {
            return Validate<T>(System.Web.HttpContext.Current.Request["result"], challenge);
        }

        /// <summary>
        /// Validates an encrypted response from the Flow Frame (via iframe)
        /// </summary>
        /// <param name="response">The response; either the FlowResult JWS, or the UserIdAndPassword identifier/key string</param>
        /// <returns>The deserialized result</returns>
        /// <exception cref="ValidationException">Thrown whenever something in the validation fails</exception>
        public NemIDFlowResult Validate(string response, string challenge = null)
        {
            return Validate<NemIDFlowResult>(response, challenge);
        }

        /// <summary>
        /// Validates an encrypted response from the Flow Frame (via iframe)
        /// </summary>
        /// <typeparam name="T">The expected result</typeparam>
        /// <param name="response">The response; either the FlowResult JWS, or the UserIdAndPassword identifier/key string</param>
        /// <returns>The deserialized and typed result</returns>
        /// <exception cref="ValidationException">Thrown whenever something in the validation fails</exception>
        public T Validate<T>(string response, string challenge = null)
            where T : NemIDFlowResult
        {
            // Throw if input param response is null
            if (string.IsNullOrEmpty(response))
                throw new ArgumentNullException("response");

            // Retrieve the result from frame/backend
            // This might throw an exception if e.g. the user cancels the NemID, because the response contains
            // and Error message / Flowstatus etc

            var result = GetResult<T>(response);

            // Throw a ValidationException if Flowstatus is not OK
            result.ThrowIfNotOk();

            // Auth-token responses come from the backend lookup rather than the frame. The
            // challenge check therefore applies only to decrypted flow messages.
            if (!IsIdentifierAndKey(response))
            {
                // An explicit challenge argument takes precedence over one set with WithChallenge.
                VerifyChallenge(result, challenge ?? ExpectedChallenge);
            }

            // Runs only after the status and challenge checks have passed. Its own failures are
            // swallowed.
            UpdateRememberUserId(result);

            // Return the validate result
            return result;
        }

        private void VerifyChallenge(NemIDFlowResult result, string expectedChallenge)
        {
            // A missing challenge is an error, not a skipped check.
            if (string.IsNullOrEmpty(expectedChallenge))
                throw new ValidationException("Missing challenge for FlowResultType.Implicit. Use Validate(result, challenge).", Core.Api.Frame.FlowStatus.ValidationError);

            // The challenge must equal TransactionIdentifier, which Unwrap sets to the backend's
            // value.
            if (expectedChallenge != result.TransactionIdentifier)
                throw new ValidationException("Expected TransactionIdentifier " + expectedChallenge + " did not match received " + result.TransactionIdentifier, Core.Api.Frame.FlowStatus.ValidationError);
        }

        /// <summary>
        /// Token-shaped responses are resolved through the backend. Everything else is decrypted as
        /// a flow message addressed to the client.
        /// </summary>
        private T GetResult<T>(string response)
            where T : NemIDFlowResult
        {
            // Check for the response being an identifier or key
            if (IsIdentifierAndKey(response))
            {
                try
                {
                    // BackendException is mapped to ValidationException with FlowError, so callers
                    // handle a single exception type.
                    return authTokenService.GetAuthToken<T>(response);
                }
                catch (BackendException bex)
                {
                    // Rethrow as ValidationException
                    throw new ValidationException(bex.Message, Core.Api.Frame.FlowStatus.FlowError);
                }
            }

            // Receiver to be default client
            var flowMessageWrapper = new FlowMessageWrapper(tordalorClientConfigurationService).GetDefaultReceiver();

            var serializedResponse = new Message
            {
                Content = response,
            };

            return flowMessageWrapper.Unwrap<T>(serializedResponse);
        }

        /// <summary>
        /// Decides by shape alone. Any non-empty string of at most 250 characters with exactly two
        /// dots counts, e.g. "a.b.c".
        /// </summary>
        private static bool IsIdentifierAndKey(string response)
        {
            try
            {
                if (string.IsNullOrEmpty(response))
                    return false;

                if (response.Length > 250) // JWE/JWS will never be this short, but the backend impl AuthToken is at most 225 characters
                    return false;

                // Token is on the form AuthTokenIdentifier.Key.ChecksumSHA1(Key)
                return null != response.Split('.') && 3 == response.Split('.').Length;
            }
            catch (Exception)
            {
                // Any failure while inspecting the string classifies it as not a token.
                return false;
            }
        }

        private void UpdateRememberUserId(
          NemIDFlowResult result)
        {
            try
            {
                // Without a request context there is nowhere to set the cookie, so the step is
                // skipped.
                if (!this.tordalorClientHttpContextService.HttpContextAvailable)
                {
                    TordalorClientLogger.Debug("No HttpContext available in UpdateRememberUserId");
                    return;
                }
                if (!string.IsNullOrEmpty(result.AuthenticationInfo?.RememberUserIdToken))
                {
                    TordalorClientLogger.Debug("RememberUserIdToken found in result, setting cookie.");
                    // The cookie uses path "/" and expires one year from local now.
                    this.tordalorClientHttpContextService.SetCookie(Constants.RememberUserIdCookieName, result.AuthenticationInfo.RememberUserIdToken, "/", DateTime.Now.AddYears(1), true);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged at Info and swallowed, so cookie handling never fails an
                // otherwise valid validation.
                TordalorClientLogger.Info(string.Format("Error in {0} {1}", "UpdateRememberUserId", ex));
            }
        }
    }
}

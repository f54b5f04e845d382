using System;
using System.Linq;
using TORDALOR.Client.Api.Exceptions;
using TORDALOR.Client.Api.Extensions;
using TORDALOR.Client.IoC;
using TORDALOR.Client.Logging;
using TORDALOR.Client.Services;
using TORDALOR.Client.Transport;
using TORDALOR.Core.Api.Frame.NetsBroker;
using TORDALOR.Core.Api.Services.NemID;
using TORDALOR.Core.Transport;
using Message = TORDALOR.Core.Transport.Message;

namespace TORDALOR.Client.Validation.NetsBroker
{
    /// <summary>
    /// Validates MitID accept flow results. A response is either a short identifier/key auth token
    /// or an encrypted flow message.
    /// </summary>
    public class MitIDAcceptFlowValidator
    {
        private readonly TordalorClientHttpContextService tordalorClientHttpContextService;
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;
        private readonly AuthTokenService authTokenService;

        /// <summary>
        /// Creates a MitIDAcceptFlowValidator using the default ServiceContainer
        /// </summary>
        public MitIDAcceptFlowValidator()
            : this(ServiceContainer.ConfigurationService, ServiceContainer.TordalorClientHttpContextService)
        {
            // The chained constructor has already set this field, so this assignment replaces that
            // instance.
            authTokenService = new AuthTokenService();
        }

        /// <summary>
        /// Creates a MitIDAcceptFlowValidator with a specific TordalorClientConfigurationService and TordalorClientHttpContextService
        /// </summary>
        /// <param name="tordalorClientConfigurationService">A configured TordalorClientConfigurationService</param>
        /// <param name="tordalorClientHttpContextService">A configured TordalorClientHttpContextService</param>
        public MitIDAcceptFlowValidator(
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
        public MitIDFlowResult ValidateFromCtx(string challenge = null)
        {
            // Reads the "result" request value from the current System.Web HttpContext, so this
            // works only inside an ASP.NET request.
            return Validate(System.Web.HttpContext.Current.Request["result"]);
        }

        /// <summary>
        /// Validates a response from a the FlowFrame (via iframe) using the configured HttpContext
        /// </summary>
        public T ValidateFromCtx<T>(string challenge = null) where T : MitIDFlowResult
        {
            return Validate<T>(System.Web.HttpContext.Current.Request["result"]);
        }

        /// <summary>
        /// Validates an encrypted response from the Flow Frame (via iframe)
        /// </summary>
        /// <param name="response">The response; either the FlowResult JWS, or the UserIdAndPassword identifier/key string</param>
        /// <returns>The deserialized result</returns>
        /// <exception cref="ValidationException">Thrown whenever something in the validation fails</exception>
        public MitIDFlowResult Validate(string response)
        {
            return Validate<MitIDFlowResult>(response);
        }

        /// <summary>
        /// Validates an encrypted response from the Flow Frame (via iframe)
        /// </summary>
        /// <typeparam name="T">The expected result</typeparam>
        /// <param name="response">The response; either the FlowResult JWS, or the UserIdAndPassword identifier/key string</param>
        /// <returns>The deserialized and typed result</returns>
        /// <exception cref="ValidationException">Thrown whenever something in the validation fails</exception>
        public T Validate<T>(string response)
            where T : MitIDFlowResult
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

            // Return the validate result
            return result;
        }

        /// <summary>
        /// Token-shaped responses are resolved through the backend. Everything else is decrypted as
        /// a flow message addressed to the client.
        /// </summary>
        private T GetResult<T>(string response)
            where T : MitIDFlowResult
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

            // Only Content is set. Unwrap derives the body type from the envelope deserialized
            // from this message.
            var serializedResponse = new Message
            {
                Content = response,
            };

            return flowMessageWrapper.Unwrap<T>(serializedResponse);
        }

        /// <summary>
        /// Decides by shape alone. Any non-empty string of at most 250 characters with exactly two
        /// dots counts, e.g. "a.b.c". Longer strings go to decryption.
        /// </summary>
        private static bool IsIdentifierAndKey(string response)
        {
            try
            {
                if (string.IsNullOrEmpty(response))
                    return false;

                // A string of exactly 250 characters can still be a token; 251 cannot.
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
    }
}

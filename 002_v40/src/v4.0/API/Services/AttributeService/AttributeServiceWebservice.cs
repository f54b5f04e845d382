/*
 * Attribute service contract: single and batch lookup, value verification, and start and end of
 * publishing, with a status code enum.
 */
using System.CodeDom.Compiler;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Core.Api.Services.AttributeService;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Configuration.Overrides;
using TORDALOR.Core.Api.Services;

namespace TORDALOR.Core.Api.Services.AttributeService
{
    [Endpoint("AttributeService")]
    public interface AttributeServiceWebservice : Webservice
    {
        QueryResponse GetAttribute(
            QueryRequest request
        );

        QueryResponses GetAttributes(
            QueryRequests requests
        );

        StatusResponse VerifyAttributeValue(
            VerifyRequest request
        );

        /// <summary>
        /// PublishAttribute and EndPublishAttribute take the same StatusRequest type that
        /// MonitoringWebservice.GetStatus uses.
        /// </summary>
        StatusResponse PublishAttribute(
            StatusRequest request
        );

        StatusResponse EndPublishAttribute(
            StatusRequest request
        );
    }

    /// <summary>
    /// Explicit numbers fix each member's value: 0 for StatusOk, 101 to 109 for specific outcomes,
    /// -1 for StatusUnknown; the default value is StatusOk, not StatusUnknown.
    /// </summary>
    public enum ServiceStatus
    {
        StatusOk = 0,
        UnknownAttribute = 101,
        ReferralAttribute = 102,
        LookupNotAllowed = 103,
        VerificationNotAllowed = 104,
        IssuerNotSupported = 105,
        UnknownUser = 106,
        AttributeNotConfiguredForUser = 107,
        StatusError = 108,
        ValueNotVerified = 109,
        StatusUnknown = -1
    }
}

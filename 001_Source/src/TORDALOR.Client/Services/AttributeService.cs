using System;
using System.Linq;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.IoC;
using TORDALOR.Core.Api.Services.AttributeService;
using System.Text.RegularExpressions;

namespace TORDALOR.Client.Services
{
    /// <summary>
    /// SecureSigning attribute services. Use to retrieve attribute values for subjects and check attribute values for subjects.
    /// </summary>
    public class AttributeService
    {
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        /// <summary>
        /// Create a new instance of AttributeService using a default "ServiceContainer"
        /// </summary>
        public AttributeService()
        {
            // The configuration reference is read once here. Replacing
            // ServiceContainer.ConfigurationService later does not affect this instance.
            tordalorClientConfigurationService = ServiceContainer.ConfigurationService;
        }

        /// <summary>
        /// Gets a single attribute with AttributeId for particular subjectSerialNumber
        /// </summary>
        /// <param name="subjectSerialNumber">The identifier for the person - either CPR:DK-xxxxxxxxxx or PID:yyyyyyyyyy</param>
        /// <param name="attributeId">The Id of the attribute that needs to be retrieved</param>
        /// <returns>Return an object containing status for call and attribute, (null if status is not ok).</returns>
        public QueryResponse GetAttribute(string subjectSerialNumber, int attributeId)
        {
            // All arguments are checked before the stub is built, so bad input throws
            // ArgumentException without any backend call.
            AssertValidSubjectSerialNumber(subjectSerialNumber);
            AssertValidAttributeId(attributeId);
            return GetStub().GetAttribute(new QueryRequest(subjectSerialNumber, attributeId));
        }

        /// <summary>
        /// Gets a multiple attributes with AttributeId for particular subjectSerialNumber
        /// </summary>
        /// <param name="subjectSerialNumber">The identifier for the person - either CPR:DK-xxxxxxxxxx or PID:yyyyyyyyyy</param>
        /// <param name="attributeIds">Id's of the attributes that needs to be retrieved.</param>
        /// <returns>Returns an object containing status for call and list of attributes, (null if status is not ok).</returns>
        public QueryResponses GetAttributes(string subjectSerialNumber, int[] attributeIds)
        {
            AssertValidSubjectSerialNumber(subjectSerialNumber);
            AssertValidAttributeIds(attributeIds);
            // One request per id, in the given order. Duplicate ids are sent as they are.
            var requests = attributeIds.Select(attributeId => new QueryRequest(subjectSerialNumber, attributeId)).ToList();
            return GetStub().GetAttributes(new QueryRequests(requests));
        }

        /// <summary>
        /// Ask SecureSigning to verify a attribute value that a user provided
        /// </summary>
        /// <param name="subjectSerialNumber">The identifier for the person. (Either CPR:DK-xxxxxxxxxx or PID:yyyyyyyyyy)</param>
        /// <param name="attributeId">The attribute Id to verify</param>
        /// <param name="attributeValue">The attribute value to verify against</param>
        /// <returns>Returns an object indicated if the value was present - value is not returned from SecureSigning for security reasons.</returns>
        public StatusResponse VerifyAttribute(string subjectSerialNumber, int attributeId, string attributeValue)
        {
            AssertValidSubjectSerialNumber(subjectSerialNumber);
            AssertValidAttributeId(attributeId);
            AssertValidString("attributeValue", attributeValue);
            return GetStub().VerifyAttributeValue(new VerifyRequest(subjectSerialNumber, attributeId, attributeValue));
        }

        /// <summary>
        /// Publish an attribute to another customer (CVR number)
        /// </summary>
        /// <param name="attributeId">The Id of the attribute that needs to be published.</param>
        /// <param name="publishToCvr">The customer CVR number that should handle attribute.</param>
        /// <returns>Returns an object indicating if call was success.</returns>
        public StatusResponse PublishAttribute(int attributeId, string publishToCvr)
        {
            AssertValidAttributeId(attributeId);
            AssertValidCvrNumber(publishToCvr);
            return GetStub().PublishAttribute(new StatusRequest(attributeId, publishToCvr));
        }

        /// <summary>
        /// End attribute publishing to CVR.
        /// </summary>
        /// <param name="attributeId">The Id of the attribute that needs to stop publishing.</param>
        /// <param name="publishToCvr">The customer CVR number </param>
        /// <returns>Returns an object indicating if call was success.</returns>
        public StatusResponse EndPublishAttribute(int attributeId, string publishToCvr)
        {
            AssertValidAttributeId(attributeId);
            AssertValidCvrNumber(publishToCvr);
            return GetStub().EndPublishAttribute(new StatusRequest(attributeId, publishToCvr));
        }

        private AttributeServiceWebserviceStub GetStub()
        {
            // Default is called on every request. This class keeps no stub of its own.
            return AttributeServiceWebserviceStub.Default(tordalorClientConfigurationService);
        }

        private static void AssertValidSubjectSerialNumber(string subjectSerialNumber)
        {
            AssertValidString("subjectSerialNumber", subjectSerialNumber);

            // A case-sensitive prefix check only. "pid:1" fails, while "CPR:DK-" with nothing
            // after it passes.
            if (!subjectSerialNumber.StartsWith("CPR:DK-") && !subjectSerialNumber.StartsWith("PID:"))
            {
                throw new ArgumentException("Value doesn't start with CPR:DK- or PID:", "subjectSerialNumber");
            }
        }

        private static void AssertValidAttributeId(int attributeId)
        {
            // Ids start at 1. Zero and negative values are rejected.
            if (attributeId < 1)
            {
                throw new ArgumentException("Value less than 1", "attributeId");
            }
        }

        private static void AssertValidAttributeIds(int[] attributeIds)
        {
            if (attributeIds == null)
            {
                throw new ArgumentNullException("attributeIds");
            }
            // An empty array is rejected. Every element is then checked, so one invalid id fails
            // the whole call before any request is sent.
            if (attributeIds.Length < 1)
            {
                throw new ArgumentException("Value is empty", "attributeIds");
            }
            foreach (int attributeId in attributeIds)
            {
                AssertValidAttributeId(attributeId);
            }
        }

        private static void AssertValidCvrNumber(string publishToCvr)
        {
            AssertValidString("publishToCvr", publishToCvr);

            // Exactly eight digits and nothing else. "12345678" passes, while "1234567",
            // "123456789" and "DK12345678" fail.
            if (!Regex.IsMatch(publishToCvr, @"^\d{8}$"))
            {
                throw new ArgumentException("CVR not 8 digits", "publishToCvr");
            }
        }

        private static void AssertValidString(string variableName, string variableValue)
        {
            // Only null and empty are rejected, so whitespace-only values pass. The name appears
            // only in the message, and ParamName stays unset.
            if (string.IsNullOrEmpty(variableValue))
            {
                throw new ArgumentException("Input paramter " + variableName + " is null or empty");
            }
        }
    }
}

/*
 * Carries a failed flow result as an exception: the flow's message, its status, an optional error
 * code and a user-facing message. ThrowIfNotOk sets the user-facing message after construction,
 * through a property initializer.
 */
namespace TORDALOR.Client.Api.Exceptions
{
    using System;
    using Core.Api.FlowError;
    using Core.Api.Frame;

    public class ValidationException : Exception
    {
        public string ErrorMessage { get; set; }
        public string UserMessage { get; set; }
        public string FlowErrorCode { get; set; }
        public FlowStatus Status { get; set; }

        /// <summary>
        /// True only when the status is FlowError and the error code equals TimestampExpired; that
        /// code under any other status gives false.
        /// </summary>
        public bool FlowExpired => this.Status == FlowStatus.FlowError && FlowErrorCode == FlowErrorCodes.TimestampExpired;

        public ValidationException(string errorMessage, FlowStatus status, string flowErrorCode = null)
            : base(errorMessage)
        {
            this.ErrorMessage = errorMessage;
            this.Status = status;
            this.FlowErrorCode = flowErrorCode;
        }

        public override string ToString()
        {
            return $"ErrorMessage={this.ErrorMessage}, UserMessage={UserMessage}, FlowErrorCode={FlowErrorCode}, Status={Status}. " + base.ToString();
        }
    }
}

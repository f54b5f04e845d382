/*
 * Validation error codes with Description texts; CprVerificationError is the zero default.
 */
using System.ComponentModel;

namespace TORDALOR.Core.Api.Error
{
    public enum ValidationErrorCode
    {
        [Description("CPR verification error")] CprVerificationError = 0
    }
}

/*
 * String constants used as flow error codes, such as TimestampExpired.
 */
namespace TORDALOR.Core.Api.FlowError
{
    public static class FlowErrorCodes
    {
        public const string TimestampExpired = "TIMESTAMP_EXPIRED";
    }
}

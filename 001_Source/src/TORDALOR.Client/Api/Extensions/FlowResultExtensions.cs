/*
 * Extension helpers over flow results: a log line for NemID results, a PID/CPR check that
 * delegates to PidCprMatchService, and ThrowIfNotOk, which turns an unsuccessful FlowResult into a
 * ValidationException.
 */
namespace TORDALOR.Client.Api.Extensions
{
    using Core.Api.Frame;
    using Core.Api.Frame.NemID;
    using Exceptions;
    using Services;

    public static class FlowResultExtensions
    {
        public static string GetLogMessage(this NemIDFlowResult result)
        {
            return $"NemIDFlowResult: Status=({result.Status}), Message=({result.Message}) Transaction-ID=({result.TransactionIdentifier})";
        }
        public static bool PidCprMatch(this AuthenticationInfo authenticationInfo, string cpr)
        {
            // A fresh service is created on every call; no instance is kept between calls.
            var pidCprMatchService = new PidCprMatchService();
            return pidCprMatchService.MatchPidAndCpr(authenticationInfo.Pid, cpr);
        }

        public static void ThrowIfNotOk(this FlowResult result)
        {
            if (!result.IsSuccess)
            {
                // Message and Status go through the constructor; UserMessage and FlowErrorCode are
                // copied in the initializer, so all four values reach the exception.
                throw new ValidationException(result.Message, result.Status)
                {
                    UserMessage = result.UserMessage,
                    FlowErrorCode = result.FlowErrorCode
                };
            }
        }
    }
}

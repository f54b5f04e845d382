/*
 * Sends debug and info messages to replaceable delegates that do nothing by default, so logging
 * stays silent until a host registers a sink. The overloads that take a transaction identifier
 * prefix it and '; ' before forwarding.
 */
using System;

namespace TORDALOR.Client.Logging
{
    public class TordalorClientLogger
    {
        public static Action<string> DebugAction { get; set; } = s => {};
        public static Action<string> InfoAction { get; set; } = s => {};

        /// <summary>
        /// Points both levels at the same delegate; assign DebugAction or InfoAction directly to
        /// route them apart.
        /// </summary>
        public static void RegisterDebugAndInfo(Action<string> actionLogger)
        {
            DebugAction = actionLogger;
            InfoAction = actionLogger;
        }

        public static void Debug(string msg)
        {
            DebugAction(msg);
        }

        public static void Debug(Guid transactionIdentifier, string msg)
        {
            // For example, a guid g and the message start give 'g; start', the same format the
            // Info overloads produce.
            Debug(string.Format("{0}; {1}", transactionIdentifier, msg));
        }

        public static void Info(string msg)
        {
            InfoAction(msg);
        }
        
        public static void Info(string transactionIdentifier, string msg)
        {
            Info(transactionIdentifier + "; " + msg);
        }
        
        public static void Info(Guid transactionIdentifier, string msg)
        {
            Info(transactionIdentifier.ToString(), msg);
        }
    }
}

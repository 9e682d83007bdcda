/*
 * Holds compile-time messaging constants and the list of message data types that the serialization
 * of commands and events has to know about.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ClientComm
{
    public class Config
    {
        public const bool IsRecoverable = false;

        public const int TimeToReachQueueDLTSeconds = 1*60;
        public const int TimeToReachQueueDLTHours = 23;

        public const int    MonitorInterval                  = 1000 * 60;
        public const bool UseDeadLetterQueue = false;


        /// <summary>
        /// Needs to include definitions for all of the types of commands and events
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public static Type[] GetSupportedTypes()
        {
            // A new array is built on each call, so a caller that changes the returned array does
            // not affect later callers.
            Type[] types = new Type[]
            {
                typeof(MessageDO),
                typeof(AcknowledgeMessage),
                typeof(CommandMessageDO),
                typeof(CommandResponseMessageDO),
                typeof(DataBroadcastMessage),
                typeof(EventMessageDO),
                typeof(string),
            };

            return types;
        }
    }
}

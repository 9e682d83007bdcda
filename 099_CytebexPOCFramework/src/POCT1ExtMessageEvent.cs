/*
 * An event message that adds a name, type, time stamp and data string for an extension message.
 */
using System;

namespace Cytebex.POC.Framework {
    public class POCT1ExtMessageEvent : EventMessageDO {
        public string MessageName { get; set; }
        public string MessageType { get; set; }

        public DateTime MessageTimeStamp { get; set; }
        public string MessageData { get; set; }
    }
}

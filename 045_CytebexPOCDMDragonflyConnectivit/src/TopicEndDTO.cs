/*
 * Marks the end of a topic: its own ID, the topic name, the request it closes, an optional update
 * time and a TorrelixCRC value.
 */
using System;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class TopicEndDTO
    {
        /// <summary>
        /// TopicEnd MessageID, not Topic Item MessageID
        /// </summary>
        public string MessageID { get; set; }
        public string Topic { get; set; }
        public DateTimeOffset? UpdateTime { get; set; }
        public string TopicRequestMessageID { get; set; }
        public int TorrelixCRC { get; set; }
    }
}

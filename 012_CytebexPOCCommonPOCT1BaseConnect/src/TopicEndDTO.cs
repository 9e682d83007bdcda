/*
 * Topic end data: message ID, topic, optional update time, the answered topic request ID and an
 * integer CRC.
 */
using System;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class TopicEndDTO
    {
        public string MessageID { get; set; }
        public string Topic { get; set; }
        public DateTimeOffset? UpdateTime { get; set; }
        public string TopicRequestMessageID { get; set; }

        public int TorrelixCRC { get; set; }

    }
}

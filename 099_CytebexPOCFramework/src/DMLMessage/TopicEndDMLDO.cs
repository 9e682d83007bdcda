/*
 * A message that adds a topic, its update time and a topic message id to BaseISMessageDO.
 */
using System;

namespace Cytebex.POC.Framework.DMLMessage
{
    public class TopicEndDMLDO : BaseISMessageDO
    {
        public Topic Topic { get; set; }
        public DateTime UpdateTime { get; set; }
        public string TopicMessageId { get; set; }
     	
    }
}

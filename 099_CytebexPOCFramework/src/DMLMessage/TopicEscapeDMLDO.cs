using System;

namespace Cytebex.POC.Framework.DMLMessage
{
    //MSA-2: MsgReferenceControlID. Below EscapeTopics message will refer to this field
    public class TopicEscapeDMLDO : BaseISMessageDO
    {
        /// <summary>
        /// Reference MSA-2
        /// The control ID of the message refused
        /// </summary>
        /// 
        public string TopicMessageId { get; set; }

        /// <summary>
        /// Reason the topic was refused. Description can be empty.
        /// </summary>
        public TopicEscapeDetailCode DetailCode { get; set; }

        /// <summary>
        /// ERR-5 Comment, Can be empty
        /// </summary>
        public String Description { get; set; }
    }
}

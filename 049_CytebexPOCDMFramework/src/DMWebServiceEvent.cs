/*
 * A data contract reporting a DMEventType with an ErrorTypeCode, a description, SystemType text
 * and a numeric SystemId.
 */
using System.Runtime.Serialization;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class DMWebServiceEvent
    {
        [DataMember]
        public ErrorTypeCode ErrorType { get; set; }

        [DataMember]
        public DMEventType Event { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string SystemType { get; set; }

        [DataMember]
        public long SystemId { get; set; }
    }
}

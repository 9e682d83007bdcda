using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class MeterCOMStatusEvent
    {
        public MeterCOMStatusEvent()
        { }

        [DataMember]
        public string ServerName { get; set; }//for agent

        [DataMember]
        public long MeterCOMID { get; set; }

        [DataMember]
        public string Statuses { get; set; }
        /// <summary>
        /// Not a DataMember, so it is not part of the serialized contract; Statuses carries status
        /// data on the wire.
        /// </summary>
        public List<string> ApplicationStatuses { get; set; }//for service meter, Impress Agent not serializle IList containg user define data
    }
}

/*
 * Data-contract event whose only serialized member is an operator primary key.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class ChangeOperatorEvent
    {
        public ChangeOperatorEvent()
        { }
        [DataMember]
        public long OperatorPKID { get; set; }
    }
}

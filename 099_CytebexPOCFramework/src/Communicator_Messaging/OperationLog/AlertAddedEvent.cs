/*
 * Event message for an added alert, carrying its terse code, AlertPKID and integer severity,
 * category and permission level.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.OperationLog
{
    
    [DataContract]
    public class AlertAddedEvent: EventMessageDO
    {
        public string TerseCode { get; set; }
        public long AlertPKID { get; set; }
        public int Severity { get; set; }
        public int Category { get; set; }
        public int PermissionLevel { get; set; }

    }
}

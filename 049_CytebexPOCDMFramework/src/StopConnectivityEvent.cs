/*
 * Serializable event whose one data member is a connectivity primary key, set after construction.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class StopConnectivityEvent
    {
        public StopConnectivityEvent()
        {
        }

        [DataMember]
        public long ConnectivityPKID { get; set; }
    }
}

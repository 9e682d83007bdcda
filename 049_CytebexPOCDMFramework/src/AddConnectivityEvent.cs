/*
 * Data-contract event whose only member is a connectivity primary key, created through an empty
 * constructor.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class AddConnectivityEvent
    {
        public AddConnectivityEvent()
        { }

        
        [DataMember]
        public long ConnectivityPKID { get; set; }
    }
}
